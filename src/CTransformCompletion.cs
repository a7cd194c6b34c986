/*
 * Animates the local position and local rotation of GameObjects over time, one frame per call to
 * Update. Callers register requests through SetTransitionPosInfo or SetTransitionRotInfo; each
 * request is keyed by an id, and several requests may share one id. Each frame, CalcPos and then
 * CalcRot work out a normalised time tt = elapsed / total for each request. They apply a linear,
 * eased or random-shake value, then either flag the finished request for removal or, if it is
 * forced, keep re-applying its end value. Flagged requests are removed at the end of each pass.
 * SetPause freezes elapsed time for both lists.
 */
using UnityEngine;
using System.Collections.Generic;

public  class  CTransformCompletion  {

	/// <summary>
	/// While true, GetDeltaTime returns 0 so no request advances, and the eased move type stops
	/// writing its result back into its start value.
	/// </summary>
	private bool  m_bPause  =  false;

//-----------------------------------------------------------------------------

	//与えられたとした移動情報をまとめた構造体
	public class stTransitionCommonInfo{

		//強制指定情報
		public bool  m_isForce;

		//移動情報
		public bool  m_isTrans;

		//対象オブジェクト
		public UnityEngine.GameObject  m_targetObject;

		//現在の移動経過時間
		public float  m_time;

		//移動にかかる時間
		public float  m_totalTime;

		//移動の種類
		public int  m_moveType;

		//揺れの範囲
		public float  m_coeff;

		//移動ID
		public int  m_id;

		//削除情報
		public bool  m_isDelete;

		//移動終了時に呼び出されるメソッド
		public LoopFunc  m_loopFunc;
	};

	//移動の種類
	public enum eMOVE_TYPE
	{
		/// <summary>
		/// Straight interpolation from the start value to the end value, with the delegate called
		/// again each frame.
		/// </summary>
		eMT_LERP,
		/// <summary>
		/// Interpolates with tt raised to m_fLerpCoeff and stores each result as the new start, so
		/// every frame covers a growing share of the remaining gap.
		/// </summary>
		eMT_SLERP,
		/// <summary>
		/// Random jitter of radius m_coeff around the start value on x and y, with z held at its
		/// start value.
		/// </summary>
		eMT_SHAKE,
		/// <summary>
		/// Jitter on y only; x and z stay at their start values.
		/// </summary>
		eMT_PITCHING,
		/// <summary>
		/// Jitter on x only; y and z stay at their start values.
		/// </summary>
		eMT_ROLLING,
		/// <summary>
		/// End marker; CalcVec and CalcQua have no case for it, so it yields the
		/// default-constructed value.
		/// </summary>
		eMT_MAX
	};

	//与えられたとした座標の移動情報をまとめた構造体
	public class stTransitionPosInfo{

		/// <summary>
		/// Taken from localPosition at registration. For the eased type it is overwritten every
		/// unpaused frame.
		/// </summary>
		public UnityEngine.Vector3  m_startVec;

		/// <summary>
		/// Filled from m_calcEnd when a forced transition completes, then written to the target
		/// every frame while the entry stays held.
		/// </summary>
		public UnityEngine.Vector3  m_forceVec;

		/// <summary>
		/// Holds the timing, id and state flags shared with the rotation form.
		/// </summary>
		public stTransitionCommonInfo  m_commonInfo;

		/// <summary>
		/// Called with this entry each frame and again on completion, so the destination may move
		/// while the transition runs.
		/// </summary>
		public CalcVectorFunc  m_calcEnd;
	};

	//与えられたとした回転の移動情報をまとめた構造体
	public class stTransitionRotInfo{

		/// <summary>
		/// Taken from localRotation at registration. For the eased type it is overwritten every
		/// unpaused frame.
		/// </summary>
		public UnityEngine.Quaternion  m_startQua;

		/// <summary>
		/// Filled by CalcRotationForce on completion of a forced transition, then re-applied every
		/// frame through SetRotationForce.
		/// </summary>
		public UnityEngine.Quaternion  m_forceQua;

		/// <summary>
		/// Holds the timing, id and state flags shared with the position form.
		/// </summary>
		public stTransitionCommonInfo  m_commonInfo;

		/// <summary>
		/// Called with this entry each frame and again on completion, so the destination may move
		/// while the transition runs.
		/// </summary>
		public CalcQuaternionFunc  m_calcEnd;
	};

	/// <summary>
	/// Receives the entry being updated and returns its current destination position.
	/// </summary>
	public delegate  Vector3  CalcVectorFunc( stTransitionPosInfo  a_info );

	/// <summary>
	/// Receives the entry being updated and returns its current destination rotation.
	/// </summary>
	public delegate  Quaternion  CalcQuaternionFunc( stTransitionRotInfo  a_info );

	//繰り返し時に処理されるメソッド
	public delegate  void  LoopFunc();

//-----------------------------------------------------------------------------

	protected  List<stTransitionPosInfo>  m_execPosInfo  =  new List<stTransitionPosInfo>();
	/// <summary>
	/// Entries stay in registration order, so lower indices are older; the supersede scans in
	/// CalcPos and CalcRot depend on this.
	/// </summary>
	protected  List<stTransitionRotInfo>  m_execRotInfo  =  new List<stTransitionRotInfo>();

	/// <summary>
	/// The eased move type uses this as the power of tt, e.g. tt 0.5 gives a weight of 0.0625.
	/// </summary>
	protected  const  float  m_fLerpCoeff  =  4f;


	public CTransformCompletion(){}

	//---------------------------------------------------------------------

	public void  Update(){

		// Position runs before rotation. Progress comes from Time.deltaTime, so this must be
		// called once per frame.
		CalcPos();
		CalcRot();

		return;
	}

	//---------------------------------------------------------------------

	//位置の計算
	protected void  CalcPos(){

		if( m_execPosInfo==null ){
			return;
		}

		// Taken as a snapshot, so entries added by a loopFunc during this pass are not advanced
		// until the next call.
		int  numRequest  =  m_execPosInfo.Count;

		for( int  i=0; i<numRequest; i++ ){

			// The entry is skipped but not removed, and its time does not advance.
			if( m_execPosInfo[i].m_commonInfo.m_targetObject == null ){
				continue;
			}

			//強制の場合
			if( m_execPosInfo[i].m_commonInfo.m_isTrans == false ){
				if( m_execPosInfo[i].m_commonInfo.m_isForce == true ){
					m_execPosInfo[i].m_commonInfo.m_targetObject.transform.localPosition = m_execPosInfo[i].m_forceVec;
				}
				continue;
			}

			//実行させる
			float  tt = 0.0f;
			// A zero duration gives tt 1, so the entry reaches its end on its first frame and
			// never divides by zero.
			if( m_execPosInfo[i].m_commonInfo.m_totalTime == 0.0f ){
				tt = 1.0f;
			} else {
				// tt can pass 1 by one frame's delta, e.g. total 1.0, time 1.013 gives 1.013;
				// Vector3.Lerp clamps t.
				tt = (float)m_execPosInfo[i].m_commonInfo.m_time / (float)m_execPosInfo[i].m_commonInfo.m_totalTime;
			}

			//計算
			m_execPosInfo[i].m_commonInfo.m_targetObject.transform.localPosition = CalcVec( i, tt );

			// Time is advanced after the value is applied, so the first frame shows tt 0 and the
			// end value is written on the frame where tt reaches 1.
			m_execPosInfo[i].m_commonInfo.m_time += GetDeltaTime();

			//時間を満たした場合
			if( tt >= 1.0f ){

				// This makes IsEndPos report the id as finished from now on.
				m_execPosInfo[i].m_commonInfo.m_isTrans = false;

				if( m_execPosInfo[i].m_commonInfo.m_isForce == false ){

					// The entry is removed by the sweep after this loop, in this same call.
					m_execPosInfo[i].m_commonInfo.m_isDelete = true;
				//強制の場合
				} else {
					// The end value is frozen now, and later frames re-apply it through the branch
					// above.
					m_execPosInfo[i].m_forceVec = m_execPosInfo[i].m_calcEnd( m_execPosInfo[i] );

					//強制かつ自身より古い移動情報が登録されていた場合
					for( int  j=0; j<i; j++ ){
						if( ( m_execPosInfo[i].m_commonInfo.m_id == m_execPosInfo[j].m_commonInfo.m_id ) &&
							( m_execPosInfo[j].m_commonInfo.m_isTrans == false ) &&
							( m_execPosInfo[j].m_commonInfo.m_isForce == true ) ){
							m_execPosInfo[j].m_commonInfo.m_isDelete = true;
						}
					}
				}

				// Called after the flags are updated, so a callback that registers a new request
				// for this id sees this one as finished.
				if( m_execPosInfo[i].m_commonInfo.m_loopFunc != null ){
					m_execPosInfo[i].m_commonInfo.m_loopFunc();
				}
			}
		}

		// Going back one index after RemoveAt keeps the next element from being skipped.
		for( int  i=0; i<m_execPosInfo.Count; i++ ){
			if( m_execPosInfo[i].m_commonInfo.m_isDelete == true ){
				m_execPosInfo.RemoveAt(i);
				i--;
			}
		}

		return;
	}

	//計算
	protected UnityEngine.Vector3 CalcVec( int a_iIndex, float  a_tt ){

		UnityEngine.Vector3 vec = new Vector3();

		// Any value without a case leaves vec as the zero vector, and that becomes the position.
		switch( m_execPosInfo[a_iIndex].m_commonInfo.m_moveType ){

//Lerp
		case (int)eMOVE_TYPE.eMT_LERP:

			vec =  Vector3.Lerp( m_execPosInfo[a_iIndex].m_startVec,
								 m_execPosInfo[a_iIndex].m_calcEnd( m_execPosInfo[a_iIndex] ),
								 a_tt );
			break;

//SLerp
		case (int)eMOVE_TYPE.eMT_SLERP:
			// Example: start 0, end 10, tt 0.5 gives 0.625, which becomes the next start; at tt 1
			// the result is exactly 10.
			vec =  Vector3.Lerp( m_execPosInfo[a_iIndex].m_startVec,
								 m_execPosInfo[a_iIndex].m_calcEnd( m_execPosInfo[a_iIndex] ),
								 Mathf.Pow( a_tt, m_fLerpCoeff ) );

			// While paused, tt stays the same; writing the result back would still pull the start
			// toward the end each frame.
			if( !m_bPause ){
				m_execPosInfo[a_iIndex].m_startVec = vec;
			}
			break;

//全軸震動
		case (int)eMOVE_TYPE.eMT_SHAKE:

			// The jitter is around the start value, not along the path; the end value is used only
			// once tt reaches 1.
			vec =  GetShakeVector3( m_execPosInfo[a_iIndex].m_startVec,
									m_execPosInfo[a_iIndex].m_calcEnd( m_execPosInfo[a_iIndex] ),
									a_tt,
									m_execPosInfo[a_iIndex].m_commonInfo.m_coeff );

			vec.z =  m_execPosInfo[a_iIndex].m_startVec.z;
			break;

//ピッチング
		case (int)eMOVE_TYPE.eMT_PITCHING:

			vec =  GetShakeVector3( m_execPosInfo[a_iIndex].m_startVec,
									m_execPosInfo[a_iIndex].m_calcEnd( m_execPosInfo[a_iIndex] ),
									 a_tt,
									m_execPosInfo[a_iIndex].m_commonInfo.m_coeff );

			vec.x =  m_execPosInfo[a_iIndex].m_startVec.x;
			vec.z =  m_execPosInfo[a_iIndex].m_startVec.z;
			break;

//ローリング
		case (int)eMOVE_TYPE.eMT_ROLLING:

			vec =  GetShakeVector3( m_execPosInfo[a_iIndex].m_startVec,
									m_execPosInfo[a_iIndex].m_calcEnd( m_execPosInfo[a_iIndex] ),
									 a_tt,
									m_execPosInfo[a_iIndex].m_commonInfo.m_coeff );

			vec.y =  m_execPosInfo[a_iIndex].m_startVec.y;
			vec.z =  m_execPosInfo[a_iIndex].m_startVec.z;
			break;
		}

		return vec;
	}

	//揺れた場合の値を返す
	protected UnityEngine.Vector3 GetShakeVector3( Vector3  a_start, Vector3  a_end, float  a_tt, float  a_coeff ){

		// Example: with coeff 0.5 the result lies within a sphere of radius 0.5 around the start.
		// A shake keeps jittering while paused, because tt stays below 1.
		Vector3  vec = new Vector3();

		// Returning the exact end value makes every shake settle on its destination.
		if( a_tt >= 1.0f ){
			vec = a_end;
		} else {
			vec =  a_start +  (UnityEngine.Random.insideUnitSphere * a_coeff);
		}
		return vec;
	}

	//---------------------------------------------------------------------

	//回転の計算
	protected virtual void  CalcRot(){

		if( m_execRotInfo==null ){
			return;
		}

		// Mirrors CalcPos step for step, but reads and writes through the virtual hooks below so
		// subclasses can redirect them.
		int  numRequest  =  m_execRotInfo.Count;

		for( int  i=0; i<numRequest; i++ ){

			if( m_execRotInfo[i].m_commonInfo.m_targetObject == null ){
				continue;
			}

			//強制の場合
			if( m_execRotInfo[i].m_commonInfo.m_isTrans == false ){
				if( m_execRotInfo[i].m_commonInfo.m_isForce == true ){
					// Held rotations are re-applied every frame, as in CalcPos.
					SetRotationForce( i );
				}
				continue;
			}

			//実行させる
			float  tt = 0.0f;
			if( m_execRotInfo[i].m_commonInfo.m_totalTime == 0.0f ){
				tt = 1.0f;
			} else {
				tt = (float)m_execRotInfo[i].m_commonInfo.m_time / (float)m_execRotInfo[i].m_commonInfo.m_totalTime;
			}

			//計算
			SetRotation( i, CalcQua( i, tt ) );

			m_execRotInfo[i].m_commonInfo.m_time += GetDeltaTime();

			//時間を満たした場合
			if( tt >= 1.0f ){

				m_execRotInfo[i].m_commonInfo.m_isTrans = false;

				if( m_execRotInfo[i].m_commonInfo.m_isForce == false ){

					m_execRotInfo[i].m_commonInfo.m_isDelete = true;
				//強制の場合
				} else {

					// The held rotation is fixed at completion through an overridable hook.
					m_execRotInfo[i].m_forceQua = CalcRotationForce( i );

					//強制かつ自身より古い移動情報が登録されていた場合
					for( int  j=0; j<i; j++ ){
						if( ( m_execRotInfo[i].m_commonInfo.m_id == m_execRotInfo[j].m_commonInfo.m_id ) &&
							( m_execRotInfo[j].m_commonInfo.m_isTrans == false ) &&
							( m_execRotInfo[j].m_commonInfo.m_isForce == true ) ){
							m_execRotInfo[j].m_commonInfo.m_isDelete = true;
						}
					}
				}

				if( m_execRotInfo[i].m_commonInfo.m_loopFunc != null ){
					m_execRotInfo[i].m_commonInfo.m_loopFunc();
				}
			}
		}

		for( int  i=0; i<m_execRotInfo.Count; i++ ){
			if( m_execRotInfo[i].m_commonInfo.m_isDelete == true ){
				m_execRotInfo.RemoveAt(i);
				i--;
			}
		}

		return;
	}

	/// <summary>
	/// The default returns the end delegate's value at the moment of completion.
	/// </summary>
	protected virtual UnityEngine.Quaternion CalcRotationForce( int a_index ){
		return m_execRotInfo[a_index].m_calcEnd( m_execRotInfo[a_index] );
	}

	/// <summary>
	/// Routed through SetRotation, so overriding SetRotation alone changes how every rotation is
	/// written.
	/// </summary>
	protected virtual void SetRotationForce( int a_index ){
		SetRotation( a_index, m_execRotInfo[a_index].m_forceQua );
	}

	/// <summary>
	/// The only place in this class that writes localRotation.
	/// </summary>
	protected virtual void SetRotation( int a_index, Quaternion a_qua ){
		m_execRotInfo[a_index].m_commonInfo.m_targetObject.transform.localRotation = a_qua;
	}

	//計算
	protected UnityEngine.Quaternion CalcQua( int a_iIndex, float  a_tt ){

		// Default-constructed, all components are zero; a move type without a case returns it
		// unchanged.
		UnityEngine.Quaternion qua = new Quaternion();

		switch( m_execRotInfo[a_iIndex].m_commonInfo.m_moveType ){

//Lerp
		case (int)eMOVE_TYPE.eMT_LERP:

			qua =  Quaternion.Lerp( m_execRotInfo[a_iIndex].m_startQua,
								 m_execRotInfo[a_iIndex].m_calcEnd( m_execRotInfo[a_iIndex] ),
								 a_tt );
			break;

//SLerp
		case (int)eMOVE_TYPE.eMT_SLERP:
			// Same write-back easing as the position form, applied to quaternions.
			qua =  Quaternion.Lerp( m_execRotInfo[a_iIndex].m_startQua,
								 m_execRotInfo[a_iIndex].m_calcEnd( m_execRotInfo[a_iIndex] ),
								 Mathf.Pow( a_tt, m_fLerpCoeff ) );

			if( !m_bPause ){
				 m_execRotInfo[a_iIndex].m_startQua = qua;
			}
			break;

//全軸震動
		case (int)eMOVE_TYPE.eMT_SHAKE:

			// The jitter is added to Euler angles in degrees, so coeff is a maximum per-axis
			// offset in degrees.
			qua.eulerAngles =  GetShakeVector3( m_execRotInfo[a_iIndex].m_startQua.eulerAngles,
									m_execRotInfo[a_iIndex].m_calcEnd( m_execRotInfo[a_iIndex] ).eulerAngles,
									a_tt,
									m_execRotInfo[a_iIndex].m_commonInfo.m_coeff );

			// The read-back Euler angles are normalised by Unity before the fixed axis is
			// restored.
			Vector3  euler = qua.eulerAngles;
			euler.z = m_execRotInfo[a_iIndex].m_startQua.eulerAngles.z;
			qua.eulerAngles = euler;
			break;

//ピッチング
		case (int)eMOVE_TYPE.eMT_PITCHING:

			qua.eulerAngles =  GetShakeVector3( m_execRotInfo[a_iIndex].m_startQua.eulerAngles,
									m_execRotInfo[a_iIndex].m_calcEnd( m_execRotInfo[a_iIndex] ).eulerAngles,
									 a_tt,
									m_execRotInfo[a_iIndex].m_commonInfo.m_coeff );

			euler = qua.eulerAngles;
			euler.x  =  m_execRotInfo[a_iIndex].m_startQua.eulerAngles.x;
			euler.z  =  m_execRotInfo[a_iIndex].m_startQua.eulerAngles.z;
			qua.eulerAngles = euler;
			break;

//ローリング
		case (int)eMOVE_TYPE.eMT_ROLLING:

			qua.eulerAngles =  GetShakeVector3( m_execRotInfo[a_iIndex].m_startQua.eulerAngles,
										m_execRotInfo[a_iIndex].m_calcEnd( m_execRotInfo[a_iIndex] ).eulerAngles,
										 a_tt,
										m_execRotInfo[a_iIndex].m_commonInfo.m_coeff );

			euler = qua.eulerAngles;
			euler.y = m_execRotInfo[a_iIndex].m_startQua.eulerAngles.y;
			euler.z = m_execRotInfo[a_iIndex].m_startQua.eulerAngles.z;
			qua.eulerAngles = euler;
			break;
		}

		return qua;
	}

	//---------------------------------------------------------------------

	//現在位置から目的値へ遷移するかどうか(位置)
	public bool  IsEndPos( int  a_id ){

		// An id with no entries, or with only held or finished entries, counts as ended.
		int  num = m_execPosInfo.Count;

		for( int i=0; i<num; i++ ){

			//IDが指定された値と同じかつ、遷移中であるならば
			if( ( m_execPosInfo[i].m_commonInfo.m_id == a_id ) &&
				( m_execPosInfo[i].m_commonInfo.m_isTrans == true ) ){

				return false;
			}
		}

		return true;
	}

	//現在位置から目的値へ遷移するかどうか(角度)
	public bool  IsEndRot( int  a_id ){

		int  num = m_execRotInfo.Count;

		for( int i=0; i<num; i++ ){

			//IDが指定された値と同じかつ、遷移中であるならば
			if( ( m_execRotInfo[i].m_commonInfo.m_id == a_id ) &&
				( m_execRotInfo[i].m_commonInfo.m_isTrans == true ) ){

				return false;
			}
		}

		return true;
	}

	//現在位置から目的値へ遷移するかどうか
	public bool  IsEnd( int  a_id ){

		//位置
		if( !IsEndPos( a_id ) ){
			return false;
		}

		//回転
		if( !IsEndRot( a_id ) ){
			return false;
		}

		// Reached only when neither list has an entry with this id that is still transitioning.
		return true;
	}

	//---------------------------------------------------------------------

	//座標の移動情報を与える
	public virtual stTransitionPosInfo  SetTransitionPosInfo(
												int a_id,
												UnityEngine.GameObject  a_target,
												float  a_fTotalTime,
												CalcVectorFunc  a_vecFunc,
												int  a_iType,
												LoopFunc  a_loopFunc,
												float  a_fCoeff,
												bool  a_IsForce,
												bool  a_IsOverwrite ){

		// Nothing is registered for a null target.
		if( a_target == null ){
			return null;
		}

		// A subclass can return a derived entry type through this factory.
		stTransitionPosInfo  info = newTransitionPosInfo();

		// The start is the position at call time, not at the first Update.
		info.m_startVec = a_target.transform.localPosition;
		info.m_calcEnd = a_vecFunc;

		info.m_commonInfo = new stTransitionCommonInfo();

		info.m_commonInfo.m_targetObject = a_target;
		info.m_commonInfo.m_id = a_id;
		info.m_commonInfo.m_time = 0.0f;
		info.m_commonInfo.m_totalTime = a_fTotalTime;
		info.m_commonInfo.m_loopFunc = a_loopFunc;
		info.m_commonInfo.m_moveType = a_iType;
		info.m_commonInfo.m_coeff = a_fCoeff;
		info.m_commonInfo.m_isDelete = false;
		info.m_commonInfo.m_isForce = a_IsForce;
		info.m_commonInfo.m_isTrans = true;

		// Same-id entries are flagged before the new entry is added, so the new one is not
		// affected. The flagged entries are removed in the next CalcPos without calling their
		// loopFunc.
		if( a_IsOverwrite ){

			//存在していた場合は上書き（終了後に破棄されるようにする）
			DeleteTransitionPosInfo( a_id );
		}
		// Appending keeps this as the newest entry for its id.
		m_execPosInfo.Add( info );

		// The live entry is returned, so a caller may change its fields before the next Update.
		return info;
	}

	//指定したIDがすでに存在しているかどうか(座標)
	protected List<int> GetTransitionPosInfoIndex( int a_id ){

		// Only entries of this id already flagged for deletion are listed; the indices stay valid
		// only until the next removal sweep. The list is empty when there are none.
		List<int>  list = new List<int>();

		for( int i=0; i<m_execPosInfo.Count; i++ ){

			//削除指定されており、IDが指定された値と同じ場合
			if( ( m_execPosInfo[i].m_commonInfo.m_isDelete == true ) &&
				( m_execPosInfo[i].m_commonInfo.m_id == a_id ) ){

				list.Add( i );
			}
		}

		return list;
	}

//---------------------------------------------------------------------

	//回転の移動情報を与える
	public virtual stTransitionRotInfo  SetTransitionRotInfo(
												int a_id,
												UnityEngine.GameObject  a_target,
												float  a_fTotalTime,
												CalcQuaternionFunc  a_quaFunc,
												int  a_iType,
												LoopFunc  a_loopFunc,
												float  a_fCoeff,
												bool  a_IsForce,
												bool  a_IsOverwrite ){

		if( a_target == null ){
			return null;
		}

		// The rotation counterpart of SetTransitionPosInfo: it captures localRotation and routes
		// overwrite through the virtual DeleteTransitionRotInfo.
		stTransitionRotInfo  info = newTransitionRotInfo();

		info.m_startQua = a_target.transform.localRotation;
		info.m_calcEnd = a_quaFunc;

		info.m_commonInfo = new stTransitionCommonInfo();

		info.m_commonInfo.m_targetObject = a_target;
		info.m_commonInfo.m_id = a_id;
		info.m_commonInfo.m_time = 0.0f;
		info.m_commonInfo.m_totalTime = a_fTotalTime;
		info.m_commonInfo.m_loopFunc = a_loopFunc;
		info.m_commonInfo.m_moveType = a_iType;
		info.m_commonInfo.m_coeff = a_fCoeff;
		info.m_commonInfo.m_isDelete = false;
		info.m_commonInfo.m_isForce = a_IsForce;
		info.m_commonInfo.m_isTrans = true;

		if( a_IsOverwrite ){
			//存在していた場合は上書き（終了後に破棄されるようにする）
			DeleteTransitionRotInfo( a_id );
		}
		m_execRotInfo.Add( info );

		return info;
	}

	//指定したIDがすでに存在しているかどうか(回転)
	protected List<int> GetTransitionRotInfoIndex( int a_id ){

		List<int>  list = new List<int>();

		for( int i=0; i<m_execRotInfo.Count; i++ ){

			//削除指定されており、IDが指定された値と同じ場合
			if( ( m_execRotInfo[i].m_commonInfo.m_isDelete == true ) &&
				( m_execRotInfo[i].m_commonInfo.m_id == a_id ) ){

				list.Add( i );
			}
		}

		return list;
	}

	//遷移をスキップする(座標)
	public void  SkipTransitionPos( int  a_id ){

		for( int i=0; i<m_execPosInfo.Count; i++ ){
			if( m_execPosInfo[i].m_commonInfo.m_id == a_id ){
				// On the next Update, tt becomes 1 for these entries, so they jump to their end
				// value and run their completion step. Entries that are already finished are not
				// affected.
				m_execPosInfo[i].m_commonInfo.m_time = m_execPosInfo[i].m_commonInfo.m_totalTime;
			}
		}

		return;
	}

	//遷移をスキップする(回転)
	public void  SkipTransitionRot( int  a_id ){

		for( int i=0; i<m_execRotInfo.Count; i++ ){
			if( m_execRotInfo[i].m_commonInfo.m_id == a_id ){
				m_execRotInfo[i].m_commonInfo.m_time = m_execRotInfo[i].m_commonInfo.m_totalTime;
			}
		}

		return;
	}

//-----------------------------------------------------------------------------

	//座標の移動情報インスタンスを生成(継承した場合はこれをオーバーライドする)
	protected virtual stTransitionPosInfo  newTransitionPosInfo(){
		// Callers fill every field afterwards, so an override only needs to return a subclass
		// instance.
		return  new stTransitionPosInfo();
	}

	//回転の移動情報インスタンスを生成(継承した場合はこれをオーバーライドする)
	protected virtual stTransitionRotInfo  newTransitionRotInfo(){
		return  new stTransitionRotInfo();
	}

//-----------------------------------------------------------------------------

	//指定したIDの移動情報を削除する(座標、削除が決定するだけで消えるわけではない)
	protected void  DeleteTransitionPosInfo( int a_id ){

		// Entries only stop transitioning and get flagged here; the sweep at the end of the next
		// CalcPos removes them.
		int  num = m_execPosInfo.Count;

		for( int i=0; i<num; i++ ){
			if(	m_execPosInfo[i].m_commonInfo.m_id == a_id  ){
				m_execPosInfo[i].m_commonInfo.m_isDelete = true;
				m_execPosInfo[i].m_commonInfo.m_isTrans = false;
			}
		}

		return;
	}

	//指定したIDの移動情報を削除する(角度、削除が決定するだけで消えるわけではない)
	protected virtual void  DeleteTransitionRotInfo( int a_id ){

		int  num = m_execRotInfo.Count;

		for( int i=0; i<num; i++ ){
			if(	m_execRotInfo[i].m_commonInfo.m_id == a_id  ){
				m_execRotInfo[i].m_commonInfo.m_isDelete = true;
				m_execRotInfo[i].m_commonInfo.m_isTrans = false;
			}
		}

		return;
	}
//-----------------------------------------------------------------------------

	//指定したIDを無限回転を防止する(座標)
	protected void  SetUnloopTransitionPosInfo( int a_id ){

		// Clearing the callback means completing these entries no longer calls anything. Entries
		// registered later with the same id are not affected.
		int  num = m_execPosInfo.Count;

		for( int i=0; i<num; i++ ){
			if(	m_execPosInfo[i].m_commonInfo.m_id == a_id  ){
				m_execPosInfo[i].m_commonInfo.m_loopFunc = null;;
			}
		}

		return;
	}

	//指定したIDを無限回転を防止する(回転)
	protected virtual void  SetUnloopTransitionRotInfo( int a_id ){

		int  num = m_execRotInfo.Count;

		for( int i=0; i<num; i++ ){
			if(	m_execRotInfo[i].m_commonInfo.m_id == a_id  ){
				m_execRotInfo[i].m_commonInfo.m_loopFunc = null;;
			}
		}

		return;
	}

	//----------------------------------------------------------------

	private float  GetDeltaTime() {

		// Uses the scaled frame time, so changes to Time.timeScale also change how fast
		// transitions run.
		float  deltaTime = 0.0f;

		if( !m_bPause ){
			deltaTime = UnityEngine.Time.deltaTime;
		}

		return  deltaTime;
	}


	/// <summary>
	/// Takes effect on the next Update for both lists.
	/// </summary>
	public void  SetPause( bool  a_bPause ){
		m_bPause = a_bPause;
	}

}; // class CTransformCompletion
