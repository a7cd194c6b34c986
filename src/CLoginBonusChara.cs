/*
 * Loads the character model through the resource manager, instantiates it under m_AttachRoot once
 * loading ends, and gives it an AnimatorOverrideController built from this object's Animator.
 * LoadRequest must come first, because it caches that Animator and sets the flag Update polls.
 * Release unloads the handle and destroys the instance.
 */
using UnityEngine;

public class CLoginBonusChara : MonoBehaviour {
	public GameObject m_AttachRoot;
	/// <summary>
	/// -1 means no handle is held. Release skips the unload in that case.
	/// </summary>
	private int m_iLoadTarget = -1;
	private bool m_bLoad;

	private Animator m_Anim;
	private GameObject m_Object;

	//------------------------------------------------------------------------------
	// 関数:Start
	// 概要:初期化処理.
	// 引数:なし.
	// 戻値:なし.
	//------------------------------------------------------------------------------
	void Start () {
	}
	//------------------------------------------------------------------------------
	// 関数:Update
	// 概要:更新処理.
	// 引数:なし.
	// 戻値:なし.
	//------------------------------------------------------------------------------
	void Update () {
		if (m_bLoad) {
			if (CMonoSingleton<CResourceManager>.Instance.IsLoadEnd(m_iLoadTarget)) {
				//前のがあるなら
				if( m_Object != null){
					// Destroys any earlier instance, so only one model exists under the root.
					DestroyImmediate( m_Object);
					m_Object = null;
				}
				//アニメーションを持ってくる
				GameObject model  = (GameObject)Instantiate (CMonoSingleton<CResourceManager>.Instance.GetData(m_iLoadTarget));
				model.name = "CharaModel";
				model.transform.parent = m_AttachRoot.transform;
				model.transform.localPosition = Vector3.zero;
				model.transform.localRotation = Quaternion.identity;
				model.transform.localScale = Vector3.one;
				
				Animator anim = model.GetComponent<Animator>();
				
				if (anim == null) {
					anim = model.AddComponent<Animator>();
				}
				
				// Wraps the controller of the Animator cached by LoadRequest. An Animator is added
				// if the loaded model lacks one.
				anim.runtimeAnimatorController = new AnimatorOverrideController ()
				{
					runtimeAnimatorController = m_Anim.runtimeAnimatorController
				};
				m_Object = model;
				// Clearing the flag is what lets CLoginBonus leave eCHARA.
				m_bLoad = false;
			}
		}
	}

	//! 読み込み要求.
	public bool LoadRequest() {
		m_Anim = gameObject.GetComponent<Animator>();
		m_iLoadTarget = CMonoSingleton<CResourceManager>.Instance.Load(4,21);
		m_bLoad = true;
		// Always returns true.
		return true;
	}
	
	//! データ解放.
	public void Release() {
		if( m_iLoadTarget != -1){
			CMonoSingleton<CResourceManager>.Instance.Unload(m_iLoadTarget);
			m_iLoadTarget = -1;
		}
		if( m_Object != null){
			DestroyImmediate(m_Object);
			m_Object = null;
		}
	}
	
	public bool IsLoad(){
		return m_bLoad;
	}

	//アニメーターを返す.
	public Animator GetAnim()
	{
		// Requires a model that has already been instantiated.
		return m_Object.GetComponent<Animator>();
	}
}
