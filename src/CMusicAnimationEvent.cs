/*
 * Plays sound effects on the music channel when called, presumably from animation events.
 * PlaySkillSound picks one of three sound IDs from ActiveSkillNum. PlayDropSound picks one from
 * DropRarelity, which CMusicCheckPoint.Setup fills from the treasure ID.
 */
using UnityEngine;

//==============================================================================
//	クラス定義
//==============================================================================
public class CMusicAnimationEvent : MonoBehaviour {

	public int ActiveSkillNum = 0;
	public int DropRarelity = 0;



	public void PlaySound( int soundID)
	{
		CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, (int)CSoundManager.eSourceBaseID.eSB_MUSIC, soundID);
	}

	public void PlaySkillSound()
	{

		if(ActiveSkillNum <= 0)
			PlaySound(74);	

		else if(ActiveSkillNum < 3)
			PlaySound(75);	

		else
			PlaySound(76);	
	}

	public void PlayDropSound()
	{
		// Rarities other than 1, 2, 3 and 99, including 0, play nothing.
		switch(DropRarelity)
		{
		case 1:
		case 2:
			PlaySound(87);	
			break;

		case 3:
			PlaySound(88);	
			break;

		case 99:
			PlaySound(89);	
			break;
		}
	}

}
