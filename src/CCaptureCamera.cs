/*
 * Drives a capture camera from touch input. Each Update reads the touch count from CTouch. One
 * finger sends a per-frame delta to a rotate, pan or orbit handler picked by m_iTouchMode, and two
 * fingers run roll and zoom around m_PinchObj. Every move is applied first and then tested with
 * CollJudge, which fails when any vertex of m_RangeObj's mesh leaves the viewport; a failing move
 * is undone or retried on a single axis. Setup must supply the camera data list, and m_iCharaIdx
 * must be set, before touches are handled. The camera is parented to m_LookObj, m_CalcObj or
 * m_PinchObj only for a while, and is detached on a touch-count change, a mode change or a reset.
 */
using UnityEngine;
using System.Collections.Generic;

public class CCaptureCamera : MonoBehaviour
{
	/// <summary>
	/// Each handler sets m_State to its matching value as its last step.
	/// </summary>
	public enum eTOUCH_STATE
	{
		eALL_RELEASE = 0,	// 何も触れていない
		eCAM_ANGLE,			// カメラの角度
		eCAM_LOOK_ROT,		// 視点から平行移動

		eCAM_POS_MOVE,		// 平行移動

		ePINCH_IN_OUT_ROLL,	// ピンチイン・ピンチアウト及び、回転思考
	}

	/// <summary>
	/// Values are the keys registered in m_ExecTable by Start: 0 rotate, 1 pan, 2 orbit; eMAX has
	/// no handler.
	/// </summary>
	public enum eTOUCH_MODE
	{
		eCAM_ROT = 0,
		eCAM_MOVE,
		eCAM_LOOK_ROT,
		eMAX,
	}
	[HideInInspector]
	public int	m_iTouchMode = 0;
	[HideInInspector]
	public bool	m_bUpdateStop = false;

	[HideInInspector]
	public bool	m_bInvert = false;

	public UIRoot	m_Root = null;

	/// <summary>
	/// Set by ModeChange and cleared in LateUpdate; while it is set, Update skips single-finger
	/// dispatch.
	/// </summary>
	bool	m_bButtonTouch	= false;

	// プロセスポインタ用デリゲート
	delegate void ExecProc( Vector2 a_TouchDeltaPos);
	/// <summary>
	/// Filled in Start with keys 0, 1 and 2 in registration order.
	/// </summary>
	private Dictionary<int, ExecProc> m_ExecTable = new Dictionary<int, ExecProc>();

	/// <summary>
	/// 0 means the next pinch frame captures the zoom target, and 1 means zoom is active; Update
	/// resets it to 0 whenever the touch count is not 2.
	/// </summary>
	private int m_iPinchProg = 0;

	/// <summary>
	/// Angle in whole degrees of the line between the two fingers on the previous pinch frame.
	/// </summary>
	private int m_iSaveDegree = 0;

	// カメラの視点ベクトル
	private Vector3 m_MoveDirection = Vector3.zero;

	/// <summary>
	/// Aspect-converted start points for up to two touches; entry 0 is re-based when a single drag
	/// turns back.
	/// </summary>
	private Vector2[] m_StartPos = new Vector2[2];

	/// <summary>
	/// World point under the pinch centre, captured at the pinch object's screen depth.
	/// </summary>
	Vector3 m_ScreenToWorld = new Vector3();

	// マルチタップのとき前回のタッチカウントを記憶
	int m_iBefTouchCnt = -1;

	// 初期座標/回転
	Vector3[] m_DefaultPos = new Vector3[2];
	/// <summary>
	/// Index 0 holds the camera and index 1 holds m_LookObj; both are filled on the first
	/// SetupCapCameraPos and restored by ResetCamera.
	/// </summary>
	Quaternion[] m_DefaultRot = new Quaternion[2];

	bool m_bFirst = false;

	//	初期ステータス管理テーブル
	private CCaptureSettingList.CCameraDataList m_CameraDataList;

	// 上下最大値到達時の対策用
	private Vector3 m_SaveCamRot;

	/// <summary>
	/// Largest distance from the start point on each axis during a single drag, reset to zero when
	/// the distance shrinks.
	/// </summary>
	private Vector2 m_TouchDis = Vector2.zero;
	private Vector2[] m_BefTouch = new Vector2[2];

	bool m_SaveRotFlag = false;

	// キャラクターポジション
	[HideInInspector]
	public int m_iCharaIdx = -1;

	// 可動域制限確認用オブジェクト
	public GameObject m_RangeObj;

	private Vector3 m_BefPos;
	private Quaternion m_BefRot;
	/// <summary>
	/// Added to the character's head height when placing m_RangeObj, both in RangeProc and on first
	/// setup.
	/// </summary>
	private const float kRANGE_Y_OFFSET = 0.0021777f;

	// ピンチ用のカメラ向き補正用オブジェクト
	public GameObject m_PinchObj;
	/// <summary>
	/// Created in Start; CamMoveExec uses it as a temporary parent with pitch removed.
	/// </summary>
	GameObject m_CalcObj;

	public GameObject m_LimitObj;

	// 画面上回転用オブジェクト
	public Transform m_LookObj;

	// メインカメラ
	public Camera m_MainCamera;

	public Transform m_Chara;

	[HideInInspector]
	public eTOUCH_STATE	m_State = eTOUCH_STATE.eALL_RELEASE;

	/// <summary>
	/// Registration order must match eTOUCH_MODE, because the keys are simply 0, 1, 2.
	/// </summary>
	void Start()
	{
		int a = 0;
		m_ExecTable[a++] = CamRotExec;
		m_ExecTable[a++] = CamMoveExec;
		m_ExecTable[a++] = CamLookRotExec;


		if( m_MainCamera == null)
		{	m_MainCamera = GetComponent<Camera>();	}


		for( int i = 0; i < 2; i++)
		{
			m_DefaultPos[i] = new Vector3();
			m_DefaultRot[i] = new Quaternion();
		}

		m_CalcObj = new GameObject( "calc");

	}

	/// <summary>
	/// Cycles 0→1→2→0 and detaches both transforms, so the next handler starts from plain world
	/// poses.
	/// </summary>
	public void ModeChange()
	{
		m_iTouchMode++;

		if( m_iTouchMode == 3)
		{
			m_iTouchMode = 0;
		}

		m_LookObj.parent	= null;
		this.transform.parent	= null;

		m_bButtonTouch			= true;
		m_SaveRotFlag			= false;
	}

	///	アス比取得
	public void GetAspect( ref int a_width, ref int a_height, ref float a_ratio_x, ref float a_ratio_y)
	{
		int Width = Screen.width;
		int Height = Screen.height;

		a_ratio_x = 1136 / (float)Width;	
		a_ratio_y = 640 / (float)Height;	
		
		a_width = Width;
		a_height = Height;
	}

	///	スピード取得
	private float	GetSpeed( float a_Speed)
	{
		int nScreenWidth = Screen.width;
		int nScreenHeight = Screen.height;

		// ランドスケープ前提
		if( nScreenWidth < nScreenHeight)
		{
			nScreenWidth = Screen.height;
			nScreenHeight = Screen.width;
		}

		float fBase = 1.775f;
		float fScrRatio = (float)nScreenWidth / (float)nScreenHeight;
		float fRatio = a_Speed + ( fScrRatio - fBase);

		Debug.LogError( "Speed:" + fRatio);

		return fRatio;
	}

	///	カメラ回転処理内容
	void CamRotExec( Vector2 a_TouchDeltaPos)
	{
		Vector2 TouchDeltaPos = a_TouchDeltaPos;
		TouchDeltaPos.x = Mathf.Floor( TouchDeltaPos.x);
		TouchDeltaPos.y = Mathf.Floor( TouchDeltaPos.y);


		float fResultSpeed = m_CameraDataList.SpeedData.RotSpeed;

		float fFixFeedX = TouchDeltaPos.x * 0.1f;
		float fFixFeedY = TouchDeltaPos.y * 0.1f;

		bool bExit = false;

		// With m_bInvert false, a floored delta of (-10,-4) gives X feed +1.0 and Y feed -0.4.
		fFixFeedX	= m_bInvert ? fFixFeedX	:  -fFixFeedX;
		fFixFeedY	= m_bInvert ? -fFixFeedY: fFixFeedY;

		float fTmpFeedX = fFixFeedX;
		float fTmpFeedY = fFixFeedY;

		int iFlg = 0;
		Quaternion SaveCamRot;

		SaveCamRot = transform.rotation;

		while( bExit == false)
		{
			// The feeds cross here: the vertical drag becomes pitch (x) and the horizontal drag
			// becomes yaw (y), both times RotSpeed and deltaTime.
			Vector3 calcFeed = new Vector3( fTmpFeedY, fTmpFeedX, 0) * fResultSpeed;

			transform.rotation = transform.rotation * Quaternion.AngleAxis( calcFeed.x * Time.deltaTime, Vector3.right);
			transform.rotation = transform.rotation * Quaternion.AngleAxis( calcFeed.y * Time.deltaTime, Vector3.up);

			if( CollJudge())
			{
				if( iFlg == 0)
				{
					transform.rotation = SaveCamRot;
					fTmpFeedY = 0;
					fTmpFeedX = fFixFeedX;
					iFlg++;
				}
				else if( iFlg == 1)
				{
					transform.rotation = SaveCamRot;
					fTmpFeedY = fFixFeedY;
					fTmpFeedX = 0;
					iFlg++;
				}
				else
				{
					transform.rotation = SaveCamRot;
					bExit = true;
				}
			}
			else
			{	bExit = true;	}
		}

		m_State = eTOUCH_STATE.eCAM_ANGLE;
	}

	///	カメラ移動処理内容
	private void CamMoveExec( Vector2 a_TouchDeltaPos)
	{
		Vector2 TouchDeltaPos = a_TouchDeltaPos;
		TouchDeltaPos.x = Mathf.Floor( TouchDeltaPos.x);
		TouchDeltaPos.y = Mathf.Floor( TouchDeltaPos.y);

		bool bExit = false;
		// Scaled by 0.001, a hundred times finer than rotation, before MoveSpeed and deltaTime.
		float fFixFeedX = TouchDeltaPos.x * 0.001f;
		float fFixFeedY = TouchDeltaPos.y * 0.001f;


		fFixFeedX	= m_bInvert ? fFixFeedX	:  -fFixFeedX;
		fFixFeedY	= m_bInvert ? fFixFeedY	:  -fFixFeedY;

		float fTmpFeedX = fFixFeedX;
		float fTmpFeedY = fFixFeedY;

		float fResultSpeed = m_CameraDataList.SpeedData.MoveSpeed;

		int iFlg = 0;

		Vector3 beforePos = transform.position;
		m_CalcObj.transform.position = beforePos;
		Vector3 SaveCamRot;

		SaveCamRot = transform.rotation.eulerAngles;
		SaveCamRot.x = 0f;


		m_CalcObj.transform.rotation = Quaternion.Euler( SaveCamRot);

		// Reparenting keeps the camera's world pose, so moving m_CalcObj carries the camera and
		// CollJudge sees the moved view.
		transform.parent = m_CalcObj.transform;

		while( bExit == false)
		{
			// カメラ視線方向と、垂直方向に戻す
			Vector3 dirX = m_CalcObj.transform.TransformDirection( Vector3.up);
			Vector3 dirY = m_CalcObj.transform.TransformDirection( Vector3.right);
			// The horizontal feed moves along the parent's right axis and the vertical feed along
			// its up axis, whatever the variable names suggest.
			m_MoveDirection = fTmpFeedX * dirY + fTmpFeedY * dirX;

			// 少し早くしてみる
			m_MoveDirection *= fResultSpeed;
			m_CalcObj.transform.position += m_MoveDirection * Time.deltaTime;


			if( CollJudge())
			{
				if( iFlg == 0)
				{
					m_CalcObj.transform.position = beforePos;

					fTmpFeedY = 0;
					fTmpFeedX = fFixFeedX;
					iFlg++;
				}
				else if( iFlg == 1)
				{
					m_CalcObj.transform.position = beforePos;

					fTmpFeedY = fFixFeedY;
					fTmpFeedX = 0;
					iFlg++;
				}
				else
				{
					m_CalcObj.transform.position = beforePos;

					bExit = true;
				}
			}
			else
			{
				bExit = true;	
			}
		}
		// 移動限界チェック
		CameraPosLimitOffsetProc();

		// Detaches only after the Y clamp, so the clamped world pose is what remains.
		transform.parent = null;		
		m_State = eTOUCH_STATE.eCAM_POS_MOVE;
	}

	///	カメラ平行回転内容
	private void CamLookRotExec( Vector2 a_TouchDeltaPos)
	{
		Vector2 TouchDeltaPos = a_TouchDeltaPos;

		TouchDeltaPos.x = Mathf.Floor( TouchDeltaPos.x);
		TouchDeltaPos.y = Mathf.Floor( TouchDeltaPos.y);
		// 回転スピード

		float fResultSpeed = m_CameraDataList.SpeedData.RotSpeed;

		float fFixFeedX = TouchDeltaPos.x * 0.1f;
		float fFixFeedY = TouchDeltaPos.y * 0.1f;

		fFixFeedX	= m_bInvert ? fFixFeedX	:  -fFixFeedX;
		fFixFeedY	= m_bInvert ? fFixFeedY	:  -fFixFeedY;

		// 回転処理前に戻す
		Quaternion OldRotation = m_LookObj.rotation;


		// The parent stays set after this method returns; Update, ModeChange or ResetCamera
		// release it.
		transform.parent = m_LookObj.transform;

		Quaternion NewRot = m_LookObj.rotation;

		// 角度制限を付ける
		Vector3 angle = NewRot.eulerAngles;
		angle.x +=  fFixFeedX;
		angle.y +=	fFixFeedY;

		// 値を-180 - 180に
		float fPosX = angle.x > 180f ? angle.x - 360f: angle.x;

		// 上下方向がリミットを超えたか
		if( fPosX < m_CameraDataList.LimitData.CamYaw[0])
		{
			angle.x =  m_CameraDataList.LimitData.CamYaw[0];
		}

		if( fPosX > m_CameraDataList.LimitData.CamYaw[1])
		{
			angle.x = m_CameraDataList.LimitData.CamYaw[1];
		}

		NewRot.eulerAngles = angle;

		m_LookObj.rotation = NewRot;


		if( CollJudge())
		{	m_LookObj.rotation = OldRotation;	}

		if( this.transform.position.y >= m_CameraDataList.LimitData.CamPosY[1])
		{	// 上下限界点
			m_LookObj.rotation = OldRotation;
		}
		else if( this.transform.position.y <= m_CameraDataList.LimitData.CamPosY[0])
		{	// 上下限界点
			m_LookObj.rotation = OldRotation;
		}


		m_State = eTOUCH_STATE.eCAM_LOOK_ROT;
	}


	///	画面アス比に合わせてタッチ座標を補正する処理
	private Vector2	GetAspectConvTouch( Vector2 a_TouchPos)
	{
		float Ratio_x = 0.0f;
		float Ratio_y = 0.0f;
		int Pix_x = 0;
		int Pix_Y = 0;

		GetAspect( ref Pix_x, ref Pix_Y, ref Ratio_x, ref Ratio_y);

		a_TouchPos.x *= Ratio_y;
		a_TouchPos.y *= Ratio_x;


		return a_TouchPos;
	}

	/// <summary>
	/// Order matters: capture start points, track the single-drag distance, detach and reseed on
	/// count change, dispatch one finger, run the pinch, then realign the range objects.
	/// </summary>
	void Update()
	{
		if( m_LookObj == null)
		{	return;	}

		if( m_bUpdateStop == true)
		{	return;	}

		m_BefPos = transform.position;
		m_BefRot = transform.rotation;

		bool bFirst = false;
		int nTouchCnt = CTouch.Instance.GetNowTouchCnt();

		// 開始時に画面タッチ位置を記憶
		if( m_StartPos.Length >= nTouchCnt)
		{
			for( int i = 0; i < nTouchCnt; i++)
			{
				if( CTouch.Instance.GetTouchBegan( i) == true)
				{
					bFirst = true;

					m_StartPos[i] = GetAspectConvTouch( Input.GetTouch( i).position);
					m_BefTouch[i] = Input.GetTouch( i).position;

				}
			}
		}


		// シングルタッチならスライド距離をチェック
		if( nTouchCnt == 1)
		{
			Vector2 TouchPos = GetAspectConvTouch( Input.GetTouch( 0).position);

			if( Input.GetTouch( 0).phase == TouchPhase.Moved)
			{
				float a = m_StartPos[0].y - TouchPos.y;
				a = Mathf.Abs( a);

				// A shrinking distance means the finger turned back, so the start point moves to
				// the current position.
				if( m_TouchDis.y > a)
				{
					m_TouchDis.y = 0.0f;
					m_StartPos[0].y = TouchPos.y;
				}
				else
				{
					m_TouchDis.y = a;
				}


				float b = m_StartPos[0].x - TouchPos.x;
				b = Mathf.Abs( b);

				if( m_TouchDis.x > b)
				{
					m_TouchDis.x = 0.0f;
					m_StartPos[0].x = TouchPos.x;
				}
				else
				{
					m_TouchDis.x = b;
				}
			}


		}

		// 現在のタッチ数と、保存しているタッチ数が違ったら距離記憶を無効化
		if( nTouchCnt == 0 || m_iBefTouchCnt != nTouchCnt)
		{
			m_TouchDis.Set( 0.0f, 0.0f);
			// 親子関係を外して、
			m_LookObj.parent = null;
			transform.parent = null;

			if( nTouchCnt == 1)
			{	m_BefTouch[0] = Input.GetTouch( 0).position;	}
		}


		// タッチが1つのときの処理
		if( nTouchCnt == 1 && m_bButtonTouch == false)
		{
			Touch TouchData = Input.GetTouch(0);

			// 前回とのタッチ差分座標を取得
			Vector2 DeltaPos = TouchData.position - m_BefTouch[0];

			// ベース座標を記憶しておく
			m_BefTouch[0] = TouchData.position;

			DeltaPos *= m_Root.pixelSizeAdjustment;


			// Negated here, and each handler flips signs again; with m_bInvert false, a 10-pixel
			// drag to the right becomes a +1.0 yaw feed in CamRotExec.
			Vector2 NewDelta = Vector2.Scale( DeltaPos, -Vector2.one);

			Debug.LogError( NewDelta);

			// タッチ差分を渡して処理
			m_ExecTable[m_iTouchMode].Invoke( NewDelta);
		}

		// マルチタッチ
		if( nTouchCnt == 2)
		{
			// bFirst is true when either finger began this frame, which resets the roll reference
			// angle.
			PinchExec( bFirst);
		}
		else
		{
			m_iPinchProg = 0;
		}

		m_iBefTouchCnt = nTouchCnt;

		// 視線方向に可動域制限オブジェクトを移動
		RangeProc( m_RangeObj, true);


		RangeProc( m_LimitObj, false);
	}

	///	カメラ移動限界制限処理
	void CameraPosLimitOffsetProc_PinchObj()
	{
		Vector3 Pos = m_PinchObj.transform.position;
		if( Pos.y <= m_CameraDataList.LimitData.CamPosY[0])
		{
			Pos.y = m_CameraDataList.LimitData.CamPosY[0];
		}
		else if( Pos.y >= m_CameraDataList.LimitData.CamPosY[1])
		{
			Pos.y = m_CameraDataList.LimitData.CamPosY[1];
		}
		m_PinchObj.transform.position = Pos;
	}

	 private void CameraPosLimitOffsetProc()
	{
		Vector3 Pos = transform.position;
		if( Pos.y <= m_CameraDataList.LimitData.CamPosY[0])
		{
			Pos.y = m_CameraDataList.LimitData.CamPosY[0];
		}
		else if( Pos.y >= m_CameraDataList.LimitData.CamPosY[1])
		{
			Pos.y = m_CameraDataList.LimitData.CamPosY[1];
		}
		transform.position = Pos;
	}

	///	可動域制限オブジェクトをカメラの方向へ回転＋移動させる
	private void RangeProc( GameObject a_Obj, bool a_PosCalc)
	{
		CCharacter Character = (CCharacter)CActorManager.Instance.GetActor( m_iCharaIdx);

		a_Obj.transform.LookAt( transform);
		if( a_PosCalc)
		{
			Vector3 Pos = a_Obj.transform.position;

			Pos.x = 0;
			Pos.y = Character.GetHeadPos().y + kRANGE_Y_OFFSET;
			a_Obj.transform.position = Pos;
		}

		Quaternion rotation = a_Obj.transform.rotation;

		Vector3 NewRot = rotation.eulerAngles;


		// 角度制限を付ける
		NewRot.x = 0.0f;
		NewRot.y -= 180f;
		rotation.eulerAngles = NewRot;

		a_Obj.transform.rotation = rotation;
	}

	///	カメラの可動域制限に収まっているかチェックする処理
	private bool CollJudge()
	{
		bool bExit = false;

		Mesh mesh = m_RangeObj.GetComponent<MeshFilter>().mesh;
		Vector3 Pos;
		Pos = new Vector3();
		Vector3 viewPos;
		viewPos = new Vector3();

		for( int i = 0; i < mesh.vertices.Length; i++)
		{
			Vector3 node = mesh.vertices[i];

			Pos = m_RangeObj.transform.TransformPoint( node);

			viewPos = m_MainCamera.WorldToViewportPoint( Pos);

			bool rangeCheck	=	viewPos.x <  -0.0f;
			bool rangeCheck2 =	viewPos.x  >  1.0f;
			bool rangeCheck3 =	viewPos.y <  -0.0f;
			bool rangeCheck4 =	viewPos.y  >  1.0f;

			if( rangeCheck	|| rangeCheck2 || rangeCheck3 || rangeCheck4)
			{
				bExit = true;
			}
		}

		return bExit;
	}

	///	カメラの可動域制限に収まっているかチェックする処理

	private bool LimitCheck()
	{
		bool bExit = false;

		Mesh mesh = m_LimitObj.GetComponent<MeshFilter>().mesh;
		Vector3 Pos;
		Pos = new Vector3();
		Vector3 viewPos;
		viewPos = new Vector3();
		foreach( Vector3 node	 in mesh.vertices)
		{

			Pos = m_LimitObj.transform.TransformPoint( node);

			viewPos = m_MainCamera.WorldToViewportPoint( Pos);

			bool rangeCheck	=	viewPos.x >=  -0.0f;
			bool rangeCheck2 =	viewPos.x  <=  1.0f;
			bool rangeCheck3 =	viewPos.y >=  -0.0f;
			bool rangeCheck4 =	viewPos.y  <=  1.0f;

			if( rangeCheck	&& rangeCheck2 && rangeCheck3 && rangeCheck4)
			{
				bExit = true;
				break;
			}
		}

		return bExit;
	}

	///	カメラ初期化処理
	public void ResetCamera()
	{
		m_LookObj.parent		= null;
		this.transform.parent	= null;

		transform.position = m_DefaultPos[0];
		transform.rotation = m_DefaultRot[0];

		m_LookObj.transform.position	= m_DefaultPos[1];
		m_LookObj.transform.rotation	= m_DefaultRot[1];

		SetupCapCameraPos();


		m_MainCamera.fieldOfView = m_CameraDataList.InitData.InitFOV;

	}

	///	初期化済みのカメラデータの再設定
	public void Setup( CCaptureSettingList.CCameraDataList a_DataList)
	{
		m_CameraDataList = a_DataList;

		Camera cam = GetComponent<Camera>();

		cam.fieldOfView = m_CameraDataList.InitData.InitFOV;

		SetupCapCameraPos();
	}

	/// 撮影カメラの座標を初期化
	public void SetupCapCameraPos()
	{
		if( m_iCharaIdx == -1)
		{	return;	}

		CCharacter Character = (CCharacter)CActorManager.Instance.GetActor( m_iCharaIdx);

		///共通---
		if( m_bFirst == false)
		{
			// カメラデータの読み込み
			m_DefaultPos[0].x = m_CameraDataList.InitData.InitPos.X;
			m_DefaultPos[0].y = m_CameraDataList.InitData.InitPos.Y;
			m_DefaultPos[0].z = m_CameraDataList.InitData.InitPos.Z;
			transform.position = m_DefaultPos[0];

			Vector3 SaveRot = new Vector3();

			Quaternion rotation	= transform.rotation;
			SaveRot.x = m_CameraDataList.InitData.InitRot.X;
			SaveRot.y = m_CameraDataList.InitData.InitRot.Y;
			SaveRot.z = m_CameraDataList.InitData.InitRot.Z;
			rotation.eulerAngles = SaveRot;
			transform.rotation = rotation;
			m_DefaultRot[0] = rotation;

			m_DefaultPos[1].x = m_CameraDataList.InitData.InitLookPos.X;
			m_DefaultPos[1].y = m_CameraDataList.InitData.InitLookPos.Y;
			m_DefaultPos[1].z = m_CameraDataList.InitData.InitLookPos.Z;
			m_LookObj.transform.position	= m_DefaultPos[1];
			m_DefaultRot[1] = rotation;

			m_bFirst = true;

			m_BefPos = transform.position;
			m_BefRot = transform.rotation;


			Vector3 RangePos = m_RangeObj.gameObject.transform.position;
			RangePos.y = Character.GetHeadPos().y + kRANGE_Y_OFFSET;
			m_RangeObj.gameObject.transform.position = RangePos;
		}

		m_PinchObj.transform.position	=	m_LookObj.transform.position;
		m_PinchObj.transform.rotation	=	m_LookObj.transform.rotation;


		Vector3 Pos = transform.position;

		Pos.y = Character.GetHeadPos().y - 0.00336995f;

		transform.position = Pos;
		m_DefaultPos[0].y = Pos.y;
	}

	///	マルチタッチ(ピンチ)の挙動
	private void PinchExec( bool a_bBegan)
	{
		Touch touch1 = Input.touches[0];
		Touch touch2 = Input.touches[1];

		if( touch1.phase == TouchPhase.Ended || touch2.phase == TouchPhase.Ended)
		{	return;	}

		PinchRoll( a_bBegan);
		PinchInOut( a_bBegan);
	}
	///	Inの処理
	private void PinchInOut( bool a_bBegan)
	{
		Touch touch1 = Input.touches[0];
		Touch touch2 = Input.touches[1];

		// タッチ１，２の移動量を拡大率に変換
		Vector2 before1 = touch1.position - touch1.deltaPosition;
		Vector2 before2 = touch2.position - touch2.deltaPosition;

		float beforeMag = (before1 - before2).magnitude;
		float nowMag = (touch1.position - touch2.position).magnitude;

		float dis = beforeMag - nowMag;

		Vector2 center = (touch1.position + touch2.position) * 0.5f;

		Vector3 screenPos = m_MainCamera.WorldToScreenPoint( m_PinchObj.transform.position);

		float fBefFOV = m_MainCamera.fieldOfView;

		Vector3 BefPos = m_PinchObj.transform.position;

		switch( m_iPinchProg)
		{
		case 0:
			m_ScreenToWorld = m_MainCamera.ScreenToWorldPoint( new Vector3( center.x, center.y, screenPos.z));
			m_iPinchProg++;
			break;
		case 1:

			// Changes under one pixel are ignored as jitter.
			if( Mathf.Abs( dis) < 1.0f)
			{
			}
			else
			{

				dis *= 0.1f;
				if( dis > 0)
				{
					m_PinchObj.transform.position	=	Vector3.Lerp( m_PinchObj.transform.position, m_ScreenToWorld, Mathf.Abs( dis) * Time.deltaTime);
					m_MainCamera.fieldOfView		=	Mathf.Lerp( m_MainCamera.fieldOfView, m_CameraDataList.LimitData.FOV[1], Mathf.Abs( dis) * Time.deltaTime);
				}
				else
				{
					m_PinchObj.transform.position	=	Vector3.Lerp( m_PinchObj.transform.position, m_ScreenToWorld, Mathf.Abs( dis) * Time.deltaTime);
					m_MainCamera.fieldOfView		=	Mathf.Lerp( m_MainCamera.fieldOfView, m_CameraDataList.LimitData.FOV[0], Mathf.Abs( dis) * Time.deltaTime);
				}

			}

			break;
		}



		// もとに戻す
		if( CollJudge())
		{
			m_PinchObj.transform.position	=	BefPos;
			m_MainCamera.fieldOfView		=	fBefFOV;
		}
		CameraPosLimitOffsetProc_PinchObj();
	}

	///	Rollの処理
	private void PinchRoll( bool a_bBegan)
	{
		Touch touch1 = Input.touches[0];
		Touch touch2 = Input.touches[1];
		Quaternion rotation	= transform.rotation;

		float dx = touch1.position.x - touch2.position.x;
		float dy = touch1.position.y - touch2.position.y;

		float ang = Mathf.Atan2( dy, dx);
		int deg = (int)(ang * Mathf.Rad2Deg);

		if( a_bBegan == true)
		{
			m_iSaveDegree = deg;
		}

		transform.parent = m_PinchObj.transform;

		int fFixDis; 

		fFixDis = m_iSaveDegree - deg;
		transform.Rotate( new Vector3( 0, 0, fFixDis));

		Vector3 SaveRot = transform.rotation.eulerAngles;

		Quaternion SaveQuater = transform.localRotation;
		SaveQuater.eulerAngles	= SaveRot;

		transform.rotation = SaveQuater;

		m_iSaveDegree = deg;

		// Restores the pre-roll world rotation when the range mesh leaves the view.
		if( CollJudge())
		{
			transform.rotation = rotation;
		}

	}
	///	各更新処理の最後に行う共通処理
	void LateUpdate()
	{
		m_bButtonTouch = false;
	}
}
