/*
 * Holds client-side flags and view state that must last across screens; Initialize returns every
 * flag to false, replaces the idol status view state with a fresh object and empties the
 * added-wear list.
 */
using UnityEngine;
using System.Collections.Generic;

//==============================================================
/**
 * ローカルパラメータクラス
 * サーバーに送らない、画面をまたぐ状態を持ちます
*/
public class CLocalParam
{
	/// <summary>
	/// アイドルステータス表示の状態
	/// </summary>
	public class CIdolStatusViewParam
	{
		public int	m_iSelectIdolMstID	= 0;		// 表示中のアイドル
		public int	m_iIdolThumbLoadIdx	= -1;		// サムネイルの読み込み番号
		public int	m_iStarIconLoadIdx	= -1;		// 星アイコンの読み込み番号
	}

	//==============================================================
	public bool		BackButtonStop		= false;	// 戻るボタンを止める
	public bool		RecoveryFlag		= false;	// ライブの復帰処理中
	public bool		NeedResourceUpdate	= false;	// リソースの更新が必要
	public bool		InfoWinFirst		= false;	// お知らせを一度出した
	public bool		PlayerStatusIn		= false;	// プレイヤーステータスが表示中
	public bool		IdolStatusIn		= false;	// アイドルステータスが表示中
	public bool		GenkiIn				= false;	// げんき表示が表示中
	public bool		CommonMenuIn		= false;	// 共通メニューが表示中
	public bool		TermsCheck			= false;	// 利用規約を確認した
	public bool		HomeSceneFirstFlag	= false;	// ホームに初めて入った

	/// <summary>
	/// Initialize swaps in a new instance, so a reference fetched earlier from
	/// GetIdolStatusViewParam keeps its old values.
	/// </summary>
	private CIdolStatusViewParam	m_IdolStatusViewParam	= new CIdolStatusViewParam();
	private List<CAsWear>			m_SaveAddWear			= new List<CAsWear>();		// 追加された服

	//==============================================================
	/// <summary>
	/// 初期化
	/// </summary>
	public void Initialize()
	{
		BackButtonStop = false;
		RecoveryFlag = false;
		NeedResourceUpdate = false;
		InfoWinFirst = false;
		PlayerStatusIn = false;
		IdolStatusIn = false;
		GenkiIn = false;
		CommonMenuIn = false;
		TermsCheck = false;
		HomeSceneFirstFlag = false;
		m_IdolStatusViewParam = new CIdolStatusViewParam();
		m_SaveAddWear.Clear();
	}

	public CIdolStatusViewParam GetIdolStatusViewParam()
	{
		return m_IdolStatusViewParam;
	}

	public List<CAsWear> GetSaveAddWear()
	{
		// Returns the live list, so callers add to it directly and Initialize empties that same
		// list.
		return m_SaveAddWear;
	}
}
