/*
 * Adds a second Animator on the object found as "neck", so a body controller and a head controller
 * run side by side. LoadMotion reads a table row, passes the row's body file ID to the base and
 * queues the head motion resource. IsMotionResourceLoadEnd waits for both loads. Setup then
 * fetches the head controller before the base setup runs, and MotionControllerSetup attaches that
 * controller to the head Animator. Later calls (change, stop, play, skip, end checks) act on the
 * body first and then repeat the step on the head when it exists. UpdateMotion eases each head
 * transition by setting Animator.speed every frame.
 */
using UnityEngine;

public class CCustomMotion : CMotion {

	//---
	public override bool Release() {
		base.Release();

		CResourceManager resmng = CMonoSingleton<CResourceManager>.Instance;
		// Index -1 means no head resource is loaded. Resetting it here keeps a second Release from
		// unloading the same entry again.
		if ( m_MotLoadIndexHead != -1 ) {
			resmng.Unload( m_MotLoadIndexHead );
			m_MotLoadIndexHead = -1;
		}

		if ( m_animHead != null ) {
			// Destroying the Animator removes that component from the head object.
			GameObject.Destroy( m_animHead );
		}
		return( true );
	}


	//---
	public override void LoadMotion( GameObject a_Obj, int a_ID ) {
		// ID 0 is rejected before any lookup, so nothing is loaded and the head fields keep their
		// defaults.
		if ( a_ID == 0 ) {
			Debug.LogError( "Error Set MotionID!! Obj:" + a_Obj.name + " MotionID:" + a_ID );
			return;
		}
		
		CMusicMotionList.CDataList mdata = CMonoSingleton<CTableManager>.Instance.m_MusicMotionList.GetDataList( a_ID );
		// When the table has no row for the ID, neither the body nor the head is loaded.
		if ( mdata != null ) {
			// The body is loaded through the base with the row's body file ID. The head resource
			// is loaded below with its own ID and load index.
			base.LoadMotion( a_Obj, mdata.BodyFileID );

			m_TargetObjHead = a_Obj.FindDeep( "neck" );
			m_CtrIDHead = mdata.HeadFileID;

			CResourceManager resmng = CMonoSingleton<CResourceManager>.Instance;
			m_MotLoadIndexHead = resmng.Load( (int)CResourceInfo.ResourceType.MOTION, m_CtrIDHead );
		}
	}

	//---
	protected override void UpdateMotion() {
		base.UpdateMotion();

		if ( m_animHead == null ) return;

		if ( m_isBlendingHead ) {
			if ( m_animHead.IsInTransition( 0 ) ) {
				// Marks that the transition has really started. The else branch below uses this
				// flag to end blending only after a real transition, not on frames before the
				// SetBool from ChangeMotion takes effect.
				m_isCalcBlendHead = true;
				
				m_fBlendHeadTime += Time.deltaTime;
				
				AnimatorTransitionInfo info = m_animHead.GetAnimatorTransitionInfo(0);
				
				// A total time of zero sets ratio to 1, which sends the target straight to the end
				// of the transition.
				float ratio	 =  m_fBlendHeadTotalTime == 0 ? 1 :  m_fBlendHeadTime / m_fBlendHeadTotalTime;
				float rate = 0;
				float centerPos = 0;
				// The target follows a rising sine curve, so it moves slowly at both ends. Up to
				// m_fBlendHalfTime the angle climbs from -PI/2 to 0, and after that from 0 to
				// PI/2. For example, with half time 0.5 and center 0.5, ratio 0.25 gives rate
				// -PI/4 and anmTime sin(-PI/4)*0.5+0.5 ≈ 0.146, and ratio 0.75 gives ≈ 0.854.
				if ( ratio <= m_fBlendHalfTime ) {
					rate = (-Mathf.PI / 2) - (-Mathf.PI / 2) * (ratio * (1/m_fBlendHalfTime));
					centerPos = m_fBlendCenterPosition;
				} else {
					rate = (Mathf.PI / 2) * ((ratio-m_fBlendHalfTime) * (1/(1-m_fBlendHalfTime)));
					centerPos = 1.0f - m_fBlendCenterPosition; 
				}

				float anmTime = 0;
				if ( ratio >= 1) {
					anmTime = 1;
				} else {
					anmTime = Mathf.Sin(rate)*centerPos + m_fBlendCenterPosition;
				}

				// 1f(1sec)で 1.0変わる Time.deltaTime(1frameで変わる時間)で normalizedTimeを割ると真の(1sec)が求まる.
				float speed = (anmTime - info.normalizedTime)/Time.deltaTime;

				// 最低値
				if ( speed <= 0 ) speed = 0;

				// This speed moves the transition's normalized time to about anmTime by the next
				// frame. For example, a current time of 0.1, a target of 0.146 and a deltaTime of
				// 0.02 give a speed of 2.3.
				m_animHead.speed = speed;

			} else {
				// After the transition finishes, normal speed returns and blending stops.
				if ( m_isCalcBlendHead ) {
					m_animHead.speed = 1;
					m_isBlendingHead = false;
				}
			}
		}
	}

	//---
	protected override bool IsMotionResourceLoadEnd() {
		CResourceManager resmng = CMonoSingleton<CResourceManager>.Instance;
		// Setup must not run until both the body load and the head load report finished.
		return( resmng.IsLoadEnd( m_MotLoadIndex ) && resmng.IsLoadEnd( m_MotLoadIndexHead ) );
	}

	//---
	protected override void Setup() {
		CResourceManager resmng = CMonoSingleton<CResourceManager>.Instance;

		// A missing head controller is only logged. Setup continues, and MotionControllerSetup
		// later assigns the null controller.
		m_ctrHead = resmng.GetData( m_MotLoadIndexHead ) as RuntimeAnimatorController;
		if ( m_ctrHead == null ) {
			Debug.Log( "Not Animation Clip(Head)." );
		}

		// 共通分のセットアップ
		base.Setup();

		// Both animators start at speed 0; PlayMotion sets speed back to 1.
		StopMotion();
	}

	//---
	public override void MotionControllerSetup() {
		if ( m_TargetObj == null ) {
			Debug.LogError( "[MotionControllerSetup] m_TargetObj null Error" );
			return;
		}
		base.MotionControllerSetup();
		
		if ( m_TargetObjHead == null ) {
			return;
		}

		// Reuses an Animator already on the head object, or adds a new one.
		m_animHead = m_TargetObjHead.GetComponent<Animator>();
		if ( m_animHead == null) {
			m_animHead = m_TargetObjHead.AddComponent<Animator>();
		}

		if ( m_animHead == null ) {
			return;
		}

		// The head copies the body's culling mode. Without a body Animator it uses
		// CullUpdateTransforms.
		if ( m_anim != null ) {
			m_animHead.cullingMode = m_anim.cullingMode;
		} else {
			m_animHead.cullingMode = AnimatorCullingMode.CullUpdateTransforms;
		}
		m_animHead.runtimeAnimatorController = m_ctrHead;
	}


	//---
	public override void ChangeMotion(string a_Name,float a_fTime = -1) {
		base.ChangeMotion( a_Name, a_fTime );

		if ( m_animHead == null ) return ;

		// Requests made while the head is mid-transition, or is already in the named state, are
		// dropped. This check relies on each state sharing its name with its bool parameter.
		if ( m_animHead.IsInTransition( 0 ) ) {
			return;
		}
		
		if ( m_animHead.GetCurrentAnimatorStateInfo(0).IsName( a_Name ) ) {
			return;
		} else {
			// 以前のBOOLを全部 falseにする
			AllSetBoolParameter( m_animHead, false );
			
			// A negative time, such as the default -1, selects a 0.5 second head blend.
			if ( a_fTime >= 0 ) {
				m_fBlendHeadTotalTime = a_fTime;
			} else {
				m_fBlendHeadTotalTime = 0.5f;
			}
			m_fBlendHeadTime = 0;
			m_isBlendingHead = true;
			m_isCalcBlendHead = false;

			m_animHead.SetBool( a_Name, true );

			return;
		}
	}

	//---
	public override void ChangeMotion(int a_ParamIndex,float a_fTime = -1) {
		// The index picks a parameter separately in each animator, so an index past one animator's
		// parameter count only changes the other one. The base ChangeMotion is not called; the
		// body's blend fields are set directly here.
		if ( a_ParamIndex < 0 ) return;
		
		if ( m_anim != null && m_anim.parameters != null && a_ParamIndex < m_anim.parameters.Length ) {
			if ( !m_anim.IsInTransition( 0 ) ) {
				if ( !m_anim.GetCurrentAnimatorStateInfo(0).IsName(m_anim.parameters[ a_ParamIndex ].name) ) {
					// 以前のBOOLを全部 falseにする
					AllSetBoolParameter( m_anim, false );
					
					if ( a_fTime >= 0 ) {
						m_fBlendTotalTime = a_fTime;
					} else {
						m_fBlendTotalTime = 0.5f;
					}
					m_fBlendTime = 0;
					m_isBlending = true;
					m_isCalcBlend = false;
					
					m_anim.SetBool( m_anim.parameters[ a_ParamIndex ].name, true );
				}
			}
		}

		if ( m_animHead != null && m_animHead.parameters != null && a_ParamIndex < m_animHead.parameters.Length ) {
			if ( !m_animHead.IsInTransition( 0 ) ) {
				if ( !m_animHead.GetCurrentAnimatorStateInfo(0).IsName(m_animHead.parameters[ a_ParamIndex ].name) ) {
					// 以前のBOOLを全部 falseにする
					AllSetBoolParameter( m_animHead, false );
					
					if ( a_fTime >= 0 ) {
						m_fBlendHeadTotalTime = a_fTime;
					} else {
						m_fBlendHeadTotalTime = 0.5f;
					}

					m_fBlendHeadTime = 0;
					m_isBlendingHead = true;
					m_isCalcBlendHead = false;
					
					m_animHead.SetBool( m_animHead.parameters[ a_ParamIndex ].name, true );
				}
			}
		}
	}

	//---
	public override void StopMotion() {
		base.StopMotion();

		if ( m_animHead == null ) return ;

		m_animHead.speed = 0;
	}

	//---
	public override void PlayMotion() {
		base.PlayMotion();

		if ( m_animHead == null ) return ;

		m_animHead.speed = 1;
	}

	//---
	public override void SkipMotion(float a_fSkipNormalizedTime) {
		base.SkipMotion( a_fSkipNormalizedTime );

		if ( m_animHead == null ) return ;

		AnimatorStateInfo info = m_animHead.GetNextAnimatorStateInfo( 0 );
		// Jumps the head to the state it is transitioning into, at the given normalized time.
		m_animHead.Play( info.shortNameHash, 0, a_fSkipNormalizedTime );
	}

	//---
	public override void SkipMotionTime(float a_SkipTime) {
		float skiptime = 0;
		if ( m_anim != null ) {
			AnimatorStateInfo info = m_anim.GetCurrentAnimatorStateInfo(0);
			// Seconds are converted to normalized time using the current state's length. For
			// example, skipping 1.5 s on a 3 s clip plays the next state from 0.5.
			skiptime = a_SkipTime/info.length;
			info = m_anim.GetNextAnimatorStateInfo( 0 );
			m_anim.Play( info.shortNameHash, 0, skiptime );
		}

		if ( m_animHead != null ) {
			AnimatorStateInfo info = m_animHead.GetCurrentAnimatorStateInfo(0);
			skiptime = a_SkipTime/info.length;
			info = m_animHead.GetNextAnimatorStateInfo( 0 );
			m_animHead.Play( info.shortNameHash, 0, skiptime );
		}
	}

	//---
	public override bool isMotionEnd(int a_iLoopNum = 1) {
		bool end = false;
		end = base.isMotionEnd( a_iLoopNum );

		// The head check can only turn true into false, so the motion ends only when both
		// animators reach the loop count. For example, a_iLoopNum 2 needs a normalizedTime of 2.0.
		if ( m_animHead != null && end ) {
			if ( m_animHead.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f * a_iLoopNum ) {
				end = true;
			} else {
				end = false;
			}
		}
		return( end );
	}

	//---
	public bool isMotionEndHalf() {
		bool end = false;
		// Without a body Animator the result stays false, even if the head is past halfway.
		if ( m_anim != null ) {
			if ( m_anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.5f ) {
				end = true;
			} else {
				end = false;
			}
		}

		if ( m_animHead != null && end ) {
			if ( m_animHead.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.5f ) {
				end = true;
			} else {
				end = false;
			}
		}
		return( end );
	}

	//---
	public float GetMotionTime() {
		// Returns the longer of the two current state lengths, or 0 when neither animator exists.
		float time = 0;
		if ( m_anim != null ) {
			time = m_anim.GetCurrentAnimatorStateInfo(0).length;
		}

		if ( m_animHead != null ) {
			AnimatorStateInfo info = m_animHead.GetCurrentAnimatorStateInfo(0);
			if ( time < info.length ) {
				time = info.length;
			}
		}
		return( time );
	}

	//
	public string GetParamNameHead(int a_iNum) { return( m_animHead.parameters[a_iNum].name ); }

	//
	public Animator GetAnimatorHead() { return( m_animHead ); }


	private GameObject					m_TargetObjHead = null;

	private RuntimeAnimatorController	m_ctrHead = null;
	
	// 顔のアニメ
	private Animator					m_animHead = null;

	private int							m_CtrIDHead = 0;

	/// <summary>
	/// Stays -1 until LoadMotion queues a head load, and returns to -1 after Release.
	/// </summary>
	private int 						m_MotLoadIndexHead = -1;

	// ブレンディング用
	private bool						m_isBlendingHead = false;
	/// <summary>
	/// Set once the head transition is seen running, so UpdateMotion ends blending only after a
	/// real transition.
	/// </summary>
	private bool						m_isCalcBlendHead = false;
	private float						m_fBlendHeadTotalTime = 0.5f; // 次のモーションにブレンディングするための時間 0の時はNG
	private float						m_fBlendHeadTime = 0; 		 // ブレンディング開始からの時間
}
