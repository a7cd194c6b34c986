/// <summary>
/// MonoBehaviour でないクラスのシングルトン基底クラス
/// </summary>
public class CSingleton<T> where T : class, new()
{
	private static T m_Instance = null;

	/// <summary>
	/// インスタンスの取得(初回に生成)
	/// </summary>
	public static T Instance
	{
		get
		{
			if ( m_Instance == null ) {
				m_Instance = new T();
			}
			return m_Instance;
		}
	}
}
