using UnityEngine;

/// <summary>
/// カメラコントロールクラス.
/// </summary>
public class CCameraController : MonoBehaviour {

	/// <summary>
	/// 揺れ量の種類.
	/// </summary>
	public enum eShake_Type {
		eST_NORMAL = 0,			/// <summary> 上下左右 </summary>
		eST_PITCHING,			/// <summary> X軸回転のみ </summary>
		eST_ROLLING,			/// <summary> Z軸回転のみ </summary>
		eST_MAX
	};

	// Private...
	private CMotion m_Motion;
	/// <summary>
	/// These stay null if the component is missing or disabled at Awake, and SetComponentEnable
	/// then never touches it.
	/// </summary>
	private CMayaCamera m_MayaCamera;
	private CLatchRotation m_LatchRotation;
	/// <summary>
	/// Holds near, far and field of view in x, y and z.
	/// </summary>
	private Vector3 m_DefaultCamParam;

	private Camera m_TargetCamera;												// 操作対象カメラクラスのインスタンス.

	private CTransformCompletion m_TransformCompletion = new CTransformCompletion();
	private bool m_bShake = false;												// A shake runs in position slot 0 (a move clears it).
	private Vector3 m_ShakeBasePos;												// Where the running shake started.

	//-------------------------------------
	// Public...

	/// <summary>
	/// コンポーネントの初期化.
	/// @return void型.
	/// </summary>
	void Awake()
	{
		m_Motion = new CMotion();

		m_MayaCamera = gameObject.GetComponent<CMayaCamera>();
		if ( m_MayaCamera )
		{
			if ( !m_MayaCamera.enabled ) // 無効状態だったら取得不能としてNullに.
			{
				m_MayaCamera = null;
			}
		}
		m_LatchRotation = gameObject.GetComponent<CLatchRotation>();
		if ( m_LatchRotation )
		{
			if ( !m_LatchRotation.enabled ) // 無効状態だったら取得不能としてNullに.
			{
				m_LatchRotation = null;
			}
		}

		m_DefaultCamParam = new Vector3();
		// Only the first child with a Camera is used. With none, the setters do nothing and the
		// zero defaults never reach a camera.
		foreach ( Transform iChildTransform in transform )
		{
			Camera iCamera = iChildTransform.gameObject.GetComponent<Camera>();
			if ( iCamera != null )
			{
				m_DefaultCamParam.Set( iCamera.nearClipPlane, iCamera.farClipPlane, iCamera.fieldOfView );
				m_TargetCamera = iCamera;
				break;
			}
		}
		// This also turns the mouse-control components off until Play.
		ResetCamera();
	}

	/// <summary>
	/// カメラの制御.
	/// @return void型.
	/// </summary>
	void Update()
	{
		if ( m_Motion != null )
		{
			m_Motion.Update();
		}

		m_TransformCompletion.Update();
	}

	/// <summary>
	/// カメラ制御の解放.
	/// @return void型.
	/// </summary>
	public void Release()
	{
		if ( m_Motion != null )
		{
			m_Motion.Release();
		}
	}

	/// <summary>
	/// モーション読み込み.
	/// @param[in] a_iMotionID モーションID.
	/// @return void型.
	/// </summary>
	public void LoadMotion( int a_iMotionID )
	{
		if ( m_Motion != null )
		{
			m_Motion.LoadMotion( gameObject, a_iMotionID );
		}
	}

	/// <summary>
	/// モーションの読み込みが終了したか.
	/// @return bool型.
	/// </summary>
	public bool IsLoadEnd()
	{
		bool isRet = false;
		if ( m_Motion != null )
		{
			isRet = m_Motion.IsLoadEnd();
		}

		return isRet;
	}

	/// <summary>
	/// モーションの再生.
	/// @return void型.
	/// </summary>
	public void Play()
	{
		if ( m_Motion != null )
		{
			// The mouse-control components stay on only from Play until the next ResetCamera.
			SetComponentEnable( true );

			m_Motion.PlayMotion();
		}
	}

	/// <summary>
	/// モーションのスキップ.
	/// @param[in] a_fSkipTime スキップ時間.
	/// @return void型.
	/// </summary>
	public void Skip( float a_fSkipTime )
	{
		if ( m_Motion != null )
		{
			m_Motion.SkipMotion( a_fSkipTime );
		}
	}
	
	/// <summary>
	/// モーションのスキップ(時間指定).
	/// @param[in] a_fSkipTime スキップ時間.
	/// @return void型.
	/// </summary>
	public void SkipMotion( float a_fSkipTime )
	{
		if ( m_Motion != null )
		{
			m_Motion.SkipMotionTime( a_fSkipTime );
		}
	}

	/// <summary>
	/// モーションの停止.
	/// @return void型.
	/// </summary>
	public void Stop()
	{
		if ( m_Motion != null )
		{
			m_Motion.StopMotion();
		}
	}

	/// <summary>
	/// モーションの変更.
	/// @param[in] a_iParamIndex 変更先モーションのパラメーター.
	/// @param[in] a_fTime 変更経過時間.
	/// @return void型.
	/// </summary>
	public void ChangeMotion( int a_iParamIndex, float a_fTime = -1.0f )
	{
		if ( m_Motion != null )
		{
			m_Motion.ChangeMotion( a_iParamIndex, a_fTime );
		}
	}

	/// <summary>
	/// モーションの終了検知(true:モーションの終了 false:モーション中).
	/// @return bool型.
	/// </summary>
	public bool IsEndMotion( int a_iLoopNum = 1 )
	{
		bool isRet = false;
		if ( m_Motion != null )
		{
			if ( m_Motion.isMotionEnd( a_iLoopNum ) )
			{
				isRet = true;
			}
		}
		return isRet;
	}

	/// <summary>
	/// カメラのリセット.
	/// @return void型.
	/// </summary>
	public void ResetCamera()
	{
		// Zeroing the local transform puts the camera back at its parent's origin before the clip
		// and field-of-view defaults are restored.
		transform.localPosition = Vector3.zero;
		transform.localScale = Vector3.one;
		transform.localRotation = Quaternion.identity;
		SetNear ( m_DefaultCamParam.x );
		SetFar ( m_DefaultCamParam.y );
		SetFieldOfView ( m_DefaultCamParam.z );
		SetComponentEnable( false );
	}

	/// <summary>
	/// マウスコントロールコンポーネントの有効・無効の設定.
	/// @return void型.
	/// </summary>
	void SetComponentEnable( bool a_bFlag )
	{
		if ( m_MayaCamera != null )	{ m_MayaCamera.enabled = a_bFlag; }
		if ( m_LatchRotation != null )	{ m_LatchRotation.enabled = a_bFlag; }
	}

	/// <summary>
	/// ローカル座標を取得.
	/// @return Vector3型 座標(XYZ).
	/// </summary>
	public Vector3 GetPosition()
	{
		return( this.gameObject.transform.localPosition );
	}
	
	/// <summary>
	/// ローカル回転を取得.
	/// @return Vector3型 回転(XYZ度).
	/// </summary>
	public Vector3 GetRotate()
	{
		// This is the world rotation. GetLocalRotate gives the local one.
		return( this.gameObject.transform.rotation.eulerAngles );
	}

	/// <summary>
	/// ローカル回転を取得.
	/// @return Vector3型 回転(XYZ度).
	/// </summary>
	public Vector3 GetLocalRotate()
	{
		return( this.gameObject.transform.localRotation.eulerAngles );
	}

	/// <summary>
	/// 座標移動
	/// </summary>
	/// <param name="a_Pos">移動先.</param>
	/// <param name="a_Time">移動に掛ける時間.</param>
	/// <param name="a_Type">補間タイプ.</param>
	public void MovePosition( Vector3 a_Pos, float a_Time, int a_Type )
	{
		m_bShake = false;
		// Only exactly zero applies at once. Any other time, negative included, becomes a
		// transition. Moves and Shake both use position slot 0.
		if( a_Time == 0.0f ) 
		{
			// 秒数指定が無ければ即反映して返る.
			this.gameObject.transform.localPosition = a_Pos;
			return;
		}

		// 座標遷移.
		m_TransformCompletion.SetTransitionPosInfo(
			 0
			,this.gameObject
			,a_Time 
			,delegate( CTransformCompletion.stTransitionPosInfo a_info) { return a_Pos; }
			,a_Type
			,null
			,1.0f
			,false
			,true
			);
	}

	/// <summary>
	/// 座標移動で向かってる座標設定をスキップして強制反映される.
	/// </summary>
	public void SkipMovePosition()
	{
		m_TransformCompletion.SkipTransitionPos( 0 );
	}

	/// <summary>
	/// 座標移動処理中か.
	/// </summary>
	/// <returns><c>true</c>, 座標移動完了中, <c>false</c> otherwise.</returns>
	public bool IsEndMovePosition()
	{
		// Slot 0 is shared with Shake, so this also reports on a running shake.
		return m_TransformCompletion.IsEndPos( 0 );
	}

	/// <summary>
	/// 回転移動.
	/// </summary>
	/// <param name="a_Rot">移動先.</param>
	/// <param name="a_Time">移動に掛ける時間.</param>
	/// <param name="a_Type">補間タイプ.</param>
	public void MoveRotate( Vector3 a_Rot, float a_Time, int a_Type )
	{
		// The conversion happens before the zero check, so the instant path and the delegate use
		// the same quaternion.
		Quaternion qua = Quaternion.Euler( a_Rot );
		if( a_Time == 0.0f ) 
		{
			// 秒数指定が無ければ即反映して返る.
			this.gameObject.transform.localRotation = qua;
			return;
		}
		
		// 座標遷移.
		m_TransformCompletion.SetTransitionRotInfo(
			 0
			,this.gameObject
			,a_Time 
			,delegate( CTransformCompletion.stTransitionRotInfo a_info) { return qua; }
			,a_Type
			,null
			,1.0f
			,false
			,true
			);
	}

	/// <summary>
	/// 回転移動で向かってるオイラー角度設定をスキップして強制反映される.
	/// </summary>
	public void SkipMoveRotate()
	{
		m_TransformCompletion.SkipTransitionRot( 0 );
	}
	
	/// <summary>
	/// 回転移動処理中か.
	/// </summary>
	/// <returns><c>true</c>, 回転移動完了中, <c>false</c> otherwise.</returns>
	public bool IsEndMoveRotate()
	{
		return m_TransformCompletion.IsEndRot( 0 );
	}

	/// <summary>
	/// 指定カメラにシェイクをかける.
	/// </summary>
	/// <param name="a_Type">シェイクの種類.</param>
	/// <param name="a_Time">継続秒数.</param>
	/// <param name="a_Force">揺れの強度(0.0f~1.0f).詳しくはCTransformCompletion.csを参照.</param>
	public void Shake( eShake_Type a_Type, float a_Time, float a_Force )
	{
		// A zero duration starts nothing, so a running move or shake is left alone.
		if( 0.0f == a_Time )
		{
			return;
		}

		// The position is captured when no shake is running, so a shake started during another
		// one still ends where the first started.
		if( !m_bShake || IsEndMovePosition() )
		{
			m_ShakeBasePos = this.GetPosition();
		}
		m_bShake = true;
		Vector3 tempVec = m_ShakeBasePos;
		// The interpolation type is 2 plus the shake type: eST_NORMAL gives 2 and eST_ROLLING
		// gives 4. Reordering eShake_Type changes the type sent. a_Force takes the slot where
		// moves pass 1.0f.
		m_TransformCompletion.SetTransitionPosInfo(
			 0
			,this.gameObject
			,a_Time 
			,delegate( CTransformCompletion.stTransitionPosInfo a_info) { return tempVec; }	// 現在の位置から移動しない.
			,2 + (int)a_Type
			,null
			,a_Force
			,false
			,true
			);
	}

	/// <summary>
	/// ニア値セット.
	/// </summary>
	/// <param name="a_fNear">A f near.</param>
	public void SetNear( float a_fNear )
	{
		if ( m_TargetCamera != null )
		{
			m_TargetCamera.nearClipPlane = a_fNear;
		}
	}
	/// <summary>
	/// ファー値セット.
	/// </summary>
	/// <param name="a_fFar">A f far.</param>
	public void SetFar( float a_fFar )
	{
		if ( m_TargetCamera != null )
		{
			m_TargetCamera.farClipPlane = a_fFar;
		}
	}
	/// <summary>
	/// FieldOfView値セット.
	/// </summary>
	/// <param name="a_fFieldOfView">A f field of view.</param>
	public void SetFieldOfView( float a_fFieldOfView )
	{
		if ( m_TargetCamera != null )
		{
			m_TargetCamera.fieldOfView = a_fFieldOfView;
		}
	}
}
