/*
 * Script command handlers that the script engine calls, each taking the shared command parameter
 * by reference. CCmdItem creates item model actors and stores each actor handle in the script
 * parameter under the script's item ID. Later item commands look the handle up by that same ID to
 * poll loading, attach the model to a character, field or other item, delete it, or pass motion,
 * visibility, position and rotation work to the generic CCmdSystem actor commands. CCmdSound keeps
 * one sound file ID per category in the script parameter and plays, stops or fades cues from that
 * file through CSoundManager, storing SE and voice handles by script ID. So a load must come
 * before the commands that use the item, a file ID must be set before any play, and a play must
 * come before its stop or volume change. The handlers with their own bodies return RET_SUCCEEDED,
 * except the load wait, which returns RET_NONE until the model has loaded.
 */
using System.Collections.Generic;
using UnityEngine;

//-----------------------------------------------------------------------------
// Item
//-----------------------------------------------------------------------------
internal static class CCmdItem
{
	static Dictionary<string, int> s_tbl;

	/// <summary>
	/// Fills a setup parameter with the resource ID in the first model ID slot, the item category,
	/// the character ID and the colour (default 1). It then creates a CItemModel, attaches it to
	/// the actor manager and records the returned handle under (item, a_iItemID, 0). It returns
	/// success without checking that loading has finished; scripts call CmdLoadItemWait for that.
	/// </summary>
	public static int CmdLoadItem( ref CScriptEngine.stCmdParam a_CmdParam, int a_iResourceID, int a_iItemID, int a_iCharaID, int a_iColorID = 1 )
	{
		int l_ret = CScriptEngine.RET_SUCCEEDED;

		// アクター取得
		CActorManager pActorMgr = CActorManager.Instance;

		// セットアップパラメータ
		CItemModel.CSetupParameter stItemModelSetupParam = new CItemModel.CSetupParameter();
		stItemModelSetupParam.Create();

		// リソースID
		stItemModelSetupParam.m_iModelIDList[0] = a_iResourceID;
		stItemModelSetupParam.m_iCategory = (int)CGameDefine.MstIdolID.Item;
		stItemModelSetupParam.m_iMstIdolID = a_iCharaID;
		stItemModelSetupParam.m_iColorID = a_iColorID;

		// 追加
		CItemModel pItemModel = ( CItemModel )pActorMgr.CreateActorComponent<CItemModel>();
		int l_hActor = pActorMgr.Attach( pItemModel, stItemModelSetupParam );

		// アクターパラメーターセット
		a_CmdParam.m_ScriptParam.SetActorParam( CScriptParam.eActorType.eAT_ITEM, a_iItemID, 0, l_hActor );

		return l_ret;
	}

	/// <summary>
	/// Meant to be polled: the result stays RET_NONE while no CItemModel is found for the stored
	/// handle or IsLoadEnd is false, and becomes RET_SUCCEEDED only once both checks pass.
	/// </summary>
	public static int CmdLoadItemWait( ref CScriptEngine.stCmdParam a_CmdParam, int a_iItemID )
	{
		int l_ret = CScriptEngine.RET_NONE;

		// アイテム
		int l_hActorItem = a_CmdParam.m_ScriptParam.GetActorParamHandle( CScriptParam.eActorType.eAT_ITEM, a_iItemID, 0 );
		CItemModel l_pItemModel = CActorManager.Instance.GetActor( l_hActorItem ) as CItemModel;

		if( l_pItemModel != null && l_pItemModel.IsLoadEnd() == true )
		{
			l_ret = CScriptEngine.RET_SUCCEEDED;
		}

		return l_ret;
	}

	/// <summary>
	/// Looks up the character by (chara, a_iCharaID, a_iClassID) and the item by (item, a_iItemID,
	/// 0). When both exist, it may rescale the item from the model scale tables and then parents it
	/// to the character transform named a_nodeName. If either is missing, nothing changes, but the
	/// command still returns success.
	/// </summary>
	public static int CmdAttachItemToChara( ref CScriptEngine.stCmdParam a_CmdParam, int a_iItemID, int a_iCharaID, int a_iClassID, string a_nodeName )
	{
		int l_ret = CScriptEngine.RET_SUCCEEDED;

		// アクターID
		int l_hActorChara = a_CmdParam.m_ScriptParam.GetActorParamHandle( CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID );
		CCharacter l_pCharacter = CActorManager.Instance.GetActor( l_hActorChara ) as CCharacter;

		// アイテム
		int l_hActorItem = a_CmdParam.m_ScriptParam.GetActorParamHandle( CScriptParam.eActorType.eAT_ITEM, a_iItemID, 0 );
		CItemModel l_pItemModel = CActorManager.Instance.GetActor( l_hActorItem ) as CItemModel;

		if( l_pCharacter != null && l_pItemModel != null )
		{
			if( CTableManager.Instance.m_ModelScale != null )
			{
				CModelScale.CDataList dataList = null;

				// Tables are searched in order and the first one that returns a data list wins. If
				// none matches, the item's scale is left as it was.
				foreach( CModelScale it5 in CTableManager.Instance.m_ModelScale )
				{
					// The class ID is shifted by one for the table lookup, so class 0 queries
					// entry 1 and class 2 queries entry 3.
					dataList = it5.GetDataList( a_iCharaID, a_iClassID + 1 );
					if( dataList != null )
					{
						float model_scale = 1.0f;

						// "head" keeps 1.0, and so does any other node name. Only "R_hand" and
						// "L_hand" take BodyScaleValue, so a hand at a BodyScaleValue of 0.8 gets
						// a uniform scale of (0.8, 0.8, 0.8). Once a match is found, the scale is
						// always reset to uniform, even for non-hand nodes.
						switch( a_nodeName )
						{
						case "head":
							break;
						case "R_hand":
						case "L_hand":
							model_scale = dataList.BodyScaleValue;
							break;
						}

						// localScale returns a Vector3 struct copy, so the copy is edited and
						// assigned back; changing the copy alone would not affect the transform.
						Vector3 l_scale = l_pItemModel.GetTransform( string.Empty ).transform.localScale;
						l_scale.x = l_scale.y = l_scale.z = model_scale;
						l_pItemModel.GetTransform( string.Empty ).transform.localScale = l_scale;

						// Leaves the foreach after the first matching table, so later tables
						// cannot override the scale.
						break;
					}
				}
			}

			// 装着
			l_pItemModel.Attach( l_pCharacter.GetTransform( a_nodeName ) );
		}

		return l_ret;
	}

	/// <summary>
	/// Same pattern as attaching to a character but without any scaling. The field is looked up as
	/// a CActorShape under (field, a_iFieldID, 0), and a missing field or item still returns
	/// success.
	/// </summary>
	public static int CmdAttachItemToField( ref CScriptEngine.stCmdParam a_CmdParam, int a_iItemID, int a_iFieldID, string a_nodeName )
	{
		int l_ret = CScriptEngine.RET_SUCCEEDED;

		// アクターID
		int l_hActorField = a_CmdParam.m_ScriptParam.GetActorParamHandle( CScriptParam.eActorType.eAT_FIELD, a_iFieldID, 0 );
		CActorShape l_pActorShape = CActorManager.Instance.GetActor( l_hActorField ) as CActorShape;

		// アイテム
		int l_hActorItem = a_CmdParam.m_ScriptParam.GetActorParamHandle( CScriptParam.eActorType.eAT_ITEM, a_iItemID, 0 );
		CItemModel l_pItemModel = CActorManager.Instance.GetActor( l_hActorItem ) as CItemModel;

		if( l_pActorShape != null && l_pItemModel != null )
		{
			// 装着
			l_pItemModel.Attach( l_pActorShape.GetTransform( a_nodeName ) );
		}

		return l_ret;
	}

	/// <summary>
	/// The argument order is easy to swap: a_iAttachItemID is the item that moves, and
	/// a_iAttachedItemID owns the node it is parented to.
	/// </summary>
	public static int CmdAttachItemToItem( ref CScriptEngine.stCmdParam a_CmdParam, int a_iAttachItemID, int a_iAttachedItemID, string a_nodeName )
	{
		int l_ret = CScriptEngine.RET_SUCCEEDED;

		// 装着先
		int l_hActorItemA = a_CmdParam.m_ScriptParam.GetActorParamHandle( CScriptParam.eActorType.eAT_ITEM, a_iAttachedItemID, 0 );
		CItemModel l_pItemModelA = CActorManager.Instance.GetActor( l_hActorItemA ) as CItemModel;

		// 装着するほう
		int l_hActorItemB = a_CmdParam.m_ScriptParam.GetActorParamHandle( CScriptParam.eActorType.eAT_ITEM, a_iAttachItemID, 0 );
		CItemModel l_pItemModelB = CActorManager.Instance.GetActor( l_hActorItemB ) as CItemModel;

		if( l_pItemModelA != null && l_pItemModelB != null )
		{
			// 装着
			l_pItemModelB.Attach( l_pItemModelA.GetTransform( a_nodeName ) );
		}

		return l_ret;
	}

	/// <summary>
	/// This and the following item wrappers only fix the actor type to item and the class key to 0,
	/// then return the CCmdSystem result unchanged.
	/// </summary>
	public static int CmdSetItemVisible( ref CScriptEngine.stCmdParam a_CmdParam, int a_iItemID, bool a_bFlag )
	{
		return CCmdSystem.CmdSetActorVisible( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_ITEM, a_iItemID, 0, a_bFlag );
	}

	/// <summary>
	/// The motion pack ID is passed before the class key here, whereas the other wrappers pass the
	/// class key first.
	/// </summary>
	public static int CmdLoadItemMotion( ref CScriptEngine.stCmdParam a_CmdParam, int a_iItemID, int a_iMotPackID )
	{
		return CCmdSystem.CmdLoadActorMotion( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_ITEM, a_iItemID, a_iMotPackID, 0 );
	}

	public static int CmdLoadItemMotionWait( ref CScriptEngine.stCmdParam a_CmdParam, int a_iItemID )
	{
		return CCmdSystem.CmdLoadActorMotionWait( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_ITEM, a_iItemID, 0 );
	}

	public static int CmdPlayItemMotion( ref CScriptEngine.stCmdParam a_CmdParam, int a_iItemID )
	{
		return CCmdSystem.CmdPlayActorMotion( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_ITEM, a_iItemID, 0 );
	}

	public static int CmdStopItemMotion( ref CScriptEngine.stCmdParam a_CmdParam, int a_iItemID )
	{
		return CCmdSystem.CmdStopActorMotion( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_ITEM, a_iItemID, 0 );
	}

	public static int CmdChangeItemMotion( ref CScriptEngine.stCmdParam a_CmdParam, int a_iItemID, int a_iParamIndex, float a_fTime = -1.0f )
	{
		return CCmdSystem.CmdChangeActorMotion( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_ITEM, a_iItemID, 0, a_iParamIndex, a_fTime );
	}

	/// <summary>
	/// Loop count defaults to 1, and the value is passed straight to the generic motion wait.
	/// </summary>
	public static int CmdItemMotionWait( ref CScriptEngine.stCmdParam a_CmdParam, int a_iItemID, int a_iLoopNum = 1 )
	{
		return CCmdSystem.CmdActorMotionWait( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_ITEM, a_iItemID, 0, a_iLoopNum );
	}

	/// <summary>
	/// Time defaults to 0 and type to 1 for the position and rotation wrappers; both are passed
	/// through unchanged to CCmdSystem.
	/// </summary>
	public static int CmdSetItemPos( ref CScriptEngine.stCmdParam a_CmdParam, int a_iItemID, float a_fPosX, float a_fPosY, float a_fPosZ, float a_fTime = 0.0f, int a_iType = 1 )
	{
		return CCmdSystem.CmdSetActorPos( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_ITEM, a_iItemID, 0, a_fPosX, a_fPosY, a_fPosZ, a_fTime, a_iType );
	}

	public static int CmdAddItemPos( ref CScriptEngine.stCmdParam a_CmdParam, int a_iItemID, float a_fPosX, float a_fPosY, float a_fPosZ, float a_fTime = 0.0f, int a_iType = 1 )
	{
		return CCmdSystem.CmdAddActorPos( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_ITEM, a_iItemID, 0, a_fPosX, a_fPosY, a_fPosZ, a_fTime, a_iType );
	}

	public static int CmdItemPosWait( ref CScriptEngine.stCmdParam a_CmdParam, int a_iItemID )
	{
		return CCmdSystem.CmdActorPosWait( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_ITEM, a_iItemID, 0 );
	}

	public static int CmdSetItemRot( ref CScriptEngine.stCmdParam a_CmdParam, int a_iItemID, float a_fRotX, float a_fRotY, float a_fRotZ, float a_fTime = 0.0f, int a_iType = 1 )
	{
		return CCmdSystem.CmdSetActorRot( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_ITEM, a_iItemID, 0, a_fRotX, a_fRotY, a_fRotZ, a_fTime, a_iType );
	}

	public static int CmdAddItemRot( ref CScriptEngine.stCmdParam a_CmdParam, int a_iItemID, float a_fRotX, float a_fRotY, float a_fRotZ, float a_fTime = 0.0f, int a_iType = 1 )
	{
		return CCmdSystem.CmdAddActorRot( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_ITEM, a_iItemID, 0, a_fRotX, a_fRotY, a_fRotZ, a_fTime, a_iType );
	}

	public static int CmdItemRotWait( ref CScriptEngine.stCmdParam a_CmdParam, int a_iItemID )
	{
		return CCmdSystem.CmdActorRotWait( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_ITEM, a_iItemID, 0 );
	}

    /// <summary>
    /// The handle is read before DeleteActorParam, because that lookup relies on the entry the
    /// deletion removes. The actor is detached from the manager first, and then its script entry is
    /// dropped.
    /// </summary>
    public static int CmdDeleteItem(ref CScriptEngine.stCmdParam a_CmdParam, int a_iItemID)
	{
		int l_ret = CScriptEngine.RET_SUCCEEDED;

		// アクター取得
		int l_hActor = a_CmdParam.m_ScriptParam.GetActorParamHandle( CScriptParam.eActorType.eAT_ITEM, a_iItemID, 0 );
		
		// デタッチ
		CActorManager.Instance.Detach( l_hActor );
		
		// パラメーター削除
		a_CmdParam.m_ScriptParam.DeleteActorParam( CScriptParam.eActorType.eAT_ITEM, a_iItemID, 0 );

		return l_ret;
	}
}

//-----------------------------------------------------------------------------
// Sound
//-----------------------------------------------------------------------------
internal static class CCmdSound
{
	// XAFileID
	public static int CmdSetSeFileID( ref CScriptEngine.stCmdParam a_CmdParam, int a_iFileID )
	{
		// Slot 1 of m_iSoundFileID holds the SE file, slot 0 the BGM file and slot 2 the voice
		// file. The SE commands below act only while slot 1 is positive.
		a_CmdParam.m_ScriptParam.m_iSoundFileID[1] = a_iFileID;
		return CScriptEngine.RET_SUCCEEDED;
	}
	public static int CmdSetBgmFileID( ref CScriptEngine.stCmdParam a_CmdParam, int a_iFileID )
	{
		a_CmdParam.m_ScriptParam.m_iSoundFileID[0] = a_iFileID;
		return CScriptEngine.RET_SUCCEEDED;
	}
	public static int CmdSetVoiceFileID( ref CScriptEngine.stCmdParam a_CmdParam, int a_iFileID )
	{
		a_CmdParam.m_ScriptParam.m_iSoundFileID[2] = a_iFileID;
		return CScriptEngine.RET_SUCCEEDED;
	}

	/// <summary>
	/// Plays the cue from the SE file with the loop flag and stores the handle under a_iSeID for
	/// the stop and volume commands. It then sets the volume to zero and fades in to a_fVolume.
	/// </summary>
	public static int CmdPlaySe( ref CScriptEngine.stCmdParam a_CmdParam, int a_iCueID, int a_iSeID, bool a_bLoop = false, float a_fTime = 0.0f, float a_fVolume = 1.0f )
	{
		int l_ret = CScriptEngine.RET_SUCCEEDED;

		int l_iXAFileID = a_CmdParam.m_ScriptParam.m_iSoundFileID[1];

		// A file ID of zero or below skips playback entirely, yet the command still reports
		// success.
		if( l_iXAFileID > 0 )
		{
			// This check recurs in every sound command: when the engine reports an end request for
			// its current other-process count, the fade time is forced to zero.
			if( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest( a_CmdParam.m_ScriptEngine.GetOtherProcessNum() ) == true )
			{
				a_fTime = 0.0f;
			}

			CSoundManager l_pSndMgr = CSoundManager.Instance;

			int l_hSoundSe = l_pSndMgr.Play( CSoundManager.eSoundType.eST_SE, l_iXAFileID, a_iCueID, a_bLoop );
			a_CmdParam.m_ScriptParam.SetSoundParam( CSoundManager.eSoundType.eST_SE, a_iSeID, l_hSoundSe );

			// Volume is zeroed first so the fade-in starts from silence rather than from whatever
			// level Play produced.
			l_pSndMgr.SetVolume( CSoundManager.eSoundType.eST_SE, l_hSoundSe, 0, true );
			// The time argument is multiplied by 30 before it reaches the fade, so 0.5 becomes 15
			// and 2.0 becomes 60.
			l_pSndMgr.VolumeFadeIn( CSoundManager.eSoundType.eST_SE, l_hSoundSe, a_fTime*30, a_fVolume );
		}

		return l_ret;
	}

	/// <summary>
	/// Finds the handle stored by CmdPlaySe under a_iSeID and fades it out to a_fVolume (default 0)
	/// over a_fTime*30, passing true as the last flag.
	/// </summary>
	public static int CmdStopSe( ref CScriptEngine.stCmdParam a_CmdParam, int a_iSeID, float a_fTime = 0.0f, float a_fVolume = 0.0f )
	{
		int l_ret = CScriptEngine.RET_SUCCEEDED;

		int l_iXAFileID = a_CmdParam.m_ScriptParam.m_iSoundFileID[1];

		if( l_iXAFileID > 0 )
		{
			if( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest( a_CmdParam.m_ScriptEngine.GetOtherProcessNum() ) == true )
			{
				a_fTime = 0.0f;
			}

			CSoundManager l_pSndMgr = CSoundManager.Instance;

			int l_hSoundSe = a_CmdParam.m_ScriptParam.GetSoundParamHandle( CSoundManager.eSoundType.eST_SE, a_iSeID );

			l_pSndMgr.VolumeFadeOut( CSoundManager.eSoundType.eST_SE, l_hSoundSe, a_fTime*30, a_fVolume, true );
		}

		return l_ret;
	}

	/// <summary>
	/// Reuses VolumeFadeIn to move toward a_fVol. Unlike CmdPlaySe, it does not zero the volume
	/// first.
	/// </summary>
	public static int CmdSetVolumeSe( ref CScriptEngine.stCmdParam a_CmdParam, int a_iSeID, float a_fVol, float a_fTime = 0.0f )
	{
		int l_ret = CScriptEngine.RET_SUCCEEDED;

		int l_iXAFileID = a_CmdParam.m_ScriptParam.m_iSoundFileID[1];
		if( l_iXAFileID > 0 )
		{

			if( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest( a_CmdParam.m_ScriptEngine.GetOtherProcessNum() ) == true )
			{
				a_fTime = 0.0f;
			}

			int l_hSoundSe = a_CmdParam.m_ScriptParam.GetSoundParamHandle( CSoundManager.eSoundType.eST_SE, a_iSeID );
			CSoundManager.Instance.VolumeFadeIn( CSoundManager.eSoundType.eST_SE, l_hSoundSe, a_fTime*30, a_fVol );
		}

		return l_ret;
	}

	/// <summary>
	/// BGM always plays with looping on and its handle is not stored; every BGM call here addresses
	/// handle 0 instead.
	/// </summary>
	public static int CmdPlayBgm( ref CScriptEngine.stCmdParam a_CmdParam, int a_iCueID, float a_fTime = 0.0f, float a_fVolume = 1.0f )
	{
		int l_ret = CScriptEngine.RET_SUCCEEDED;

		int l_iXAFileID = a_CmdParam.m_ScriptParam.m_iSoundFileID[0];
		if( l_iXAFileID > 0 )
		{
			if( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest( a_CmdParam.m_ScriptEngine.GetOtherProcessNum() ) == true )
			{
				a_fTime = 0.0f;
			}

			CSoundManager l_pSndMgr = CSoundManager.Instance;
			l_pSndMgr.Play( CSoundManager.eSoundType.eST_BGM, l_iXAFileID, a_iCueID, true );
			l_pSndMgr.SetVolume( CSoundManager.eSoundType.eST_BGM, 0, 0, true );
			l_pSndMgr.VolumeFadeIn( CSoundManager.eSoundType.eST_BGM, 0, a_fTime*30, a_fVolume );
		}

		return l_ret;
	}

	/// <summary>
	/// Unlike the SE and voice stops, this does not check the BGM file ID, so it fades handle 0
	/// even when no BGM file was set.
	/// </summary>
	public static int CmdStopBgm( ref CScriptEngine.stCmdParam a_CmdParam, float a_fTime = 0.0f, float a_fVolume = 0.0f )
	{
		int l_ret = CScriptEngine.RET_SUCCEEDED;

		CSoundManager l_pSndMgr = CSoundManager.Instance;
		
		if( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest( a_CmdParam.m_ScriptEngine.GetOtherProcessNum() ) == true )
		{
			a_fTime = 0.0f;
		}

		l_pSndMgr.VolumeFadeOut( CSoundManager.eSoundType.eST_BGM, 0, a_fTime*30, a_fVolume, true );
		
		return l_ret;
	}

	/// <summary>
	/// Like CmdStopBgm, this has no file ID check and targets BGM handle 0 directly.
	/// </summary>
	public static int CmdSetVolumeBgm( ref CScriptEngine.stCmdParam a_CmdParam, float a_fVol, float a_fTime = 0.0f )
	{
		int l_ret = CScriptEngine.RET_SUCCEEDED;

		if( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest( a_CmdParam.m_ScriptEngine.GetOtherProcessNum() ) == true )
		{
			a_fTime = 0.0f;
		}

		CSoundManager.Instance.VolumeFadeIn( CSoundManager.eSoundType.eST_BGM, 0, a_fTime*30, a_fVol );

		return l_ret;
	}


	/// <summary>
	/// Uses the voice file from slot 2 and calls Play without a loop argument. It stores the handle
	/// under a_iVoiceID, then zeroes the volume and fades in as CmdPlaySe does.
	/// </summary>
	public static int CmdPlayVoice( ref CScriptEngine.stCmdParam a_CmdParam, int a_iCueID, int a_iVoiceID, float a_fTime = 0.0f, float a_fVolume = 1.0f )
	{
		int l_ret = CScriptEngine.RET_SUCCEEDED;

		int l_iXAFileID = a_CmdParam.m_ScriptParam.m_iSoundFileID[2];
		if( l_iXAFileID > 0 )
		{
			if( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest( a_CmdParam.m_ScriptEngine.GetOtherProcessNum() ) == true )
			{
				a_fTime = 0.0f;
			}

			CSoundManager l_pSndMgr = CSoundManager.Instance;

			int l_hSoundSe = l_pSndMgr.Play( CSoundManager.eSoundType.eST_VOICE, l_iXAFileID, a_iCueID );
			a_CmdParam.m_ScriptParam.SetSoundParam( CSoundManager.eSoundType.eST_VOICE, a_iVoiceID, l_hSoundSe );

			l_pSndMgr.SetVolume( CSoundManager.eSoundType.eST_VOICE, l_hSoundSe, 0, true );
			l_pSndMgr.VolumeFadeIn( CSoundManager.eSoundType.eST_VOICE, l_hSoundSe, a_fTime*30, a_fVolume );
		}

		return l_ret;
	}

	/// <summary>
	/// Fades out the voice handle stored by CmdPlayVoice under a_iVoiceID, but only while the voice
	/// file ID is positive.
	/// </summary>
	public static int CmdStopVoice( ref CScriptEngine.stCmdParam a_CmdParam, int a_iVoiceID, float a_fTime = 0.0f, float a_fVolume = 0.0f )
	{
		int l_ret = CScriptEngine.RET_SUCCEEDED;

		int l_iXAFileID = a_CmdParam.m_ScriptParam.m_iSoundFileID[2];
		if( l_iXAFileID > 0 )
		{
			if( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest( a_CmdParam.m_ScriptEngine.GetOtherProcessNum() ) == true )
			{
				a_fTime = 0.0f;
			}

			CSoundManager l_pSndMgr = CSoundManager.Instance;

			int l_hSoundSe = a_CmdParam.m_ScriptParam.GetSoundParamHandle( CSoundManager.eSoundType.eST_VOICE, a_iVoiceID );

			l_pSndMgr.VolumeFadeOut( CSoundManager.eSoundType.eST_VOICE, l_hSoundSe, a_fTime*30, a_fVolume, true );
		}

		return l_ret;
	}

	/// <summary>
	/// Changes the stored voice's volume through VolumeFadeIn over a_fTime*30, with no reset to
	/// zero first.
	/// </summary>
	public static int CmdSetVolumeVoice( ref CScriptEngine.stCmdParam a_CmdParam, int a_iVoiceID, float a_fVol, float a_fTime = 0.0f )
	{
		int l_ret = CScriptEngine.RET_SUCCEEDED;

		int l_iXAFileID = a_CmdParam.m_ScriptParam.m_iSoundFileID[2];
		if( l_iXAFileID > 0 )
		{

			if( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest( a_CmdParam.m_ScriptEngine.GetOtherProcessNum() ) == true )
			{
				a_fTime = 0.0f;
			}

			int l_hSoundSe = a_CmdParam.m_ScriptParam.GetSoundParamHandle( CSoundManager.eSoundType.eST_VOICE, a_iVoiceID );
			CSoundManager.Instance.VolumeFadeIn( CSoundManager.eSoundType.eST_VOICE, l_hSoundSe, a_fTime*30, a_fVol );
		}

		return l_ret;
	}

}
