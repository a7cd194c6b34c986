/*
 * Moves two eye objects by scheduling position transitions in the base completion class. Each
 * eTransitionID is one slot, and each slot's vector callback gives the target in local units
 * scaled by m_fMayaCoeff. Setup must run first: it fills the slot table from the passed objects
 * and records the rest positions of the two move slots. Move sets absolute targets, AddMove
 * offsets from the position found on first evaluation, Reset returns to the rest positions, and
 * Follow aims at a world object, optionally rescheduling itself through a loop callback. Per-eye
 * clamps in m_EyeControlValue apply only on the follow path.
 */
using UnityEngine;
using System.Collections.Generic;

public class CEyeController : CTransformCompletion {

	public enum eOBJECT_TYPE {
		eOT_LEFT_LOCATOR = 0, 
		eOT_RIGHT_LOCATOR,
		eOT_LEFT_EYE,
		eOT_RIGHT_EYE,
		eOT_MAX,
	}

	public enum eEYE_TYPE {
		eRIGHT	= 0,
		eLEFT,
		eMAX,
	}
	public class EyeControlValue {
		public bool m_Apply = false;
		public float m_Right = 0.0f;
		public float m_Left = 0.0f;
		public float m_Up = 0.0f;
		public float m_Down = 0.0f;

	};
/// <summary>
/// Indexed by eEYE_TYPE, so slot 0 is the right eye and slot 1 the left. The constructor fills both
/// slots before SetEyeControlValue or ApplyEyeControl read them.
/// </summary>
private	EyeControlValue[]	m_EyeControlValue = new EyeControlValue[2];


	/// <summary>
	/// The two move slots hold the objects that get moved. The two follow slots hold objects whose
	/// parents are used to measure angles toward a followed object.
	/// </summary>
	private enum eTransitionID {
		eTI_MOVE_LEFT = 0,
		eTI_MOVE_RIGHT,	
		eTI_FOLLOW_LEFT,
		eTI_FOLLOW_RIGHT,
		eTI_MAX,
	}

	private struct stTargetInfo {
		public GameObject	m_targetObj;
		public Vector3		m_initVec;
	}

	/// <summary>
	/// Four entries, one per eTransitionID, filled by Setup in the order of the passed array.
	/// </summary>
	private stTargetInfo[]	m_targetInfoArray;

	/// <summary>
	/// Scales caller values into local position units; for example, a horizontal value of 30
	/// becomes 0.3.
	/// </summary>
	private const float		m_fMayaCoeff = 0.01f;

	// 目の動きを制御するパラメーター
	// UIのSliderの値をそのまま突っ込む想定


	public CEyeController() {
		for(int i=0; i<2; i++) {
			m_EyeControlValue[i] = new EyeControlValue();
		}
	}





	// セットアップ
	public void Setup( GameObject[] a_Obj ) {
		// The table is rebuilt on every call, so a rejected call (null, or more than four objects)
		// leaves every slot empty. A shorter array leaves the trailing slots null.
		m_targetInfoArray = new stTargetInfo[ (int)eTransitionID.eTI_MAX ];

		if ( a_Obj == null || a_Obj.Length > m_targetInfoArray.Length )
			return;

		for(int i=0; i<a_Obj.Length; i++) {
			m_targetInfoArray[i].m_targetObj = a_Obj[i];
		}

		// Only the two move slots get a CUVAnimation and a stored rest position.
		for( int i=(int)eTransitionID.eTI_MOVE_LEFT; i<(int)eTransitionID.eTI_FOLLOW_LEFT; ++i ) {
			if ( m_targetInfoArray[i].m_targetObj != null ) {
				if ( m_targetInfoArray[i].m_targetObj.GetComponent<CUVAnimation>() == null ) {
					m_targetInfoArray[i].m_targetObj.AddComponent<CUVAnimation>();
				}

				//各々の初期値を保存しておく。
				m_targetInfoArray[i].m_initVec = m_targetInfoArray[i].m_targetObj.transform.localPosition;
			}
		}
	}

	//　左目　無限移動 左方向の数値が大きいと左を見て 右方向の数値が大きいと右を見る
	public void MoveLeft( float a_fHoriVal, float a_fVertVal, float a_fTime = 0.0f, int a_iType = 0, LoopFunc a_func = null ) {
		int target_idx = (int)eTransitionID.eTI_MOVE_LEFT;

		// meshにとにかくセットしまくる

		Vector3 end_vec = new Vector3( a_fHoriVal, a_fVertVal, 0.0f ) * m_fMayaCoeff;

		// The target is fixed at call time, so every evaluation returns the same scaled vector;
		// for example, (10, -5) becomes (0.1, -0.05, 0).
		SetTransitionPosInfo(
				target_idx,
				m_targetInfoArray[target_idx].m_targetObj,
				a_fTime,
				(stTransitionPosInfo a_info ) => {
					return end_vec;
				},
				a_iType,
				a_func,
				1.0f,
				true,
				true
				);

	}

	public void MoveRight( float a_fHoriVal, float a_fVertVal, float a_fTime = 0.0f, int a_iType = 0, LoopFunc a_func = null ) {
		int target_idx = (int)eTransitionID.eTI_MOVE_RIGHT;

		Vector3 end_vec = new Vector3( a_fHoriVal, a_fVertVal, 0.0f ) * m_fMayaCoeff;

		SetTransitionPosInfo(
				target_idx,
				m_targetInfoArray[target_idx].m_targetObj,
				a_fTime,
				(stTransitionPosInfo a_info ) => {
					return end_vec;
				},
				a_iType,
				a_func,
				1.0f,
				true,
				true
				);

	}

	public void Move( Vector3 a_LeftVal, Vector3 a_RightVal, int a_iType ) {
		// The z component of each vector is passed as the transition time, not used as a position.
		MoveLeft( a_LeftVal.x, a_LeftVal.y, a_LeftVal.z, a_iType, null );
		MoveRight( a_RightVal.x, a_RightVal.y, a_RightVal.z, a_iType, null );
	}



	/// <summary>
	/// AddMove系を使う際の注意 gameobject.transformの値を見る為、 gameobject = Rimのinverse-kinematic-rootを設定してください
	/// </summary>
	public void AddMoveLeft( float a_fHoriVal, float a_fVertVal, float a_fTime = 0.0f, int a_iType = 0, LoopFunc a_func = null ) {
		int target_idx = (int)eTransitionID.eTI_MOVE_LEFT;

		Vector3 add_vec = new Vector3( a_fHoriVal, a_fVertVal, 0.0f ) * m_fMayaCoeff;
		// Passes false for overwrite, whereas Move and Reset pass true.
		SetTransitionPosInfo(
				target_idx,
				m_targetInfoArray[target_idx].m_targetObj,
				a_fTime,
				(stTransitionPosInfo a_info ) => {
					{
						// newTransitionPosInfo makes the base create stTransitionPosInfoCustom
						// objects, so this cast yields the per-transition cache.
						stTransitionPosInfoCustom real_info = a_info as stTransitionPosInfoCustom;

						// 動かす直前の座標にアレをする。
						if ( !real_info.m_ExistTempVector ) {
							//強制的にin-outモーションにしているので,起動時に計算させる。
							real_info.m_TempVector = m_targetInfoArray[target_idx].m_targetObj.transform.localPosition + add_vec;

							// The target is the current local position plus the offset, taken on
							// first evaluation and cached so later frames don't add the offset
							// again. SetTransitionPosInfo clears this flag for each new request.
							real_info.m_ExistTempVector = true;
						}

						return real_info.m_TempVector;
					}
				},
				a_iType,
				a_func,
				1.0f,
				true,
				false
				);

	}

	public void AddMoveRight( float a_fHoriVal, float a_fVertVal, float a_fTime = 0.0f, int a_iType = 0, LoopFunc a_func = null ) {
		int target_idx = (int)eTransitionID.eTI_MOVE_RIGHT;

		Vector3 add_vec = new Vector3( a_fHoriVal, a_fVertVal, 0.0f ) * m_fMayaCoeff;
		// Uses the same lazy offset target as AddMoveLeft, read from the right move slot.
		SetTransitionPosInfo(
				target_idx,
				m_targetInfoArray[target_idx].m_targetObj,
				a_fTime,
				(stTransitionPosInfo a_info ) => {
					{
						stTransitionPosInfoCustom real_info = a_info as stTransitionPosInfoCustom;

						// 動かす直前の座標にアレをする。
						if ( !real_info.m_ExistTempVector ) {
							//強制的にin-outモーションにしているので,起動時に計算させる。
							real_info.m_TempVector = m_targetInfoArray[target_idx].m_targetObj.transform.localPosition + add_vec;

							real_info.m_ExistTempVector = true;
						}

						return real_info.m_TempVector;
					}
				},
				a_iType,
				a_func,
				1.0f,
				true,
				false
				);

	}

	public void AddMove( Vector3 a_LeftVal, Vector3 a_RightVal, int a_iType ) {
		AddMoveLeft( a_LeftVal.x, a_LeftVal.y, a_LeftVal.z, a_iType, null );
		AddMoveRight( a_RightVal.x, a_RightVal.y, a_RightVal.z, a_iType, null );
	}

	/// <summary>
	/// Completion is reported per move slot; IsEnd needs both eyes finished.
	/// </summary>
	public bool IsLeftEnd() { return IsEnd( (int)eTransitionID.eTI_MOVE_LEFT ); }
	public bool IsRightEnd() { return IsEnd( (int)eTransitionID.eTI_MOVE_RIGHT ); }
	public bool IsEnd() { return IsLeftEnd() && IsRightEnd(); }

	public void ResetLeft( float a_fTime = 0.0f, int a_iType = 0 ) {
		int target_idx = (int)eTransitionID.eTI_MOVE_LEFT;

		// Passes false for the force flag, whereas the move and follow calls pass true.
		SetTransitionPosInfo(
				target_idx,
				m_targetInfoArray[target_idx].m_targetObj,
				a_fTime,
				(stTransitionPosInfo a_info ) => {
					// The rest position is already in local units, so it is used as stored.
					return m_targetInfoArray[target_idx].m_initVec;
				},
				a_iType,
				null,
				1.0f,
				false,
				true
				);

		// 説明ファイルにあるように、ループ函数は優先度が高い為、ResetすらもFollowの座標制御に上書きされる。
		SetTransitionPosInfo(
				(int)eTransitionID.eTI_FOLLOW_LEFT,
				m_targetInfoArray[target_idx].m_targetObj,
				a_fTime,
				(stTransitionPosInfo a_info ) => {
					// The follow slot is scheduled with the same rest target and no loop callback.
					return m_targetInfoArray[target_idx].m_initVec;
				},
				a_iType,
				null,
				1.0f,
				false,
				true
				);

	}

	public void ResetRight( float a_fTime = 0.0f, int a_iType = 0 ) {
		int target_idx = (int)eTransitionID.eTI_MOVE_RIGHT;

		SetTransitionPosInfo(
				target_idx,
				m_targetInfoArray[target_idx].m_targetObj,
				a_fTime,
				(stTransitionPosInfo a_info ) => {
					return m_targetInfoArray[target_idx].m_initVec;
				},
				a_iType,
				null,
				1.0f,
				false,
				true
				);

		// 説明ファイルにあるように、ループ函数は優先度が高い為、ResetすらもFollowの座標制御に上書きされる。
		SetTransitionPosInfo(
				(int)eTransitionID.eTI_FOLLOW_RIGHT,
				m_targetInfoArray[target_idx].m_targetObj,
				a_fTime,
				(stTransitionPosInfo a_info ) => {
					return m_targetInfoArray[target_idx].m_initVec;
				},
				a_iType,
				null,
				1.0f,
				false,
				true
				);
	}
	
	public void Reset( float a_fLeftTime = 0.0f, float a_fRightTime = 0.0f, int a_iType = 0 ) {
		// Each eye can return to rest over its own duration.
		ResetLeft( a_fLeftTime, a_iType );
		ResetRight( a_fRightTime, a_iType );
	}

	public void FollowObjectLeft( GameObject a_obj, float a_fTime = 0.0f, int a_iType = 0, bool a_bLoop = false ) {
		if ( a_obj != null ) {
			LoopFunc loop = null;
			if ( a_bLoop ) {
				// The callback calls FollowObjectLeft again with zero time and the same loop flag.
				// Each time the base invokes it, a fresh follow request is scheduled.
				loop = ()=>{
					//floatの値が変わらない限りは、全く同じ値を取得する。
					FollowObjectLeft( a_obj,0.0f,a_iType,a_bLoop );
				};
			}
			int target_idx = (int)eTransitionID.eTI_MOVE_LEFT;

			// The slot ID is the follow slot, but the object moved belongs to the left move slot.
			// The follow slot's object is used only to measure the angle.
			SetTransitionPosInfo(
					(int)eTransitionID.eTI_FOLLOW_LEFT,
					m_targetInfoArray[target_idx].m_targetObj,
					a_fTime,
					(stTransitionPosInfo a_info ) => {
						// The angle is recomputed at each evaluation, so the eye tracks the
						// followed object. Clamping happens before scaling, so the
						// m_EyeControlValue bounds are in unscaled units.
						Vector2	vec = new Vector2();
						vec = GetMoveValueFromObjectToFollowObject( (int)eTransitionID.eTI_FOLLOW_LEFT, a_obj);
						vec = ApplyEyeControl( eEYE_TYPE.eLEFT, vec);
						return new Vector3( vec.x, vec.y, 0.0f ) * m_fMayaCoeff;
					},
					a_iType,
					loop,
					1.0f,
					true,
					true
					);
		}
	}

	public void UnFollowObjectLeft() {
		SetUnloopTransitionPosInfo( (int)eTransitionID.eTI_FOLLOW_LEFT );
	}

	public void FollowObjectRight( GameObject a_obj, float a_fTime = 0.0f, int a_iType = 0, bool a_bLoop = false ) {
		if ( a_obj != null ) {
			LoopFunc loop = null;
			if ( a_bLoop ) {
				loop = ()=>{
					//floatの値が変わらない限りは、全く同じ値を取得する。
					FollowObjectRight( a_obj,0.0f,a_iType,a_bLoop );
				};
			}
			int target_idx = (int)eTransitionID.eTI_MOVE_RIGHT;

			SetTransitionPosInfo(
					(int)eTransitionID.eTI_FOLLOW_RIGHT,
					m_targetInfoArray[target_idx].m_targetObj,
					a_fTime,
					         (stTransitionPosInfo a_info ) => {
						Vector2	vec = new Vector2();
						vec = GetMoveValueFromObjectToFollowObject( (int)eTransitionID.eTI_FOLLOW_RIGHT, a_obj);
						vec = ApplyEyeControl( eEYE_TYPE.eRIGHT, vec);
						return new Vector3( vec.x, vec.y, 0.0f ) * m_fMayaCoeff;
					},
					a_iType,
					loop,
					1.0f,
					true,
					true
					);
		}
	}

	public void UnFollowObjectRight() {
		SetUnloopTransitionPosInfo( (int)eTransitionID.eTI_FOLLOW_RIGHT );
	}

	public bool IsFollowObjectLeft() {
		bool result = false;

		// Scans the base's running entries for the follow slot. Only an active transition with a
		// loop callback counts, so a one-shot follow reports false.
		List<int> target_list = GetTransitionPosInfoIndex( (int)eTransitionID.eTI_FOLLOW_LEFT );

		for( int i=0; i<target_list.Count; ++i ) {
			if ( m_execPosInfo[ target_list[i] ].m_commonInfo.m_isTrans
				 && m_execPosInfo[ target_list[i] ].m_commonInfo.m_loopFunc != null ) {
				result = true;
				break;
			}
		}

		return result;
	}

	public bool IsFollowObjectRight() {
		bool result = false;


		List<int> target_list = GetTransitionPosInfoIndex( (int)eTransitionID.eTI_FOLLOW_RIGHT );
		for( int i=0; i<target_list.Count; ++i ) {
			if ( m_execPosInfo[ target_list[i] ].m_commonInfo.m_isTrans 
				 && m_execPosInfo[ target_list[i] ].m_commonInfo.m_loopFunc != null ) {
				result = true;
				break;
			}
		}

		return result;
	}

	private Vector2 ApplyEyeControl(eEYE_TYPE a_EyeType, Vector2 a_Vec) {
		if( m_EyeControlValue[(int)a_EyeType].m_Apply == false ) { return a_Vec; };
		if ( m_EyeControlValue[(int)a_EyeType].m_Apply == true ) {
			// m_Left caps x from above and m_Right caps it from below; m_Down and m_Up do the same
			// for y. With Left 0.2 and Right -0.2, an x of 0.3 becomes 0.2 and an x of -0.5
			// becomes -0.2. If every bound is left at 0, x and y both become 0.
			if( a_Vec.x >= m_EyeControlValue[(int)a_EyeType].m_Left ) {
				a_Vec.x = m_EyeControlValue[(int)a_EyeType].m_Left;
			}else if( a_Vec.x <= m_EyeControlValue[(int)a_EyeType].m_Right ) {
				a_Vec.x = m_EyeControlValue[(int)a_EyeType].m_Right;
			}

			if( a_Vec.y >= m_EyeControlValue[(int)a_EyeType].m_Down ) {
				a_Vec.y = m_EyeControlValue[(int)a_EyeType].m_Down;
			}else if( a_Vec.y <= m_EyeControlValue[(int)a_EyeType].m_Up ) {
				a_Vec.y = m_EyeControlValue[(int)a_EyeType].m_Up;
			}
		}
		return a_Vec;
	}


	public bool IsFollowObject() {
		// True only while both eyes have a looped follow running.
		return IsFollowObjectLeft() && IsFollowObjectRight();
	}

	public void FollowObject( GameObject a_obj, float a_fTime = 0.0f, int a_iType = 0, bool a_bLoop = false ) {
		// A null object makes both calls do nothing.
		FollowObjectLeft( a_obj, a_fTime, a_iType, a_bLoop );
		FollowObjectRight( a_obj, a_fTime, a_iType, a_bLoop );
	}

	public void UnFollowObject() {
		UnFollowObjectLeft();
		UnFollowObjectRight();
	}

	// 目標対象をを見る為に、toを算出。
	private Vector2 GetMoveValueFromObjectToFollowObject( int a_index, GameObject a_obj ) {
		Vector2 vec = new Vector2();

		// Returns a zero vector when the index is past the table, or when the slot object or its
		// parent is missing.
		if ( a_index >= m_targetInfoArray.Length ) { return vec; }


		// 追従目標と目の角度を了解
		
		if ( m_targetInfoArray[ a_index ].m_targetObj != null
			 && m_targetInfoArray[ a_index ].m_targetObj.transform.parent != null ) {
		
			  // 目標対象へのVec
			Vector3 norm = ( a_obj.transform.position - m_targetInfoArray[ a_index ].m_targetObj.transform.parent.position );

			// 目の方向を見ているZ軸
			Vector3 z_axis = m_targetInfoArray[ a_index ].m_targetObj.transform.parent.forward;

			// xy平面での目標への角度
			float angle_horizontal = Vector2.Angle( new Vector2( norm.x, norm.z ), new Vector2( z_axis.x, z_axis .z ) );

			float angle_vertical = Vector2.Angle( new Vector2( norm.y, norm.z ), new Vector2( z_axis.y, z_axis .z ) );

			Vector3 up_vec = Vector3.Cross( norm, z_axis ); // 目標対象へのVec norm(-)と目の方向Vecとの直交Vec

			// Vector2.Angle gives an unsigned angle in degrees, so the sign comes from the y of
			// the cross product. For example, a 30 degree offset gives 0.099 here and 0.00099
			// after m_fMayaCoeff.
			float hori_val = angle_horizontal * 0.0033f * Mathf.Sign( up_vec.y );
			norm.z *= Mathf.Sign( norm.z ); // Zは目の方向を見るので、角度を取る際の前後を無視する。これにより、例外発生時、横見にして限界を作る。
			z_axis.z *= Mathf.Sign( z_axis.z ); // 上と同様
			up_vec = Vector3.Cross( norm, z_axis ); // 上下方向を対象
			// The vertical value uses -0.004 per degree. Its sign comes from the cross product's
			// x, taken after both z values are made non-negative; for example, 10 degrees gives a
			// magnitude of 0.04.
			float vert_val =  angle_vertical * -0.004f * Mathf.Sign( up_vec.x );

			vec.Set( hori_val, vert_val  );
		}
		return vec;
	}


	/// <summary>
	/// Adds a per-transition cache so that each AddMove request computes its target only once.
	/// </summary>
	protected class stTransitionPosInfoCustom : stTransitionPosInfo {
		 public bool	m_ExistTempVector;
		 public Vector3	m_TempVector;
	}

	public override stTransitionPosInfo SetTransitionPosInfo( int a_id,
												   GameObject a_target,
												   float a_fTotalTime,
												   CalcVectorFunc a_vecFunc,
												   int a_iType,
												   LoopFunc a_loopFunc,
												   float a_fCoeff,
												   bool a_IsForce,
												   bool a_IsOverwrite
	                                                   ) {
		// Clearing m_ExistTempVector on each request makes an AddMove target be recomputed from
		// the position at that time. A null result from the base is returned unchanged.
		stTransitionPosInfoCustom retVal = base.SetTransitionPosInfo(
			a_id,
			a_target,
			a_fTotalTime,
			a_vecFunc,
			a_iType,
			a_loopFunc,
			a_fCoeff,
			a_IsForce,
			a_IsOverwrite ) as stTransitionPosInfoCustom;

		if ( retVal != null ) {
			retVal.m_ExistTempVector = false;
		}

		return retVal;
	}

	/// <summary>
	/// The cast in SetTransitionPosInfo and in the AddMove callbacks depends on the base creating
	/// its entries through this override.
	/// </summary>
	protected override stTransitionPosInfo newTransitionPosInfo() {
		return new stTransitionPosInfoCustom();
	}

	public void SetEyeControlValue(eEYE_TYPE a_EyeType, bool a_bApply, float a_fRight = 0.0f, float a_fLeft = 0.0f, float a_fUp = 0.0f, float a_fDown = 0.0f) {
		// Values are stored as given, without checking their order; ApplyEyeControl decides which
		// field bounds which side.
		m_EyeControlValue[(int)a_EyeType].m_Apply = a_bApply;
		m_EyeControlValue[(int)a_EyeType].m_Right = a_fRight;
		m_EyeControlValue[(int)a_EyeType].m_Left = a_fLeft;
		m_EyeControlValue[(int)a_EyeType].m_Up = a_fUp;
		m_EyeControlValue[(int)a_EyeType].m_Down = a_fDown;
	}
}
