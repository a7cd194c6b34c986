using UnityEngine;

/// <summary>
/// MonoBehaviour のシングルトン基底クラス
/// <para>Instance はシーンにあるものを返し、無ければ専用の GameObject を作って付けます(その GameObject はシーンをまたいで残ります)</para>
/// </summary>
public class CMonoSingleton<T> : MonoBehaviour where T : CMonoSingleton<T>
{
	/// <summary>
	/// 現在のインスタンス
	/// </summary>
	private static T m_Instance = null;

	/// <summary>
	/// OnInitialize を呼んだか
	/// </summary>
	private bool m_bInitialized = false;

	/// <summary>
	/// インスタンスの取得
	/// </summary>
	public static T Instance
	{
		get
		{
			// 破棄されたものは無いものとして扱う
			if ( m_Instance == null ) {
				m_Instance = Object.FindObjectOfType( typeof( T ) ) as T;
				if ( m_Instance == null ) {
					// 自前で作ったものはシーンをまたいで残す
					GameObject obj = new GameObject( typeof( T ).Name );
					DontDestroyOnLoad( obj );
					m_Instance = obj.AddComponent<T>();
				}
			}
			m_Instance.CallInitialize();
			return m_Instance;
		}
	}

	/// <summary>
	/// インスタンスが存在するか(生成はしない)
	/// </summary>
	public static bool IsInstance()
	{
		if ( m_Instance == null ) {
			m_Instance = Object.FindObjectOfType( typeof( T ) ) as T;
		}
		return m_Instance != null;
	}

	/// <summary>
	/// 生成時の登録
	/// </summary>
	protected virtual void Awake()
	{
		if ( m_Instance == null ) {
			m_Instance = this as T;
		}
		if ( m_Instance == this ) {
			CallInitialize();
		}
	}

	/// <summary>
	/// 破棄時の登録解除
	/// </summary>
	protected virtual void OnDestroy()
	{
		if ( m_Instance == this ) {
			m_Instance = null;
		}
	}

	/// <summary>
	/// 初期化(インスタンスごとに一度だけ呼ばれる)
	/// </summary>
	public virtual void OnInitialize()
	{
	}

	private void CallInitialize()
	{
		if ( m_bInitialized ) {
			return;
		}
		m_bInitialized = true;
		OnInitialize();
	}
}
