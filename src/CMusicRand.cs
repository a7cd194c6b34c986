/*
 * Wraps PhpMtRand so a random sequence can resume. SetSeed reseeds and then discards as many
 * values as the saved m_RandIndex. GetRandValue draws from Range(0, 9999), and GetIndex reports
 * the generator's index minus one.
 */
using System;

public class CMusicRand
{
	private PhpMtRand mt_rand = new PhpMtRand();

	public CMusicRand () 
	{
		//初期化
	}

	/// <summary>
	/// シード値の設定
	/// </summary>
	/// <param name="a_Seed"></param>
	public void SetSeed( int a_Seed )
	{
		mt_rand.SetSeed( a_Seed );

		CMusicParameter param = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );

		for( int i = 0; i < param.m_RandIndex; i++ )
		{
			mt_rand.uint32();
		}
	}

	/// <summary>
	/// ランダム値の取得
	/// </summary>
	/// <returns></returns>
	public int GetRandValue()
	{
		return mt_rand.Range( 0, 9999 );
	}

	/// <summary>
	/// 値の取得回数(CMusicParameter保存用)
	/// </summary>
	/// <returns></returns>
	public int GetIndex()
	{
		return mt_rand.GetIndex() - 1;
	}
}
