/*
 * Static command handlers for the script engine that move and configure the scene camera and set
 * the adventure scene's standing and top anchor transforms. The camera handlers look up the
 * controller on the "MayaCamera" object on every call and skip their action when it is missing.
 * Each handler returns ON_CMD_FINISH or ON_CMD_PROCESSING. Commands that start a load, motion,
 * move or turn finish at once, and the matching Wait command is polled until the controller
 * reports completion. When GetOtherProcessEndRequest is true for the current other-process number,
 * timed moves become instant, waits skip ahead, and shakes are not started.
 */
using UnityEngine;


/// <summary>
/// カメラ関連コマンドクラスです.
/// </summary>
static class CCmdCamera
{
	/// <summary>
	/// Return code that ends the command; start commands also return it when no controller is
	/// found.
	/// </summary>
	private const int ON_CMD_FINISH = -1;
	/// <summary>
	/// Return code that keeps the command pending so the engine calls it again; only the Wait
	/// handlers return it.
	/// </summary>
	private const int ON_CMD_PROCESSING = -3;

	/// <summary>
	/// カメラコントローラーを取得します.
	/// </summary>
	public static CCustomCameraController GetCameraCtr()
	{
		CCustomCameraController cCustomCameraCtr = null;

		// The scene is searched on every call rather than the controller being cached; the result
		// is null when no object with this name is found, and every caller treats null as "do
		// nothing".
		GameObject objMayCamera = GameObject.Find( "MayaCamera" );
		if( objMayCamera != null ){
			// This can still be null if the object has no CCustomCameraController component.
			cCustomCameraCtr = objMayCamera.GetComponent<CCustomCameraController>();
		}

		return cCustomCameraCtr;
	}

	/// <summary>
	/// モーションカメラデータを読み込む
	/// </summary>
	public static int CmdLoadMotionCamera( ref CScriptEngine.stCmdParam a_CmdParam, int a_iCharaID, int a_iClassID, int a_iMotionID )
	{
		//モーションカメラコントローラーを取得
		int iReturnCode = ON_CMD_FINISH;
		CCustomCameraController cMotionCameraCtr = GetCameraCtr();
		if( cMotionCameraCtr != null ){
			// This only starts the load and the command finishes at once, so the script needs
			// CmdLoadMotionCameraWait before playing. The arguments go to LoadMotion in the order
			// motion, chara, class.
			cMotionCameraCtr.LoadMotion( a_iMotionID, a_iCharaID, a_iClassID );
		}

		return iReturnCode;
	}

	/// <summary>
	/// モーションカメラデータ読み込み終了確認
	/// </summary>
	public static int CmdLoadMotionCameraWait( ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int iReturnCode = ON_CMD_PROCESSING;
		CCustomCameraController cMotionCameraCtr = GetCameraCtr();
		// With no controller this keeps returning ON_CMD_PROCESSING, unlike the start commands,
		// which finish when the controller is missing.
		if(( cMotionCameraCtr != null )&&( cMotionCameraCtr.IsLoadEnd() == true )){
			iReturnCode = ON_CMD_FINISH;
		}

		return iReturnCode;
	}

	/// <summary>
	/// モーションカメラ再生
	/// </summary>
	public static int CmdPlayMotionCamera( ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int iReturnCode = ON_CMD_FINISH;
		CCustomCameraController cMotionCameraCtr = GetCameraCtr();
		if( cMotionCameraCtr != null ){
			cMotionCameraCtr.Play();
		}
		
		return iReturnCode;
	}

	/// <summary>
	/// モーションカメラ停止
	/// </summary>
	public static int CmdStopMotionCamera( ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int iReturnCode = ON_CMD_FINISH;
		CCustomCameraController cMotionCameraCtr = GetCameraCtr();
		if( cMotionCameraCtr != null ){
			cMotionCameraCtr.Stop();
		}

		return iReturnCode;
	}

	/// <summary>
	/// モーション切り替え
	/// </summary>
	public static int CmdChangeMotionCamera( ref CScriptEngine.stCmdParam a_CmdParam, int a_ParamIndex, float a_fTime=-1.0f )
	{
		int iReturnCode = ON_CMD_FINISH;
		CCustomCameraController cMotionCameraCtr = GetCameraCtr();
		if( cMotionCameraCtr != null ){
			// While an end request is pending, the transition time is forced to 0 so the change
			// happens at once; otherwise a_fTime, which defaults to -1, is passed through
			// unchanged.
			if( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest( a_CmdParam.m_ScriptEngine.GetOtherProcessNum() ) == true ){
				a_fTime = 0.0f;
			}
			cMotionCameraCtr.ChangeMotion( a_ParamIndex, a_fTime );
		}

		return iReturnCode;
	}

	/// <summary>
	/// モーションカメラのリセット
	/// </summary>
	public static int CmdResetMotionCamera( ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int iReturnCode = ON_CMD_FINISH;
		CCustomCameraController cMotionCameraCtr = GetCameraCtr();
		if( cMotionCameraCtr != null ){
			cMotionCameraCtr.ResetCamera();
		}

		return iReturnCode;
	}

	/// <summary>
	/// モーションカメラ再生終了待機
	/// </summary>
	public static int CmdMotionCameraWait( ref CScriptEngine.stCmdParam a_CmdParam, int a_iLoopNum=1 )
	{
		// Starts as pending, so a missing controller also keeps this command waiting.
		int iReturnCode = ON_CMD_PROCESSING;
		CCustomCameraController cMotionCameraCtr = GetCameraCtr();
		if( cMotionCameraCtr != null ){
			if( cMotionCameraCtr.IsEndMotion( a_iLoopNum ) == true ){
				iReturnCode = ON_CMD_FINISH;
			}
			//Skip確認
			if( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest( a_CmdParam.m_ScriptEngine.GetOtherProcessNum() ) == true ){
				// The skip runs after the end check in the same call, so the resulting finish is
				// only seen on a later poll. The skip amount scales with the loop count: for
				// example, a_iLoopNum 3 gives Skip(3.0f).
				cMotionCameraCtr.Skip( 1.0f * a_iLoopNum );
			}
		}

		return iReturnCode;
	}

	/// <summary>
	/// カメラのポジション設定
	/// </summary>
	public static int CmdSetCameraPos( ref CScriptEngine.stCmdParam a_CmdParam, float a_fPosX, float a_fPosY, float a_fPosZ, float a_fTime=0.0f, int a_iType=(int)CCustomCameraController.eType.LinearInOut )
	{
		int iReturnCode = ON_CMD_FINISH;
		CCustomCameraController cCameraCtr = GetCameraCtr();
		if( cCameraCtr != null ){
			Vector3 posMove = new Vector3( a_fPosX, a_fPosY, a_fPosZ );
			// A pending end request turns the timed move into an instant one.
			if( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest( a_CmdParam.m_ScriptEngine.GetOtherProcessNum() ) == true ){
				a_fTime = 0.0f;
			}
			cCameraCtr.MovePosition( posMove, a_fTime, a_iType );
		}

		return iReturnCode;
	}

	/// <summary>
	/// カメラのポジション追加
	/// </summary>
	public static int CmdAddCameraPos( ref CScriptEngine.stCmdParam a_CmdParam, float a_fPosX, float a_fPosY, float a_fPosZ, float a_fTime=0.0f, int a_iType=(int)CCustomCameraController.eType.LinearInOut )
	{
		int iReturnCode = ON_CMD_FINISH;
		CCustomCameraController cCameraCtr = GetCameraCtr();
		if( cCameraCtr != null ){
			Vector3 posNow = cCameraCtr.GetPosition();
			// The target is the current position plus the offset: for example, (1,2,3) plus
			// (0,0.5,-1) gives (1,2.5,2). The position is read when the command runs, not where an
			// ongoing move will end.
			Vector3 posMove = new Vector3( a_fPosX + posNow.x, a_fPosY + posNow.y, a_fPosZ + posNow.z );
			if( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest( a_CmdParam.m_ScriptEngine.GetOtherProcessNum() ) == true ){
				a_fTime = 0.0f;
			}
			cCameraCtr.MovePosition( posMove, a_fTime, a_iType );
		}

		return iReturnCode;
	}

	/// <summary>
	/// カメラのポジション終了確認
	/// </summary>
	public static int CmdCameraPosWait( ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int iReturnCode = ON_CMD_PROCESSING;
		CCustomCameraController cCameraCtr = GetCameraCtr();
		if( cCameraCtr != null ){
			// The skip is issued only while the move is still running, and the command finishes on
			// the next poll once IsEndMovePosition reports true.
			if( cCameraCtr.IsEndMovePosition() == true ){
				iReturnCode = ON_CMD_FINISH;
			}
			else if( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest( a_CmdParam.m_ScriptEngine.GetOtherProcessNum() ) == true ){
				cCameraCtr.SkipMovePosition();
			}
		}

		return iReturnCode;
	}

	/// <summary>
	/// カメラの向き設定
	/// </summary>
	public static int CmdSetCameraRot( ref CScriptEngine.stCmdParam a_CmdParam, float a_fPitch, float a_fYaw, float a_fRoll, float a_fTime=0.0f, int a_iType=(int)CCustomCameraController.eType.LinearInOut )
	{
		int iReturnCode = ON_CMD_FINISH;
		CCustomCameraController cCameraCtr = GetCameraCtr();
		if( cCameraCtr != null ){
			// The vector holds pitch, yaw and roll as x, y and z angles.
			Vector3 posMove = new Vector3( a_fPitch, a_fYaw, a_fRoll );
			if( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest( a_CmdParam.m_ScriptEngine.GetOtherProcessNum() ) == true ){
				a_fTime = 0.0f;
			}
			cCameraCtr.MoveRotate( posMove, a_fTime, a_iType );
		}

		return iReturnCode;
	}

	/// <summary>
	/// カメラの向き追加
	/// </summary>
	public static int CmdAddCameraRot( ref CScriptEngine.stCmdParam a_CmdParam, float a_fPitch, float a_fYaw, float a_fRoll, float a_fTime=0.0f, int a_iType=(int)CCustomCameraController.eType.LinearInOut )
	{
		int iReturnCode = ON_CMD_FINISH;
		CCustomCameraController cCameraCtr = GetCameraCtr();
		if( cCameraCtr != null ){
			Vector3 rotNow = cCameraCtr.GetLocalRotate();
			// The offset is added to the local rotation without wrapping: for example, a yaw of
			// 350 plus 20 becomes 370.
			Vector3 posMove = new Vector3( a_fPitch + rotNow.x, a_fYaw + rotNow.y, a_fRoll + rotNow.z );
			if( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest( a_CmdParam.m_ScriptEngine.GetOtherProcessNum() ) == true ){
				a_fTime = 0.0f;
			}
			cCameraCtr.MoveRotate( posMove, a_fTime, a_iType );
		}

		return iReturnCode;
	}

	/// <summary>
	/// カメラの向き終了確認
	/// </summary>
	public static int CmdCameraRotWait( ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int iReturnCode = ON_CMD_PROCESSING;
		CCustomCameraController cCameraCtr = GetCameraCtr();
		if( cCameraCtr != null ){
			// Same poll-then-skip pattern as CmdCameraPosWait, but for the rotation.
			if( cCameraCtr.IsEndMoveRotate() == true ){
				iReturnCode = ON_CMD_FINISH;
			}
			else if( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest( a_CmdParam.m_ScriptEngine.GetOtherProcessNum() ) == true ){
				cCameraCtr.SkipMoveRotate();
			}
		}

		return iReturnCode;
	}

	/// <summary>
	/// カメラのクリップ距離Near設定
	/// </summary>
	public static int CmdSetCameraNear( ref CScriptEngine.stCmdParam a_CmdParam, float a_fNear )
	{
		CCustomCameraController cCustomCameraCtr = GetCameraCtr();
		if( cCustomCameraCtr != null ){
			// Near, far and field of view are applied immediately, with no duration and no
			// end-request check.
			cCustomCameraCtr.SetNear( a_fNear );
		}

		return ON_CMD_FINISH;
	}

	/// <summary>
	/// カメラのクリップ距離Far設定
	/// </summary>
	public static int CmdSetCameraFar( ref CScriptEngine.stCmdParam a_CmdParam, float a_fFar )
	{
		CCustomCameraController cCustomCameraCtr = GetCameraCtr();
		if( cCustomCameraCtr != null ){
			cCustomCameraCtr.SetFar( a_fFar );
		}

		return ON_CMD_FINISH;
	}

	/// <summary>
	/// カメラの視野角設定
	/// </summary>
	public static int CmdSetCameraFieldofview( ref CScriptEngine.stCmdParam a_CmdParam, float a_fFieldOfView )
	{
		CCustomCameraController cCustomCameraCtr = GetCameraCtr();
		if( cCustomCameraCtr != null ){
			cCustomCameraCtr.SetFieldOfView( a_fFieldOfView );
		}

		return ON_CMD_FINISH;
	}

	/// <summary>
	/// カメラの振動コマンドです
	/// </summary>
	public static int CmdShakeCamera( ref CScriptEngine.stCmdParam a_CmdParam, int a_iType, float a_fTime, float a_fForce )
	{
		// カメラコントローラーを取得
		CCustomCameraController cCustomCameraCtr = GetCameraCtr();
		// The shake is started only when no end request is pending, so skipping suppresses it.
		// a_iType is cast to CCameraController.eShake_Type as given.
		if( ( cCustomCameraCtr != null ) && ( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest( a_CmdParam.m_ScriptEngine.GetOtherProcessNum() ) == false ) )
		{
			cCustomCameraCtr.Shake( ( CCameraController.eShake_Type )a_iType, a_fTime,  a_fForce );
		}

		return ON_CMD_FINISH;
	}

	/// <summary>
	/// 立ち位置移動先座標を設定します.
	/// </summary>
	public static int CmdSetStandingPositionPos( ref CScriptEngine.stCmdParam a_CmdParam, int a_iType, float a_fPosX, float a_fPosY, float a_fPosZ, float a_fRotX, float a_fRotY, float a_fRotZ )
	{
		// 指定種別の座標を取得
		Transform trnCameraPos = a_CmdParam.m_ScriptParam.m_ADV.GetStandingPosTransform( ( CAdventureBase.eSTANDING_POS )a_iType );

		// The transform comes from the adventure scene, not from the camera controller. Its local
		// position and rotation are overwritten instantly, and nothing happens if no transform is
		// returned for the type.
		if( trnCameraPos != null )
		{
			trnCameraPos.localPosition = new Vector3( a_fPosX, a_fPosY, a_fPosZ );
			// The Euler angles are in degrees and are turned into a quaternion, so the stored
			// rotation may read back as different but equivalent angles.
			trnCameraPos.localRotation = Quaternion.Euler( new Vector3( a_fRotX, a_fRotY, a_fRotZ ) );
		
		}

		return	ON_CMD_FINISH;
	}

	/// <summary>
	/// カメラ移動先座標を設定します.
	/// </summary>
	public static int CmdSetPresetPosition( ref CScriptEngine.stCmdParam a_CmdParam, float a_fPosX, float a_fPosY, float a_fPosZ, float a_fRotX, float a_fRotY, float a_fRotZ )
	{
		// トップの座標を取得
		Transform trnCameraPos = a_CmdParam.m_ScriptParam.m_ADV.GetTopTransform();

		// The top transform is overwritten instantly, with no duration or skip handling.
		if( trnCameraPos != null )
		{
			trnCameraPos.localPosition = new Vector3( a_fPosX, a_fPosY, a_fPosZ );
			trnCameraPos.localRotation = Quaternion.Euler( new Vector3( a_fRotX, a_fRotY, a_fRotZ ) );
		
		}
		return	ON_CMD_FINISH;
	}

	/// <summary>
	/// [カメラ相対座標で]カメラのポジション追加
	/// </summary>
	public static int CmdAddCameraOrientPos( ref CScriptEngine.stCmdParam a_CmdParam, float a_fPosX, float a_fPosY, float a_fPosZ, float a_fTime=0.0f, int a_iType=(int)CCustomCameraController.eType.LinearInOut )
	{
		int iReturnCode = ON_CMD_FINISH;
		CCustomCameraController cCameraCtr = GetCameraCtr();
		if( cCameraCtr != null ){
			Vector3 posAdd = new Vector3( a_fPosX, a_fPosY, a_fPosZ );
			// GetRotate is used here, while CmdAddCameraRot builds its target from GetLocalRotate.
			Vector3 cameraRot = cCameraCtr.GetRotate();
			Quaternion rotation = Quaternion.Euler( cameraRot );
			// Rotating the offset turns camera-relative axes into the axes CmdAddCameraPos adds
			// in: for example, with yaw 90, the offset (0,0,1) becomes (1,0,0).
			posAdd = rotation*posAdd;
			// CmdAddCameraPos looks up the controller and checks the end request again, and its
			// return value is not used.
			CmdAddCameraPos( ref a_CmdParam, posAdd.x, posAdd.y, posAdd.z, a_fTime, a_iType );
		}

		return iReturnCode;
	}
	


	/// <summary>
	/// 移動先座標のY方向にオフセットを加えます.
	/// </summary>
	public static int CmdSetPresetPositionOffsetY( ref CScriptEngine.stCmdParam a_CmdParam, float a_fPosY )
	{
		// トップの座標を取得
		Transform trnCameraPos = a_CmdParam.m_ScriptParam.m_ADV.GetTopTransform();

		if( trnCameraPos != null )
		{
			// Only y changes while x and z are kept, and repeated calls add up: for example, two
			// calls with 0.5 raise the top transform by 1.0.
			Vector3 position = new Vector3( trnCameraPos.localPosition.x, trnCameraPos.localPosition.y + a_fPosY, trnCameraPos.localPosition.z);
			trnCameraPos.localPosition = position;
		}
		return	ON_CMD_FINISH;
	}



}
