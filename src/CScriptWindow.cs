//=================================================
//@Brief:スクリプトから操作するウィンドウの基底.
//  The text and select windows derive from it; the script engine hands it to the commands.
//=================================================
public class CScriptWindow
{
	protected bool	m_bCreate;		// 作成済みか
	protected float	m_fTime;		// 作成からの経過時間

	//=================================================
	/**
	* @brief		作成.
	*/
	//=================================================
	public void Create()
	{
		m_bCreate = true;
		m_fTime = 0.0f;
	}

	//=================================================
	/**
	* @brief		更新.
	* @param		a_fDeltaTime		更新間隔.
	*/
	//=================================================
	public void Update( float a_fDeltaTime )
	{
		m_fTime += a_fDeltaTime;
	}

	public bool IsCreate()
	{
		return m_bCreate;
	}
}
