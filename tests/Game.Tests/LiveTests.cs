using System.IO;
using UnityEngine;
using Xunit;

public class LiveTests
{
	private static CMusicParameter MusicData()
	{
		return CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );
	}

	// PHP 7.1+: mt_srand(1); mt_rand() gives 895547922, 2141438069; mt_rand(0,9999) on the same
	// draws gives 5845, 6139.
	[Fact]
	public void PhpMtRandDrawsPhpsSequenceForASeed()
	{
		PhpMtRand mt = new PhpMtRand();
		mt.SetSeed( 1 );
		Assert.Equal( 895547922, mt.Next() );
		Assert.Equal( 2141438069, mt.Next() );

		mt.SetSeed( 1 );
		Assert.Equal( 5845, mt.Range( 0, 9999 ) );
		Assert.Equal( 6139, mt.Range( 0, 9999 ) );
		Assert.Equal( 2, mt.GetIndex() );
	}

	[Fact]
	public void MusicRandResumesTheSequenceFromTheSavedDrawCount()
	{
		StandInHost.Reset();
		MusicData().m_RandIndex = 0;
		CMusicRand rand = new CMusicRand();
		rand.SetSeed( 1 );
		Assert.Equal( 5845, rand.GetRandValue() );
		Assert.Equal( 0, rand.GetIndex() );

		// A resumed live skips the draws already made before the interruption.
		MusicData().m_RandIndex = 1;
		CMusicRand resumed = new CMusicRand();
		resumed.SetSeed( 1 );
		Assert.Equal( 6139, resumed.GetRandValue() );
		MusicData().m_RandIndex = 0;
	}

	[Fact]
	public void ResultTotalsTheRankingAndTheExperienceGained()
	{
		StandInHost.Reset();
		CParamManager param = CMonoSingleton<CParamManager>.Instance;
		param.m_LoginParam.PlayerID = "222";

		CAsEndCheer end = new CAsEndCheer();
		end.stage_ranking_data = new CAsEndCheerRankingData[]
		{
			Rank( "111", 900, 1 ),
			Rank( "222", 700, 0 ),
			Rank( "333", 400, 0 ),
		};
		end.drop_item_data = new CAsEndCheerDropItemData[0];
		end.pl_before_experience = 100;
		end.pl_after_experience = 250;
		end.pl_level = 2;
		end.ch_before_experience = 40;
		end.ch_after_experience = 90;
		end.ch_level = 1;
		param.m_CheerParam.SetParam( end );

		CResult1 result1 = new GameObject( "Result1" ).AddComponent<CResult1>();
		result1.Setup();
		Assert.Equal( 2000, result1.TotalScore );
		Assert.Equal( 2, result1.PlayerRank );
		Assert.Equal( 700, result1.PlayerScore );
		Assert.False( result1.IsPlayerMVP );

		CResult2 result2 = new GameObject( "Result2" ).AddComponent<CResult2>();
		result2.Setup( new CMstPlayerExperience(), new CMstCharacterExperience() );
		Assert.Equal( 150, result2.PlayerGetExp );
		Assert.Equal( 50, result2.CharaGetExp );
	}

	private static CAsEndCheerRankingData Rank( string a_Id, int a_Score, int a_Mvp )
	{
		CAsEndCheerRankingData data = new CAsEndCheerRankingData();
		data.usr_player_id = a_Id;
		data.name = "user" + a_Id;
		data.total_score = a_Score;
		data.is_mvp = a_Mvp;
		return data;
	}
}
