/*
 * Debug sound player for two players. Start builds the path list, with "None" at index 0 followed
 * by the sound list. For each player it clones a template row into the grid for every path;
 * clicking a row sets that player's CSelectLabel. OnPlay stops everything, then starts each player
 * whose selected index is above 0, using the cue ID typed in its label, and keeps the handle.
 * OnStop stops every live handle. ChangeStatus switches between the two status objects.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//! サウンドプレイヤー: デバッグ音再生用
public class CSoundPlayerMain : CSceneBase
{
	//! プレイヤー種類
	private enum ePLAYER
	{
		ePLAYER_1 = 0,
		ePLAYER_2,
		ePLAYER_MAX
	}
	//! 再生状態
	private enum eSTATUS
	{
		ePLAY = 0,
		eSTOP,
		eSTATUS_MAX
	}

	[System.Serializable]
	//! uiのデータ
	public struct stUIInfo
	{
		public CSelectLabel m_SelectLabel;		//!< 選択ラベル
		public UILabel m_CueIDLabel;			//!< 再生キューIDラベル
		public UIScrollView m_ScrollView;		//!< スクロールビュー
		public UIGrid m_Grid;					//!< グリッド
		public GameObject m_FileNameListOriginalObj;	//!< 元になるファイル名リスト
	}

	//! ファイル名
	private string m_fileName = string.Empty;
	//! キュー番号
	private int m_cueID = -1;
	//! プレイヤーのui情報
	public stUIInfo[] m_UIInfo = new stUIInfo[ (int)ePLAYER.ePLAYER_MAX ];

	//! プレイ中ステータスオブジェクト
	public GameObject[] m_StatusObj = new GameObject[ (int)ePLAYER.ePLAYER_MAX ];

	private int[] m_Handle = new int[(int)ePLAYER.ePLAYER_MAX];	//!< ハンドル

	private List< string > m_FileFullPathList = new List< string >();	//!< ファイルのフルパス

	// Use this for initialization
	void Start () 
	{
		// Index 0 means silence, so OnPlay skips players that have this row selected.
		m_FileFullPathList.Add( "None" );	//!< 再生しない用
		CSoundPlayerSoundList soundList = new CSoundPlayerSoundList();
		foreach( var sound in soundList.m_soundList )
		{
			m_FileFullPathList.Add( sound );
		}

		for( int i = 0; i < (int)ePLAYER.ePLAYER_MAX; i++ )
		{
			// A struct copy, but its fields are references, so the grid and labels it touches are
			// the shared ones.
			stUIInfo uiInfo = m_UIInfo[ i ];
			for( int leg = 0; leg < m_FileFullPathList.Count; leg++ )
			{
				GameObject obj = GameObject.Instantiate( uiInfo.m_FileNameListOriginalObj ) as GameObject;
				if( obj != null )
				{
					obj.SetActive( true );
					obj.transform.parent = uiInfo.m_Grid.transform;
					obj.transform.localPosition = Vector3.zero;
					obj.transform.localScale = Vector3.one;
					obj.transform.localRotation = Quaternion.identity;

					CFileNameListOriginal fileNameList = obj.GetComponent< CFileNameListOriginal >();
					if( fileNameList != null )
					{
						fileNameList.SetFileInfo( m_FileFullPathList[ leg ], leg );
					}
				}
			}
			uiInfo.m_Grid.Reposition();

			// -1 marks a player with no sound running.
			m_Handle[ i ] = -1;
		}
	}
	//! 再生
	public void OnPlay()
	{
		// Stopping first keeps sounds from a previous play from overlapping the new ones.
		OnStop();
		//再生に関する処理
		for( int i = 0; i < (int)ePLAYER.ePLAYER_MAX; i++ )
		{
			stUIInfo uiInfo = m_UIInfo[ i ];
			int label = uiInfo.m_SelectLabel.GetIndex();
			//初期値以外なら
			if( label != 0 && label != -1 )
			{
				//再生
				m_Handle[ i ] = CMonoSingleton<CSoundPlayerSoundManager>.Instance.Play( CSoundPlayerSoundManager.eSoundType.eST_SE, m_FileFullPathList[ label ], int.Parse( uiInfo.m_CueIDLabel.text ) );
			}
		}

		// Shows the playing state even when no player had a sound selected.
		ChangeStatus( true );
	}
	//! 停止
	public void OnStop()
	{
		for( int i = 0; i < m_Handle.Length; i++ )
		{
			if( m_Handle[ i ] != -1 )
			{
				CMonoSingleton<CSoundPlayerSoundManager>.Instance.Stop( CSoundPlayerSoundManager.eSoundType.eST_SE, m_Handle[ i ] );
			}
			m_Handle[ i ] = -1;
		}

		ChangeStatus( false );
	}

	//! 再生中状態の変更
	private void ChangeStatus( bool a_bPlay )
	{
		// Entry 0 is shown while playing and entry 1 while stopped, so both must be assigned.
		m_StatusObj[ 0 ].SetActive( a_bPlay );
		m_StatusObj[ 1 ].SetActive( !a_bPlay );
	}
}
