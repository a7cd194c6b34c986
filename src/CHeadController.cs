/*
 * Turns a character's head bone toward given Euler angles or toward a followed object over time,
 * and mirrors every transition onto the neck bone. It builds on CTransformCompletion: each public
 * call registers a rotation transition under a slot ID, and the overridden SetTransitionRotInfo
 * also registers the same transition on the neck under that slot ID plus eTI_MAX. Setup must run
 * first to supply both bones and to capture the head's initial rotation, which FollowObject
 * composes into its target.
 */
using UnityEngine;
using System.Collections.Generic;

// キャラクターの顔を動かします。
// 首と顔を動かす方法を分けていることによって違和感を消しました。
//
// 顔
// face -> rotate男
//
// 首
// head -> face男

public class CHeadController : CTransformCompletion {
	/// <summary>
	/// eTI_MAX also offsets the neck slots: move uses slot 0 on the head and slot 2 on the neck,
	/// and follow uses slots 1 and 3.
	/// </summary>
	private enum eTransitionID {
		eTI_MOVE,		// 動き用の補間
		eTI_FOLLOW,		// 追いかける用の補間
		eTI_MAX,
	}
	/// <summary>
	/// Caches the rotation that AddRotate computes, so its target is fixed at the first evaluation
	/// instead of being recomputed from the turning bone.
	/// </summary>
	protected class stTransitionRotInfoCustom : stTransitionRotInfo {
		public bool	m_ExistTempRotation;		// 補間の時に一時的に使用 使用している可能性があるときはtrue
		public Quaternion	m_TempRotation;
	}

	/// <summary>
	/// Captured in Setup and multiplied into each FollowObject target.
	/// </summary>
	Quaternion			m_InitModelRotation;				// 初期の回転値

	GameObject			m_headObj = null;					// 動かす顔ボーン
	GameObject			m_headBodyObj = null;				// 首ボーン

	/// <summary>
	/// With a null head, Rotate and AddRotate later do nothing, and SetTransitionRotInfo returns
	/// null.
	/// </summary>
	public void Setup(GameObject a_head, GameObject a_headbody) {
		if(a_head == null) {
			Debug.Log("CHeadController:Setup head is null");
			return;
		}
		m_headObj = a_head;
		m_headBodyObj = a_headbody;
		m_InitModelRotation = a_head.transform.rotation;
	}
	// 回転
	// a_Val  Eular
	public void Rotate (Vector3 a_Val, float a_fTime, int a_iType) {
		if(m_headObj != null) {
			// The conversion happens once, at call time, so both bones aim at the same absolute
			// rotation.
			Quaternion qua = Quaternion.Euler(a_Val);
			SetTransitionRotInfo(
				(int)eTransitionID.eTI_MOVE,
				m_headObj,
				a_fTime,
				delegate(CTransformCompletion.stTransitionRotInfo a_info) {
					return qua;
				},
				a_iType,
				null,
				1.0f,
				true,
				true
			);
		}
	}
	// 回転
	// a_Val  Eular
	public void AddRotate(Vector3 a_Val, float a_fTime, int a_iType) {
		if(m_headObj != null) {
			SetTransitionRotInfo(
				(int)eTransitionID.eTI_MOVE,
				m_headObj,
				a_fTime,
				delegate(CTransformCompletion.stTransitionRotInfo a_info) {
					// The offset is added to the head's rotation on the first evaluation and then
					// cached: a head at yaw 30 with a yaw of 15 in a_Val aims at yaw 45 until the
					// transition is registered again.
					stTransitionRotInfoCustom inf = a_info as stTransitionRotInfoCustom;
					if(!inf.m_ExistTempRotation) {
						inf.m_TempRotation = Quaternion.Euler(m_headObj.transform.rotation.eulerAngles + a_Val);
						inf.m_ExistTempRotation = true;
					}
					return inf.m_TempRotation;
				},
				a_iType,
				null,
				1.0f,
				true,
				false
			);
		}
	}
	public bool IsEnd() {
		return ( IsEnd((int)eTransitionID.eTI_MOVE) );
	}
	// 元に戻す
	public void Reset(float a_fTime = 0.0f, int a_iType = 0) {
		// Both the move slot and the follow slot are registered again, with force off and a target
		// read from the head's current rotation at each evaluation.
		SetTransitionRotInfo(
			(int)eTransitionID.eTI_MOVE,
			m_headObj,
			a_fTime,
			delegate(CTransformCompletion.stTransitionRotInfo a_info) {
				return m_headObj.transform.rotation;
			},
			a_iType,
			null,
			1.0f,
			false,
			true
		);
		SetTransitionRotInfo(
			(int)eTransitionID.eTI_FOLLOW,
			m_headObj,
			a_fTime,
			delegate(CTransformCompletion.stTransitionRotInfo a_info) {
				return m_headObj.transform.rotation;
			},
			a_iType,
			null,
			1.0f,
			false,
			true
		);
	}
	// 指定したゲームオブジェクトの方向を向く
	public void FollowObject(GameObject a_obj, float a_fTime = 0.0f, int a_iType = 0, bool a_bLoop = false) {
		if(a_obj != null) {
			LoopFunc Loop = null;
			if(a_bLoop) {
				// Looping registers the follow again with zero time each time the loop delegate
				// runs, so the target is recomputed from the object's latest position.
				Loop = delegate() {
					FollowObject(a_obj, 0.0f, a_iType, a_bLoop);
				};
			}

			SetTransitionRotInfo(
				(int)eTransitionID.eTI_FOLLOW,
				m_headObj,
				a_fTime,
				delegate(CTransformCompletion.stTransitionRotInfo a_info) {
					Vector3 vec = new Vector3();
					// 回転値を手動で指示してやってください
					// 基準０の表現がUnityと違うから
					vec = GetRotateValueFromObjectToFollowObject(a_obj);
					return (Quaternion.LookRotation(vec) * m_InitModelRotation);
				},
				a_iType,
				Loop,
				1.0f,
				true, // 頭はつよい 顔が所定の方向を向いているものとします
				true
			);

		}
	}
	// 追いかけない
	public void UnFollowObject() {
		// Clears looping on the head's follow slot and, through the override below, on its neck
		// pair.
		SetUnloopTransitionRotInfo((int)eTransitionID.eTI_FOLLOW);
	}
	// 追いかけているかどうか
	public bool IsFollowObject()
	{
		bool bRet = false;
		List<int> indexList = GetTransitionRotInfoIndex((int)eTransitionID.eTI_FOLLOW);
		for(int i = 0; i < indexList.Count; i++)
		{
			// A follow counts only while a transition is running and still has a loop delegate, so
			// one-shot follows return false.
			if(m_execRotInfo[indexList[i]].m_commonInfo.m_isTrans && m_execRotInfo[indexList[i]].m_commonInfo.m_loopFunc != null)
			{
				bRet = true;
				break;
			}
		}
		return bRet;
	}


	///////////////////////////////////////////////////////////////////////////
	private Vector3 GetRotateValueFromObjectToFollowObject(GameObject a_obj) {
		Vector3 vec = new Vector3();
		if(m_headObj != null) {
			// LookRotate関数は向く方向を指定しているのでfollowObjectから来たベクトルの逆が返ってくる
			vec = (a_obj.transform.position - m_headObj.transform.position);
		}
		return (vec);
	}

	///////////////////////////////////////////////////////////////////////////

	// 差分情報を抽出
	public override stTransitionRotInfo SetTransitionRotInfo(
		int a_id,					// 補間ID
		GameObject a_target,		// ターゲット
		float a_fTotalTime,			// 合計時間(0.0fの場合は即時)
		CalcQuaternionFunc a_quaFunc,	// 計算関数
		int a_iType,				// 補間方法指定
		LoopFunc a_loopFunc,		// 補間終了時に呼ばれるデリゲート
		float a_fCoeff, 			// 係数
		bool a_IsForce,
		bool a_IsOverwrite			// 上書き設定 true:上書きする
	) {
		if(a_target == null) {
			return null;
		}

		// 首ボーンの方も同じ動きをさせないとやばいので
		stTransitionRotInfoCustom cusInf = base.SetTransitionRotInfo(
			a_id + ((int)eTransitionID.eTI_MAX),
			m_headBodyObj,
			a_fTotalTime,
			a_quaFunc,
			a_iType,
			a_loopFunc,
			a_fCoeff,
			a_IsForce,
			a_IsOverwrite
		) as stTransitionRotInfoCustom;

		if(cusInf != null) {
			cusInf.m_ExistTempRotation = false;
			cusInf.m_startQua = a_target.transform.rotation;
		}

		cusInf = base.SetTransitionRotInfo(
			a_id,
			a_target,
			a_fTotalTime,
			a_quaFunc,
			a_iType,
			a_loopFunc,
			a_fCoeff,
			a_IsForce,
			a_IsOverwrite
		) as stTransitionRotInfoCustom;

		if(cusInf != null) {
			cusInf.m_ExistTempRotation = false;
			cusInf.m_startQua = a_target.transform.rotation;
		}

		// Returns the head record; a null target returns null before either bone is touched.
		return (cusInf);
	}
	///////////////////////////////////////////////////////////////////////////

	// 角度の計算
	protected override Quaternion CalcRotationForce (int a_index) {
		return (m_execRotInfo[a_index].m_commonInfo.m_targetObject.transform.rotation);
	}
	// 角度のセットアップ
	protected override void SetRotation (int a_index, Quaternion a_qua) {
		m_execRotInfo[a_index].m_commonInfo.m_targetObject.transform.rotation = a_qua;
	}

	protected override stTransitionRotInfo newTransitionRotInfo() {
		return (new stTransitionRotInfoCustom());
	}
	/// <summary>
	/// Deleting a slot also deletes its neck pair, so a head slot is not removed while its neck
	/// transition lingers.
	/// </summary>
	protected override void DeleteTransitionRotInfo(int a_id) {
		base.DeleteTransitionRotInfo(a_id);
		base.DeleteTransitionRotInfo(a_id + (int)eTransitionID.eTI_MAX);
	}
	
	protected override void SetUnloopTransitionRotInfo(int a_id)
	{
		base.SetUnloopTransitionRotInfo(a_id);
		base.SetUnloopTransitionRotInfo(a_id + (int)eTransitionID.eTI_MAX);
	}
}
