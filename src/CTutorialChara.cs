/*
 * Loads a character model asynchronously and attaches it under m_AttachRoot. LoadRequest takes the
 * Animator on this object, asks CResourceManager for unit 21 and sets the loading flag. Update
 * polls the load each frame; when it finishes, it replaces any existing model with a new instance,
 * resets its transform, sets its layer, ensures it has an Animator and gives it an override
 * controller built from this object's controller. Release unloads the handle and destroys the
 * model. IsLoad is true while waiting, while IsLoaded is true from the request until Release, even
 * before the model exists.
 */
using UnityEngine;

/*=====================================================
	説明：チュートリアルのキャラクター
=====================================================*/
public class CTutorialChara : MonoBehaviour
{
	// 状態
	bool		m_bLoad;		// ロード中かどうか
    // 設置するオブジェクトのルート
    public GameObject m_AttachRoot;
    // 共通
    Animator m_Anim;
	// モデル
	GameObject m_Object;
	/// <summary>
	/// Returned by GetAnim; stays null until the load has finished.
	/// </summary>
	Animator m_ObjectAnim;
	// ロードハンドル
	int m_iLoadTarget = -1;

	// Use this for initialization
	void Start() {
	}

	// Update is called once per frame
	void Update() {
		// 状態チェック
		if (m_bLoad == true && CResourceManager.Instance.IsLoadEnd(m_iLoadTarget) == true)
		{
			// obj 読み込み前の仮
			if (m_Object != null)
			{
				// A model from an earlier load is destroyed before the new one is created, so only
				// one model sits under the root.
				GameObject.DestroyImmediate(m_Object);
				m_Object = null;
                m_ObjectAnim = null;
            }

            // キャラ生成
            GameObject obj = (GameObject)GameObject.Instantiate(CResourceManager.Instance.GetData(m_iLoadTarget));
			obj.name = "CharaModel";
			obj.transform.parent = m_AttachRoot.transform;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localRotation = Quaternion.identity;
			obj.transform.localScale = Vector3.one;
			// レイヤー設定
			obj.SetLayer(LayerMask.NameToLayer("Front_3D"), true);
			// Animatorが無いならコンポネートを追加
			Animator objAnim = obj.GetComponent<Animator>();
			if (objAnim == null)
			{
				objAnim = obj.AddComponent<Animator>();
			}
            // オーバーライド
            objAnim.runtimeAnimatorController = new AnimatorOverrideController() { runtimeAnimatorController = m_Anim.runtimeAnimatorController };

			m_Object = obj;
			m_ObjectAnim = objAnim;
			// 状態更新
			m_bLoad = false;
		}
	}

	// 読み込みリクエスト
	public bool LoadRequest()
	{
		// Update reads this controller when the load ends, so it has to be captured here before
		// the load completes.
		m_Anim = GetComponent<Animator>();

		// キャラの読み込み
		m_iLoadTarget = CResourceManager.Instance.Load(CResourceTable.Category.UNIT, 21);

		m_bLoad = true;
		return true;
	}

	// リリース
	public void Release()
	{
		// キャラ読込み解除
		if (m_iLoadTarget != -1)
		{
			CResourceManager.Instance.Unload(m_iLoadTarget);
			m_iLoadTarget = -1;
		}

		// 生成済みなら破棄
		if (m_Object != null)
		{
			GameObject.DestroyImmediate(m_Object);
			m_Object = null;
            m_ObjectAnim = null;
        }
	}

	// 読み込み中かどうか
	public bool IsLoad()
	{
		return m_bLoad;
	}

	// 読み込み済みかどうか
	public bool IsLoaded()
	{
		// True from the moment a load is requested, not only after the model exists.
		return (m_iLoadTarget != -1);
	}

    public Animator GetAnim() { return m_ObjectAnim; }
}
