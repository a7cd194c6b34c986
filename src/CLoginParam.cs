/*
 * Holds one login's state: player ID, password and session code in a struct, a transition-password
 * object, and login bonus entries kept in ascending sort_no order. Initialize clears all of it,
 * while DummyInit sets a fixed ID and password and then replaces both with saved user data
 * whenever that data's player ID is not empty. Each added bonus entry re-sorts the list, so index
 * lookups follow sort_no order.
 */
using System;
using System.Collections.Generic;

// ---------------------------------------------------

public class CLoginParam
{
	// ---------------------------------------------------

	public struct stLogingParm
	{
		public string				m_sPlayerID;
		public string				m_sPassword;
		public string				m_sSessionCode;
	};

	// ---------------------------------------------------

	private stLogingParm				m_LoginParam = new stLogingParm();
	private CAsCreateTransitionPassword	m_TransitionPassword = new CAsCreateTransitionPassword();
	private List<CAsLoginBonusData>		m_LoginBonusData = new List<CAsLoginBonusData>();

	// ---------------------------------------------------

	public CLoginParam()
	{
	}

	// ---------------------------------------------

	public void Initialize()
	{
		// A new default struct sets all three strings to null.
		m_LoginParam = new stLogingParm();
		m_TransitionPassword = new CAsCreateTransitionPassword();
		m_LoginBonusData.Clear();
	}

	public void DummyInit()
	{
		PlayerID = "000000000";
		Password = "PASSWORD_PLACEHOLDER";

		CMonoSingleton<CSaveDataManager>.Instance.Load<CUserParameter>( CSaveDataManager.eDATA_TYPE.eUSER_DATA );
		CUserParameter  cUserParameter = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>( CSaveDataManager.eDATA_TYPE.eUSER_DATA );
		// A null saved ID also passes this check and overwrites the defaults.
		if( cUserParameter.playerID != string.Empty )
		{
			PlayerID = cUserParameter.playerID;
			Password = cUserParameter.password;
		}
	}

	// ---------------------------------------------

	public string PlayerID
	{
		get { return m_LoginParam.m_sPlayerID; }
		set { m_LoginParam.m_sPlayerID = value; }
	}

	// ---------------------------------------------

	public string GetPlayerIDToCommaConv()
	{
		string sRetPlayerIDComma = string.Empty;
	
		// Null or empty IDs return an empty string; other IDs must parse as a long or long.Parse
		// throws.
		if( m_LoginParam.m_sPlayerID != null && m_LoginParam.m_sPlayerID != string.Empty )
		{
			// The zero placeholders pad and group digits: "42" becomes "000,000,042" and
			// "123456789" becomes "123,456,789", using the current culture's group separator.
			sRetPlayerIDComma = string.Format( "{0:000,000,000}", long.Parse( m_LoginParam.m_sPlayerID ) );
		}

		return sRetPlayerIDComma;
	}

	// ---------------------------------------------

	public string Password
	{
		get { return m_LoginParam.m_sPassword; }
		set { m_LoginParam.m_sPassword = value; }
	}

	// ---------------------------------------------

	public string SessionCode
	{
		get { return m_LoginParam.m_sSessionCode; }
		set { m_LoginParam.m_sSessionCode = value; }
	}

	// ---------------------------------------------

	public void SetTransitionPassword( CAsCreateTransitionPassword a_Password )
	{
		m_TransitionPassword = a_Password;
	}

	// ---------------------------------------------

	public CAsCreateTransitionPassword GetTransitionPassword()
	{
		return m_TransitionPassword;
	}

	// ---------------------------------------------

	public int GetLoginBonusDataMax()
	{
		return m_LoginBonusData.Count;
	}

	// ---------------------------------------------

	public CAsLoginBonusData GetLoginBonusData( int a_iNum )
	{
		// Indexes follow sort_no order; an index outside 0 to Count-1 throws.
		return m_LoginBonusData[ a_iNum ];
	}

	// ---------------------------------------------

	public CAsLoginBonusData GetLoginBonusDataByID( int a_mst_login_bonus_id )
	{
		for( int i=0; i<m_LoginBonusData.Count; i++ )
		{
			if( m_LoginBonusData[i].mst_login_bonus_id == a_mst_login_bonus_id )
			{
				return m_LoginBonusData[i];
			}
		}

		// With no matching ID the first entry is returned; on an empty list this throws.
		return m_LoginBonusData[0];
	}

	// ---------------------------------------------

	public void AddLoginBonusData( CAsLoginBonusData a_Param )
	{
		m_LoginBonusData.Add( a_Param );

		// Sorting on every add keeps the list ascending by sort_no; List.Sort is not stable, so
		// entries with equal sort_no may change relative order.
		m_LoginBonusData.Sort( ( CAsLoginBonusData a, CAsLoginBonusData b ) =>
		{
			return a.sort_no - b.sort_no;
		} );
	}

	// ---------------------------------------------

	public void ResetLoginBonusData()
	{
		m_LoginBonusData.Clear();
	}

	// ---------------------------------------------
}
