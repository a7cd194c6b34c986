/*
 * Plain data holders for a server exchange: a result with a status code, server time, message,
 * loosely typed value, request sequence and notification list; a session record; and a
 * notification entry. Each constructor gives every field an empty, zero or null default.
 */
using UnityEngine;
using System;

public class CAsNotification
{
	public int			usr_notification_id;
	public string		title;
	public string		summary;

	public CAsNotification()
	{
		usr_notification_id	= 0;
		title				= string.Empty;
		summary				= string.Empty;
	}
}

public class CAsResult
{
	/**
	 * 処理結果コード
	 */
	public int					code;

	/**
	 * サーバ日時
	 */
	public DateTime				time;

	/**
	 * メッセージ
	 */
	public string				message;

	/**
	 * 返却値
	 */
	public object				value;

	/**
	 * リクエスト送信シーケンス
	 */
	public int					sequence;

	/**
	 * NotificationResult
	 * プッシュ通知結果
	 */
	public CAsNotification[]	notification_list;



	public CAsResult()
	{
		// A result that is never filled keeps code -1 and a time of tick zero, while
		// notification_list stays null rather than empty.
		code			= -1;
		time			= new DateTime(0);
		message			= string.Empty;
		value			= null;
		sequence		= 0;
		notification_list = null;
	}
}

public class CAsSession
{
	/**
	 * セッションID 
	 */
	public string  session_id;

	/**
	 * ユーザプレイヤーID 
	 */
	public string  usr_player_id;

	/**
	 * App Version
	 */
	public int  app_version;

	/**
	 * Resource Version
	 */
	public int  res_version;

	/**
	 * リクエスト回数
	 */
	public int  sequence;


	public CAsSession ()
	{
		session_id		= string.Empty;
		usr_player_id	= string.Empty;
		app_version		= 0;
		res_version		= 0;
		sequence		= 0;
	}
}
