using UnityEngine;

/// <summary>
/// Manager 用のシングルトン MonoBehaviour
/// <para>Instance はシーンにあるものを返し、無ければ専用の GameObject を作って付けます</para>
/// </summary>
public class SingletonMonoBehaviour<T> : CHTMonoBehaviour where T : MonoBehaviour
{
	private static T m_instance = null;

	/// <summary>
	/// インスタンスの取得
	/// </summary>
	public static T Instance
	{
		get
		{
			// 破棄されたものは無いものとして扱う
			if ( m_instance == null ) {
				m_instance = Object.FindObjectOfType( typeof( T ) ) as T;
				if ( m_instance == null ) {
					// 自前で作ったものはシーンをまたいで残す
					GameObject obj = new GameObject( typeof( T ).Name );
					DontDestroyOnLoad( obj );
					m_instance = obj.AddComponent<T>();
				}
			}
			return m_instance;
		}
	}
}
