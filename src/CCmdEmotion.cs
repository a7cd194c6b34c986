/*
 * Script commands that load a gacha emotion effect as a CActorShape, wait for it to build, hang it
 * on a character's head or on the EffectData transform, drive its motion and position, and delete
 * it. Every command finds the effect through the handle stored in the script parameters under
 * eAT_EFFECT, the emotion ID and sub-ID 0. CmdLoadEmotion must therefore run before the others,
 * and CmdDeleteEmotion ends the entry. The visibility, motion and position commands pass that same
 * key to CCmdSystem, which does the actual work.
 */
using UnityEngine;

// 感情エフェクト関連のコマンド
internal static class CCmdEmotion
{
	
	// エフェクトのカメラオブジェクトを取得
	public static Transform GetEffectCamera()
	{
		GameObject cameraObj = GameObject.Find( "EffectData" );
		Transform cameraLookTransform = null;
		
		if( cameraObj != null )
		{
			cameraLookTransform = cameraObj.transform;
		}
		
		return cameraLookTransform;
	}
	
	// キャラクター感情エフェクトのロード
	static public int CmdLoadEmotion( ref CScriptEngine.stCmdParam a_CmdParam, int a_iResourceID, int a_iEmotionID )
	{
		int iState = -1;
		CActorManager actorManager = CActorManager.Instance;

        CActorShape.CSetupParameter pars = new CActorShape.CSetupParameter();
        pars.Create();
        // Only the first slot of the model ID list is filled, so the effect is built from this one
        // resource of category eMC_GACHA_EMOTION.
        pars.m_iModelIDList[0] = a_iResourceID;
        pars.m_iCategory = (int)eModelCategory.eMC_GACHA_EMOTION;

        CActorShape shape = actorManager.CreateActorComponent<CActorShape>();
		int iHandle = actorManager.Attach( (CActorObject) shape, pars );
		a_CmdParam.m_ScriptParam.SetActorParam( CScriptParam.eActorType.eAT_EFFECT, a_iEmotionID, 0, iHandle );
		
		return iState;
	}
	
	// キャラクター感情エフェクトのロードの終了を待つ
	static public int CmdLoadEmotionWait( ref CScriptEngine.stCmdParam a_CmdParam, int a_iEmotionID )
	{
		// Returns SCRIPT_STATE_ERROR_WAIT while the handle has no actor, the actor is not a
		// CActorShape, or its build is unfinished, and SCRIPT_STATE_NONE_WAIT once m_bCreate is
		// true.
		int iState = CScriptDefine.SCRIPT_STATE_ERROR_WAIT;
		
		int iHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle( CScriptParam.eActorType.eAT_EFFECT, a_iEmotionID, 0 );
		CActorObject obj = CActorManager.Instance.GetActor( iHandle );
		CActorShape shape = obj as CActorShape;
        if( shape != null && shape.m_bCreate == true )
        {
			// ビルボードコンポーネント追加
			CBillboard billboard = shape.AddComponent<CBillboard>();
			billboard.m_cameraObject = GameObject.Find( "Main Camera" );
			iState = CScriptDefine.SCRIPT_STATE_NONE_WAIT;
	    }
		
		return iState;
	}
	
	// キャラクター感情エフェクトをキャラクターにアタッチ
	static public int CmdAttachEmotion( ref CScriptEngine.stCmdParam a_CmdParam, int a_iEmotionID, int a_iCharaID, int a_iClassID )
	{
		int iState = CScriptDefine.SCRIPT_STATE_NONE_WAIT;

        // The owner is looked up under eAT_CHARA with both character and class ID, while the
        // effect always uses sub-ID 0.
        int iHandleOwner = a_CmdParam.m_ScriptParam.GetActorParamHandle( CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID );
		CCharacter character = CActorManager.Instance.GetActor( iHandleOwner ) as CCharacter;
        int iHandleChild = a_CmdParam.m_ScriptParam.GetActorParamHandle( CScriptParam.eActorType.eAT_EFFECT, a_iEmotionID, 0 );
		CActorShape shapeEmotion = CActorManager.Instance.GetActor( iHandleChild ) as CActorShape;
		// If either actor is missing or of the wrong type, nothing is attached, yet the command
		// still returns SCRIPT_STATE_NONE_WAIT, so the script does not stop here.
		if( character != null && shapeEmotion != null )
		{
			// キャラクターの頭の子に合わせたい
			shapeEmotion.Attach( character.GetTransform( "head" ) );
		}
		
		return iState;
	}
	
	// キャラクター感情エフェクトのカメラ方向を向かせたリ止めたり
	static public int CmdAttachEmotionCamera( ref CScriptEngine.stCmdParam a_CmdParam, int a_iEmotionID )
	{
		int iState = CScriptDefine.SCRIPT_STATE_NONE_WAIT;
		
		int iHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle( CScriptParam.eActorType.eAT_EFFECT, a_iEmotionID, 0 );
		CActorShape shapeEmotion = CActorManager.Instance.GetActor( iHandle ) as CActorShape;
		if( shapeEmotion != null )
		{
			// Parents the effect to the EffectData transform found by GetEffectCamera.
			shapeEmotion.Attach( GetEffectCamera() );
			
			// ビルボードコンポーネントのカメラ参照をやめる
			CBillboard billboard = shapeEmotion.GetObjComponent<CBillboard>();
			// This step reads the CBillboard that CmdLoadEmotionWait adds, so that wait must have
			// completed first.
			billboard.m_cameraObject = null;
		}
		
		return iState;
	}
	
	// キャラクター感情エフェクトの表示・非表示
	static public int CmdSetEmotionVisible( ref CScriptEngine.stCmdParam a_CmdParam, int a_iEmotionID, bool a_bFlag )
	{
		// The sub-ID is fixed at 0 in this wrapper and all those below, matching the key used when
		// the effect was loaded.
		return CCmdSystem.CmdSetActorVisible( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_EFFECT, a_iEmotionID, 0, a_bFlag );
	}
	
	// キャラクター感情エフェクトのモーションをロード
	static public int CmdLoadEmotionMotion( ref CScriptEngine.stCmdParam a_CmdParam, int a_iEmotionID, int a_iMotPackID )
	{
		return CCmdSystem.CmdLoadActorMotion( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_EFFECT, a_iEmotionID, 0, a_iMotPackID );
	}

	// キャラクター感情エフェクトのモーションをロードの終了を待つ
	static public int CmdLoadEmotionMotionWait( ref CScriptEngine.stCmdParam a_CmdParam, int a_iEmotionID )
	{
		return CCmdSystem.CmdLoadActorMotionWait( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_EFFECT, a_iEmotionID, 0 );
	}
	
	// キャラクター感情エフェクトのモーションを再生
	static public int CmdPlayEmotionMotion( ref CScriptEngine.stCmdParam a_CmdParam, int a_iEmotionID )
	{
		return CCmdSystem.CmdPlayActorMotion( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_EFFECT, a_iEmotionID, 0 );
	}
	
	// キャラクター感情エフェクトのモーションを停止
	static public int CmdStopEmotionMotion( ref CScriptEngine.stCmdParam a_CmdParam, int a_iEmotionID )
	{
		return CCmdSystem.CmdStopActorMotion( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_EFFECT, a_iEmotionID, 0 );
	}

	// キャラクター感情エフェクトのモーションを再生設定を変更
	static public int CmdChangeEmotionMotion( ref CScriptEngine.stCmdParam a_CmdParam, int a_iEmotionID, int a_iParamIndex, float a_fTime = -1.0f )
	{
		// a_fTime defaults to -1 and is passed on unchanged; CCmdSystem.CmdChangeActorMotion
		// decides what it means.
		return CCmdSystem.CmdChangeActorMotion( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_EFFECT, a_iEmotionID, 0, a_iParamIndex, a_fTime );
	}

	// キャラクター感情エフェクトのモーションの終了を待つ
    static public int CmdEmotionMotionWait(ref CScriptEngine.stCmdParam a_CmdParam, int a_iEmotionID, int a_iLoopNum = 1)
	{
		// a_iLoopNum defaults to 1 and is handed on as is.
		return CCmdSystem.CmdActorMotionWait( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_EFFECT, a_iEmotionID, 0, a_iLoopNum );
	}
	
	// キャラクター感情エフェクトの座標を設定
	static public int CmdSetEmotionPos( ref CScriptEngine.stCmdParam a_CmdParam, int a_iEmotionID, float a_fPosX, float a_fPosY, float a_fPosZ, float a_fTime = 0.0f, int a_iType = 1 )
	{
		// Defaults a_fTime 0 and a_iType 1 are passed on for CCmdSystem to interpret.
		return CCmdSystem.CmdSetActorPos( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_EFFECT, a_iEmotionID, 0, a_fPosX, a_fPosY, a_fPosZ, a_fTime, a_iType );
	}
	
	// キャラクター感情エフェクトの座標を増加
	static public int CmdAddEmotionPos( ref CScriptEngine.stCmdParam a_CmdParam, int a_iEmotionID, float a_fPosX, float a_fPosY, float a_fPosZ, float a_fTime = 0.0f, int a_iType = 1 )
	{
		return CCmdSystem.CmdAddActorPos( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_EFFECT, a_iEmotionID, 0, a_fPosX, a_fPosY, a_fPosZ, a_fTime, a_iType );
	}
	
	// キャラクター感情エフェクトの座標を待つ
	static public int CmdEmotionPosWait( ref CScriptEngine.stCmdParam a_CmdParam, int a_iEmotionID )
	{
		return CCmdSystem.CmdActorPosWait( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_EFFECT, a_iEmotionID, 0 );
	}
	
	// キャラクターの感情エフェクトを削除
	static public int CmdDeleteEmotion( ref CScriptEngine.stCmdParam a_CmdParam, int a_iEmotionID )
	{
		int iHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle( CScriptParam.eActorType.eAT_EFFECT, a_iEmotionID, 0 );
		// Detach runs before the entry is deleted, because the handle can only be read from that
		// entry; in the reverse order it would be lost.
		CActorManager.Instance.Detach( iHandle );
		a_CmdParam.m_ScriptParam.DeleteActorParam( CScriptParam.eActorType.eAT_EFFECT, a_iEmotionID, 0 );
		
		return CScriptDefine.SCRIPT_STATE_NONE_WAIT;
	}
}
