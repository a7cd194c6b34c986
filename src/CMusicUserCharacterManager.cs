/*
 * Holds the score data for the player and the cheering friends and rivals through a live, and
 * keeps one CMusicUserCharacter per user in step with it. LoadFunc fills m_UserData from the cheer
 * parameters, and Setup then builds the widgets in the same order, so list index, m_ID and widget
 * index all agree. At each checkpoint, CalcUserScore works out the split for display and stores
 * it; ExecuteCheckPoint then adds the scores, empties the term points and re-ranks. The data is
 * held as structs in a list, so every change copies an entry out, edits it and writes it back.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ライブに参加する応援ユーザー(プレイヤー・フレンド・ライバル)の得点と表示を管理する
/// 開始応援の結果(CCheerParam)から作る
/// </summary>
public class CMusicUserCharacterManager
{
	/// <summary>
	/// 表示位置のインデックス
	/// </summary>
	public enum eUSER_INDEX
	{
		PLAYER = 0,
		USER1,
		USER2,
		MAX,
	}

	/// <summary>
	/// ユーザーの種類
	/// </summary>
	public enum eUSER_PATTERN
	{
		PLAYER = 0,
		FRIEND,
		RIVAL,
	}

	/// <summary>
	/// ユーザー1人分のデータ
	/// </summary>
	public struct stUserCharacterData
	{
		public int m_ID;
		public string m_Name;
		public eUSER_PATTERN m_PlayerPattern;
		public int m_passion;
		public int m_charisma;
		/// <summary>
		/// このタームにアイテムで集めた応援ポイント
		/// </summary>
		public int m_PointTerm;
		/// <summary>
		/// チェックポイントで確定した合計スコア
		/// </summary>
		public int m_Score;
		public int m_Rank;
	}

	private List<stUserCharacterData> m_UserData = new List<stUserCharacterData>();
	private List<CMusicUserCharacter> m_UserCharacter = new List<CMusicUserCharacter>();
	private int m_CheckPointNum;
	private bool m_bPause;

	public CMusicUserCharacter Player
	{
		// This is null until Setup has built widgets, and GetPlayerPosition relies on it.
		get { return m_UserCharacter.Count > 0 ? m_UserCharacter[(int)eUSER_INDEX.PLAYER] : null; }
	}

	public int UserNum { get { return m_UserData.Count; } }

	public stUserCharacterData GetData( int a_Index )
	{
		// Returns a copy of the struct, so changing it does not touch the list.
		return m_UserData[a_Index];
	}

	/// <summary>
	/// 開始応援の結果からユーザーを作る。プレイヤーが先頭、次にフレンド、ライバル
	/// </summary>
	public void LoadFunc()
	{
		CCheerParam cheerParam = CMonoSingleton<CParamManager>.Instance.m_CheerParam;
		m_UserData.Clear();

		stUserCharacterData player = new stUserCharacterData();
		player.m_ID = 0;
		player.m_PlayerPattern = eUSER_PATTERN.PLAYER;
		// Without player_data, the player still gets slot 0, with no name and zero passion and
		// charisma.
		if( cheerParam.player_data != null )
		{
			player.m_Name = cheerParam.player_data.name;
			player.m_passion = cheerParam.player_data.passion;
			player.m_charisma = cheerParam.player_data.charisma;
		}
		m_UserData.Add( player );

		if( cheerParam.friend_data != null )
		{
			for( int i = 0; i < cheerParam.friend_data.Count; i++ )
			{
				// The ID is the list count before adding, so friends take 1, 2 and so on, and
				// rivals continue after them. For example, two friends and one rival get IDs 1, 2
				// and 3.
				m_UserData.Add( MakeData( m_UserData.Count, eUSER_PATTERN.FRIEND, cheerParam.friend_data[i] ) );
			}
		}
		if( cheerParam.rival_data != null )
		{
			for( int i = 0; i < cheerParam.rival_data.Count; i++ )
			{
				m_UserData.Add( MakeData( m_UserData.Count, eUSER_PATTERN.RIVAL, cheerParam.rival_data[i] ) );
			}
		}
		// All scores are 0 here, so the tie rule alone ranks users in list order, with the player
		// first.
		UpdateRank();
	}

	private stUserCharacterData MakeData( int a_ID, eUSER_PATTERN a_Pattern, CAsStartCheerRivalData a_Data )
	{
		stUserCharacterData data = new stUserCharacterData();
		data.m_ID = a_ID;
		data.m_PlayerPattern = a_Pattern;
		data.m_Name = a_Data.name;
		data.m_passion = a_Data.passion;
		data.m_charisma = a_Data.charisma;
		return data;
	}

	public bool LoadWaitFunc()
	{
		return true;
	}

	/// <summary>
	/// 表示のセットアップ。a_RootObj の子 "User0","User1",... をユーザーの表示に使う
	/// </summary>
	public void Setup( GameObject a_RootObj, int a_CheckPointNum )
	{
		m_CheckPointNum = a_CheckPointNum;
		m_UserCharacter.Clear();
		for( int i = 0; i < m_UserData.Count; i++ )
		{
			string name = "User" + i.ToString();
			// A missing child is created under the root. It has no Animator or labels, so that
			// widget shows nothing.
			Transform child = a_RootObj.transform.Find( name );
			GameObject obj;
			if( child != null )
			{
				obj = child.gameObject;
			}
			else
			{
				obj = new GameObject( name );
				obj.transform.parent = a_RootObj.transform;
			}
			CMusicUserCharacter chara = new CMusicUserCharacter();
			chara.Setup( obj, m_UserData[i].m_Name, m_UserData[i].m_PlayerPattern );
			m_UserCharacter.Add( chara );
		}
	}

	public void Update()
	{
	}

	public void LateUpdate()
	{
	}

	public void Pause( bool a_bPause )
	{
		m_bPause = a_bPause;
		for( int i = 0; i < m_UserCharacter.Count; i++ )
		{
			m_UserCharacter[i].Pause( a_bPause );
		}
	}

	public void Release()
	{
		for( int i = 0; i < m_UserCharacter.Count; i++ )
		{
			m_UserCharacter[i].Release();
		}
		m_UserCharacter.Clear();
	}

	public stUserCharacterData FindPlayer()
	{
		return m_UserData[(int)eUSER_INDEX.PLAYER];
	}

	/// <summary>
	/// 順位(1始まり)のユーザー。同点はIDの小さい方が上
	/// </summary>
	public stUserCharacterData FindByRank( int a_Rank )
	{
		for( int i = 0; i < m_UserData.Count; i++ )
		{
			if( m_UserData[i].m_Rank == a_Rank )
			{
				return m_UserData[i];
			}
		}
		// A rank that no user holds, such as 0 or one above the count, falls back to the player.
		return m_UserData[(int)eUSER_INDEX.PLAYER];
	}

	public Vector3 GetPlayerPosition()
	{
		return Player.GetPosition();
	}

	/// <summary>
	/// アイテムで集めた応援ポイントをこのタームの分に足す
	/// a_bEffect が true ならすぐに加算演出を出す(false ならアイテムが届いた時に出る)
	/// </summary>
	public void AddPlayerCheerPoint( int a_Point, int a_UserID, bool a_bEffect )
	{
		for( int i = 0; i < m_UserData.Count; i++ )
		{
			if( m_UserData[i].m_ID != a_UserID )
			{
				continue;
			}
			// The list indexer returns a copy of the struct, so the copy is edited and stored
			// back; assigning a field of m_UserData[i] directly would not compile.
			stUserCharacterData data = m_UserData[i];
			data.m_PointTerm += a_Point;
			m_UserData[i] = data;
			// With the effect off, only the data changes; UpdateSpriteData later copies the term
			// points to the labels.
			if( a_bEffect && i < m_UserCharacter.Count )
			{
				m_UserCharacter[i].SetTermPoint( data.m_PlayerPattern, data.m_PointTerm );
				m_UserCharacter[i].CreateAddScore( a_Point );
			}
		}
	}

	/// <summary>
	/// チェックポイントの得点計算
	/// 1段目: 情熱 (プレイヤーはスキル前の倍率)
	/// 2段目: このタームにアイテムで集めたポイント
	/// 3段目: 1段目+2段目 (プレイヤーはスキル後の倍率)
	/// カリスマ: カリスマ値 (プレイヤーはカリスマの倍率)
	/// 列は表示位置(0がプレイヤー)。合計はユーザー全員の3段目とカリスマの和で、ボルテージを下げる
	/// </summary>
	public CMusicScoreCalc.stDataParam CalcUserScore( int a_Index, CCheerSkill a_Skill )
	{
		CMusicScoreCalc.stDataParam param = new CMusicScoreCalc.stDataParam();
		int[] term1 = new int[(int)eUSER_INDEX.MAX];
		int[] term2 = new int[(int)eUSER_INDEX.MAX];
		int[] term3 = new int[(int)eUSER_INDEX.MAX];
		int[] charisma = new int[(int)eUSER_INDEX.MAX];
		int total = 0;
		for( int i = 0; i < m_UserData.Count; i++ )
		{
			stUserCharacterData data = m_UserData[i];
			int p1 = data.m_passion;
			int p2 = data.m_PointTerm;
			int p3 = p1 + p2;
			int c = data.m_charisma;
			// Only the player's values are scaled by the skill multipliers, and the int cast
			// truncates each product. For example, passion 100, term 50, PassionSkill1 1.2 and
			// PassionSkill2 1.5 give p1 = 120 and p3 = (120+50)×1.5 = 255.
			if( data.m_PlayerPattern == eUSER_PATTERN.PLAYER )
			{
				p1 = (int)( data.m_passion * a_Skill.PassionSkill1 );
				p3 = (int)( ( p1 + p2 ) * a_Skill.PassionSkill2 );
				c = (int)( data.m_charisma * a_Skill.CharismaSkill1 * a_Skill.CharismaSkill2 );
			}
			// Only the first MAX (3) users get a display column, but every user adds to total.
			if( i < (int)eUSER_INDEX.MAX )
			{
				term1[i] = p1;
				term2[i] = p2;
				term3[i] = p3;
				charisma[i] = c;
			}
			total += p3 + c;
		}
		param.termpoint1_0 = term1[0];
		param.termpoint1_1 = term1[1];
		param.termpoint1_2 = term1[2];
		param.termpoint2_0 = term2[0];
		param.termpoint2_1 = term2[1];
		param.termpoint2_2 = term2[2];
		param.termpoint3_0 = term3[0];
		param.termpoint3_1 = term3[1];
		param.termpoint3_2 = term3[2];
		param.charismaScore1 = charisma[0];
		param.charismaScore2 = charisma[1];
		param.charismaScore3 = charisma[2];
		param.addPlayerScore = term3[0] + charisma[0];
		param.totalPoint = total;
		param.ActiveScoreNum = a_Skill.ActiveSkillNum;
		// The result is saved with its checkpoint index so that ExecuteCheckPoint can reuse the
		// skill-scaled player score.
		m_LastCalc = param;
		m_LastCalcIndex = a_Index;
		return param;
	}

	private CMusicScoreCalc.stDataParam m_LastCalc;
	private int m_LastCalcIndex = -1;

	/// <summary>
	/// チェックポイント通過: 計算した得点を各ユーザーのスコアに足し、タームのポイントを戻して順位を付け直す
	/// </summary>
	public void ExecuteCheckPoint( int a_Index )
	{
		for( int i = 0; i < m_UserData.Count; i++ )
		{
			stUserCharacterData data = m_UserData[i];
			int add;
			// The player gets the stored skill-scaled score only when CalcUserScore ran for this
			// same checkpoint. Otherwise, and for every other user, the raw passion + term +
			// charisma is added, which equals their p3 + c from CalcUserScore.
			if( a_Index == m_LastCalcIndex && i == (int)eUSER_INDEX.PLAYER )
			{
				add = m_LastCalc.addPlayerScore;
			}
			else
			{
				add = data.m_passion + data.m_PointTerm + data.m_charisma;
			}
			data.m_Score += add;
			// Term points restart at 0 for the next term.
			data.m_PointTerm = 0;
			m_UserData[i] = data;
		}
		UpdateRank();
	}

	private void UpdateRank()
	{
		for( int i = 0; i < m_UserData.Count; i++ )
		{
			int rank = 1;
			for( int j = 0; j < m_UserData.Count; j++ )
			{
				// Rank is 1 plus the number of users placed above: those with a higher score, or
				// the same score earlier in the list. Scores 100, 200, 100 give ranks 2, 1, 3.
				if( m_UserData[j].m_Score > m_UserData[i].m_Score || ( m_UserData[j].m_Score == m_UserData[i].m_Score && j < i ) )
				{
					rank++;
				}
			}
			stUserCharacterData data = m_UserData[i];
			data.m_Rank = rank;
			m_UserData[i] = data;
		}
	}

	public void SetActiveScore( bool a_bActive )
	{
		for( int i = 0; i < m_UserCharacter.Count; i++ )
		{
			m_UserCharacter[i].SetActiveScore( a_bActive );
		}
	}

	public void DestroyScoreEffect()
	{
		for( int i = 0; i < m_UserCharacter.Count; i++ )
		{
			m_UserCharacter[i].DestroyScoreEffect();
		}
	}

	/// <summary>
	/// 表示をデータに合わせる
	/// </summary>
	public void UpdateSpriteData()
	{
		for( int i = 0; i < m_UserCharacter.Count; i++ )
		{
			// Index i names the same user in both lists, because Setup built the widgets from
			// m_UserData.
			m_UserCharacter[i].SetTermPoint( m_UserData[i].m_PlayerPattern, m_UserData[i].m_PointTerm );
		}
	}

	public void SetSkillIcon( int a_SkillType, eUSER_INDEX a_Index )
	{
		// Indexes without a widget are ignored.
		if( (int)a_Index < m_UserCharacter.Count )
		{
			m_UserCharacter[(int)a_Index].SetSkillIcon( a_SkillType );
		}
	}
}
