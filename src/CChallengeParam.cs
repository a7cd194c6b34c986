using System.Collections.Generic;

/**
 * @class	CChallengeParam
 * @brief	ﾁｬﾚﾝｼﾞﾊﾟﾗﾒｰﾀｸﾗｽ
 */
public class CChallengeParam
{
	/// <summary>
	/// This constant is not used by the code in this class.
	/// </summary>
	private const int	kCHALLENGE_MAX		= 10;

	private List<CAsGetChallengeList> m_ChallengeParam = new List<CAsGetChallengeList>();
	/*
	 * @fn		CChallengeParam
	 * @brief	ｺﾝｽﾄﾗｸﾀ
	 */
	public CChallengeParam()
	{
	}

	/*
	 * @fn			Initialize
	 * @brief		変数を初期化します
	 * @param[in]	なし
	 * @return		なし
	 */
	public void Initialize()
	{
		m_ChallengeParam.Clear();

	}

	/// <summary>
	/// Duplicates are allowed, unlike in CAreaStageParam, and no count limit is applied.
	/// </summary>
	public void AddChallengeParam( CAsGetChallengeList a_Param )
	{
		m_ChallengeParam.Add( a_Param );
	}

	public void ChallengeParamClear()
	{
		m_ChallengeParam.Clear();
	}

	/*
	 * @fn			GetChallengeParam
	 * @brief		ﾁｬﾚﾝｼﾞﾊﾟﾗﾒｰﾀ取得
	 * @param[in]	a_iNum 取得するｲﾝﾃﾞｯｸｽ
	 * @return		ﾁｬﾚﾝｼﾞ情報
	 */
	public CAsGetChallengeList GetChallengeParam( int a_iNum )
	{
		// An index out of range throws ArgumentOutOfRangeException.
		return m_ChallengeParam[a_iNum];
	}

	/*
	 * @fn			GetChallengeParamMax
	 * @brief		ﾁｬﾚﾝｼﾞﾊﾟﾗﾒｰﾀ数を取得
	 * @param[in]	なし
	 * @return		ﾁｬﾚﾝｼﾞﾊﾟﾗﾒｰﾀ数
	 */
	public int GetChallengeParamMax()
	{
		return m_ChallengeParam.Count;
	}

	/// <summary>
	/// Counts the entries of one challenge_type. For example, types 1, 2, 1 with a_iType 1 give 2.
	/// </summary>
	public int GetChallengeParamMaxByType( int a_iType )
	{
		int count = 0;

		for( int i=0; i<m_ChallengeParam.Count; ++i )
		{
			if( m_ChallengeParam[i].challenge_type == a_iType )		count++;
		}

		return count;
	}
}
