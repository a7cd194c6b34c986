/*
 * Script commands for the scene background, in two forms. A 3D field is a CActorShape registered
 * under eAT_FIELD and attached to FieldNode once it is built; its visibility and motion commands
 * go through CCmdSystem. A 2D field is a texture loaded through CResourceManager and stored under
 * eRT_PLANE_FIELD. It is shown on UITexture components under the MainBGAnchor object, where a
 * second FadeBackground texture and a CPlaneFieldFade component carry cross-fades. Load commands
 * return at once, and their matching Wait commands report when the data is ready.
 */
using UnityEngine;

// フィールド関連のコマンド
internal static class CCmdField
{
	// ２Ｄ背景アンカーの取得
	static private GameObject GetFieldObject2D()
	{
		GameObject fiedlAnchorObj = GameObject.Find( "MainBGAnchor");
		GameObject fieldObj = null;
		if( fiedlAnchorObj != null )
		{
			fieldObj = fiedlAnchorObj.transform.FindChild( "MainBackground" ).gameObject;
		}
		return fieldObj;
		
	}
	
	// ２Ｄフェード背景アンカーの取得
	static private GameObject GetFieldFadeObject2D()
	{
		GameObject fiedlAnchorObj = GameObject.Find( "MainBGAnchor" );
		GameObject fieldObj = null;
		if( fiedlAnchorObj != null )
		{
			fieldObj = fiedlAnchorObj.transform.FindChild( "FadeBackground" ).gameObject;
		}
		return fieldObj;

	}
	
	// ２Ｄフェードクラスの取得
	static private CPlaneFieldFade GetFieldFadeClass2D()
	{
		GameObject fiedlAnchorObj = GameObject.Find( "MainBGAnchor" );
		CPlaneFieldFade fieldFade = null;
		if( fiedlAnchorObj != null )
		{
			fieldFade = fiedlAnchorObj.transform.GetComponentInChildren<CPlaneFieldFade>();
		}
		return fieldFade;
		
	}
	
	// フィールドのロード
	static public int CmdLoadField( ref CScriptEngine.stCmdParam a_CmdParam, int a_iResourceID, int a_iFieldID )
	{
		int iState = -1;
		CActorManager actorManager = CActorManager.Instance;

        CActorShape.CSetupParameter pars = new CActorShape.CSetupParameter();
        pars.Create();
        pars.m_iModelIDList[0] = a_iResourceID;
        pars.m_iCategory = (int)eModelCategory.eMC_GACHA_BACKGROUND;

        CActorShape shape = actorManager.CreateActorComponent<CActorShape>();
		int iHandle = actorManager.Attach( (CActorObject) shape, pars );
		a_CmdParam.m_ScriptParam.SetActorParam( CScriptParam.eActorType.eAT_FIELD, a_iFieldID, 0, iHandle );
		
		return iState;
	}
	
	// フィールドのロードの終了を待つ
	static public int CmdLoadFieldWait( ref CScriptEngine.stCmdParam a_CmdParam, int a_iFieldID )
	{
		// Polled until the shape exists and m_bCreate is true: it returns SCRIPT_STATE_ERROR_WAIT
		// before that and SCRIPT_STATE_NONE_WAIT after.
		int iState = CScriptDefine.SCRIPT_STATE_ERROR_WAIT;
		

        int iHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle( CScriptParam.eActorType.eAT_FIELD, a_iFieldID, 0 );
		CActorObject obj = CActorManager.Instance.GetActor( iHandle );
		CActorShape shape = obj as CActorShape;
        if( shape != null && shape.m_bCreate == true )
        {
			// The attach happens inside the wait, so it runs only on a finished shape; it uses no
			// parent transform and the node name FieldNode.
			shape.Attach( null, "FieldNode" );
			iState = CScriptDefine.SCRIPT_STATE_NONE_WAIT;
	    }
		
		return iState;
	}
	
	// フィールドの表示・非表示
	static public int CmdSetFieldVisible( ref CScriptEngine.stCmdParam a_CmdParam, int a_iFieldID, bool a_bFlag )
	{
		return CCmdSystem.CmdSetActorVisible( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_FIELD, a_iFieldID, 0, a_bFlag );
	}
	
	// フィールドのモーションをロード
	static public int CmdLoadFieldMotion( ref CScriptEngine.stCmdParam a_CmdParam, int a_iFieldID, int a_iMotPackID )
	{
		return CCmdSystem.CmdLoadActorMotion( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_FIELD, a_iFieldID, 0, a_iMotPackID );
	}

	// フィールドのモーションをロードの終了を待つ
	static public int CmdLoadFieldMotionWait( ref CScriptEngine.stCmdParam a_CmdParam, int a_iFieldID )
	{
		return CCmdSystem.CmdLoadActorMotionWait( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_FIELD, a_iFieldID, 0 );
	}
	
	// フィールドのモーションを再生
	static public int CmdPlayFieldMotion( ref CScriptEngine.stCmdParam a_CmdParam, int a_iFieldID )
	{
		return CCmdSystem.CmdPlayActorMotion( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_FIELD, a_iFieldID, 0 );
	}
	
	// フィールドのモーションを停止
	static public int CmdStopFieldMotion( ref CScriptEngine.stCmdParam a_CmdParam, int a_iFieldID )
	{
		return CCmdSystem.CmdStopActorMotion( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_FIELD, a_iFieldID, 0 );
	}

	// フィールドのモーションを再生設定を変更
	static public int CmdChangeFieldMotion( ref CScriptEngine.stCmdParam a_CmdParam, int a_iFieldID, int a_iParamIndex, float a_fTime = -1.0f )
	{
		return CCmdSystem.CmdChangeActorMotion( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_FIELD, a_iFieldID, 0, a_iParamIndex, a_fTime );
	}

	// フィールドのモーションの終了を待つ
    static public int CmdFieldMotionWait(ref CScriptEngine.stCmdParam a_CmdParam, int a_iFieldID, int a_iLoopNum = 1)
	{
		return CCmdSystem.CmdActorMotionWait( ref a_CmdParam, (int)CScriptParam.eActorType.eAT_FIELD, a_iFieldID, 0, a_iLoopNum );
	}
	
	
	// 2D
	
	// フィールドのロード
	static public int CmdLoadPlaneField( ref CScriptEngine.stCmdParam a_CmdParam, int a_iResourceID, int a_iFieldID )
	{
		int iState = -1;

		// Unlike the 3D path, no actor is made here. CResourceManager.Load returns a resource
		// handle for a category eMC_GACHA_BACKGROUND_2D image, and that handle is kept per field
		// ID for the visibility and cross-fade commands.
		CResourceManager resourceManager = CMonoSingleton< CResourceManager >.Instance;

        // ハンドルの作成
        int iHandle = resourceManager.Load( (int)eModelCategory.eMC_GACHA_BACKGROUND_2D, a_iResourceID );
        a_CmdParam.m_ScriptParam.SetResourceParam( CScriptParam.eResourceType.eRT_PLANE_FIELD, a_iFieldID, iHandle );

		return iState;
	}
	
	// フィールドのロードの終了を待つ
	static public int CmdLoadPlaneFieldWait( ref CScriptEngine.stCmdParam a_CmdParam, int a_iFieldID )
	{

		int iState = CScriptDefine.SCRIPT_STATE_ERROR_WAIT;
		
		CResourceManager resourceManager = CMonoSingleton< CResourceManager >.Instance;
        int iResourceHandle = a_CmdParam.m_ScriptParam.GetResourceParamHandle( CScriptParam.eResourceType.eRT_PLANE_FIELD, a_iFieldID );

        // Completion is judged only by IsLoadEnd on the stored handle; no texture is assigned to
        // the UI yet.
        if( resourceManager.IsLoadEnd(iResourceHandle) == true )
        {
			iState = CScriptDefine.SCRIPT_STATE_NONE_WAIT;
	    }
		
		return iState;
	}
	
	// フィールドの表示・非表示
	static public int CmdSetPlaneFieldVisible( ref CScriptEngine.stCmdParam a_CmdParam, int a_iFieldID, bool a_bFlag )
	{
		// The field ID only chooses which texture to show. Every 2D field shares the single
		// MainBackground object, so hiding any field ID hides whatever is shown there.
		int iState = -1;

		GameObject fieldObj = GetFieldObject2D();
		if( fieldObj != null )
		{
			if( a_bFlag == true )
			{
				// setしてやんないと消えたりする
				UITexture sprite = fieldObj.GetComponent<UITexture>();
				if( sprite != null )
				{
					CResourceManager resourceManager = CMonoSingleton<CResourceManager>.Instance;
                    int iResourceHandle = a_CmdParam.m_ScriptParam.GetResourceParamHandle( CScriptParam.eResourceType.eRT_PLANE_FIELD, a_iFieldID );
                    sprite.mainTexture = resourceManager.GetData(iResourceHandle) as Texture;
				}
			}
			// When hiding, the texture is left in place and only the object is deactivated; when
			// showing, the texture was set just above so the object activates with the requested
			// image.
			fieldObj.SetActive( a_bFlag );
		}
		return iState;
	}
	
	// フィールドのクロスフェード設定
	static public int CmdPlaneFieldCrossFade( ref CScriptEngine.stCmdParam a_CmdParam, float a_fFadeTime, int a_iFromFieldID, int a_iToFieldID )
	{
		// Example: fading from field 1 to field 2 puts field 1's texture on FadeBackground and
		// field 2's on MainBackground, then starts CPlaneFieldFade.FadeIn for a_fFadeTime.
		int iState = -1;
		GameObject fieldFadeObj = GetFieldFadeObject2D();
		if( fieldFadeObj != null )
		{
			UITexture sprite = fieldFadeObj.GetComponent<UITexture>();
			if( sprite != null )
			{
				CResourceManager resourceManager = CMonoSingleton<CResourceManager>.Instance;
                int iResourceHandle = a_CmdParam.m_ScriptParam.GetResourceParamHandle( CScriptParam.eResourceType.eRT_PLANE_FIELD, a_iFromFieldID );
                sprite.mainTexture = resourceManager.GetData(iResourceHandle) as Texture;
			}
		}
		GameObject fieldObj = GetFieldObject2D();
		if( fieldObj != null )
		{
			UITexture sprite = fieldObj.GetComponent<UITexture>();
			if( sprite != null )
			{
				CResourceManager resourceManager = CMonoSingleton<CResourceManager>.Instance;
                int iResourceHandle = a_CmdParam.m_ScriptParam.GetResourceParamHandle( CScriptParam.eResourceType.eRT_PLANE_FIELD, a_iToFieldID );
                sprite.mainTexture = resourceManager.GetData(iResourceHandle) as Texture;
			}
		}
		CPlaneFieldFade fieldFadeClass = GetFieldFadeClass2D();
		// The fade starts only after both layers have been given their textures, so it begins from
		// the old image toward the new one.
		fieldFadeClass.FadeIn( a_fFadeTime );
		return iState;
	}

	// フィールドのクロスフェードのロードの終了を待つ
	static public int CmdPlaneFieldCrossFadeWait( ref CScriptEngine.stCmdParam a_CmdParam )
	{
		// Returns SCRIPT_STATE_ERROR_WAIT while IsFade is true, and -1 once the fade has ended.
		int iState = -1;
		CPlaneFieldFade fieldFadeClass = GetFieldFadeClass2D();
		if( fieldFadeClass.IsFade() == true )
		{
			iState = CScriptDefine.SCRIPT_STATE_ERROR_WAIT;
		}
		return iState;
	}
	
	// フィールドの削除
	static public int CmdDeleteField( ref CScriptEngine.stCmdParam a_CmdParam, int a_iFieldID )
	{
		// Detaches the 3D field actor first, while its handle can still be read from the script
		// parameters, then deletes that entry.
		int iHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle( CScriptParam.eActorType.eAT_FIELD, a_iFieldID, 0 );
		CActorManager.Instance.Detach( iHandle );
		a_CmdParam.m_ScriptParam.DeleteActorParam( CScriptParam.eActorType.eAT_FIELD, a_iFieldID, 0 );
		
		return CScriptDefine.SCRIPT_STATE_NONE_WAIT;
	}
}
