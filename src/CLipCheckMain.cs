/*
 * Lets a tester check a character's lip sync by keyboard. Update creates a main character with
 * model, lip and voice data on the first frame, then waits until it is created and its motion and
 * morph have loaded before showing it and playing its motion. After that, A restarts the lip from
 * 0, S stops it, D toggles pause, and F steps to the next lip entry, wrapping to 0.
 */
using UnityEngine;

/// <summary>
/// リップ口パク確認
/// </summary>
public class CLipCheckMain : MonoBehaviour
{
	/// <summary>
	/// ステップ
	/// </summary>
	enum eSTEP
	{
		eLOAD = 0,
		eCREATE,
		eEND,
	};
	
	eSTEP		step;
	
	/// <summary>
	/// Pause state passed to PauseLip; A clears it, so the next D press pauses again.
	/// </summary>
	bool bPause;

	int index;
	void Update ()
	{
		CActorManager actorManager = CMonoSingleton<CActorManager>.Instance;
		switch( step )
		{
		case eSTEP.eLOAD:			// 読み込み開始
			{
				CreateCharactor();	//キャラクター作成
				step++;
			}
			break;
		case eSTEP.eCREATE:			// リソース読み込み待ち
			{
				CCharacter character = actorManager.GetMainCharacter<CCharacter>();
				if( character.m_bCreate &&
				    character.IsLoadMotionEnd() &&
					character.IsLoadMorphEnd() )
				{
					// Rendering
					character.SetActive( true );
					character.GetMotion().PlayMotion();
					
					step++;
				}
			}
			break;
		case eSTEP.eEND:		//再生、再生待ち
			{
				CCharacter character = actorManager.GetMainCharacter<CCharacter>();
				//「A」キーで最初から口パク再生
				if( Input.GetKeyDown( KeyCode.A ) )
				{
					character.PlayLip(0.0f);
					bPause = false;
				}
				//「s」キーで口パク停止
				if( Input.GetKeyDown( KeyCode.S ) )
				{
					character.StopLip(0.0f);
				}
				//「d」キーで口パク一時停止
				if( Input.GetKeyDown( KeyCode.D ) )
				{
					bPause = !bPause;
					character.PauseLip(bPause);
				}
				//「f」キーで口パク切り替え
				if( Input.GetKeyDown( KeyCode.F ) )
				{
					index++;
					int num = character.GetLip().GetData().GetDataNum();
					// With 3 entries, presses move 0 to 1, 1 to 2, then 2 to 3, which wraps to 0;
					// the first press never picks 0 because index starts there.
					if (index >= num) 
					{
						index = 0;	
					}
					character.ChangeLip(index);

					character.PlayLip(0.0f);
				}
			}
		break;
		}
	}

	/// <summary>
	/// キャラクター作成
	/// </summary>
	void CreateCharactor()
	{
		CActorManager actorManager = CMonoSingleton<CActorManager>.Instance;
		//基底
		CCharacter chr1 = actorManager.CreateActorComponent<CCharacter>();
		//量産に必要な情報を作成キャラクターデータ-> paramに入れる
		CCharacter.CSetupParameter param1 = new CCharacter.CSetupParameter();
		param1.Create();
		int[] partsID	= new int[]{ 12, 13, 11 , 0};//頭、身体、足などの量産に必要な情報
		// Written into the list that Create built, so the slots after these four keep their defaults.
		partsID.CopyTo( param1.m_iModelIDList, 0 );
		param1.m_iCategory			= 1;
		param1.m_iLipID				= 39;
		param1.m_iVoiceID			= 14;
		param1.m_uiClassNum			= 2;
		param1.m_sAttachNodeName	= "CharacterNode";
		
		//今まで作ったparam情報をキャラクター量産へ渡す
		actorManager.AttachMainCharacter(chr1, param1);
	}
}
