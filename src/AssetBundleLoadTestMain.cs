/*
 * Loads one main character from the inspector's head, body and hip IDs and motion ID. Update runs
 * three steps: create and attach the character, wait until it is created and its motion is loaded,
 * then show it and play. After that, Space switches to the stage-win loop motion.
 */
using UnityEngine;
using CustomLitJson;

/// <summary>
/// アセットを自前でロードして、キャラクタをセットアップするテストです。
/// </summary>
public class AssetBundleLoadTestMain : MonoBehaviour
{
	public int m_HeadID;
	public int m_BodyID;
	public int m_HipID;

	public int m_MotionID;

	int m_Step;

	void Start ()
	{
	}

	void Update ()
	{
		CActorManager __manager = CActorManager.Instance;

		switch( m_Step )
		{
		case 0:
			{
				CCharacter __char = __manager.CreateActorComponent<CCharacter>();

				CCharacter.CSetupParameter __param	= new CCharacter.CSetupParameter();
				__param.Create();

				// The three IDs fill slots 0 to 2 of the model list in that order; any slots
				// Create prepared beyond them keep their values.
				int[] __partsID	= new int[]{ m_HeadID, m_BodyID, m_HipID };

				for( int i=0 ; i<__partsID.Length ; i++ )
				{
					__param.m_iModelIDList[i] = __partsID[i];
				}

				__param.m_iMotionID		= m_MotionID;
				__param.m_iCategory		= 1;
				__param.m_sAttachNodeName	= "CharacterNode";

				__manager.AttachMainCharacter( __char, __param );

				m_Step++;
			}
			break;
		case 1:
			{
				CCharacter __char	= __manager.GetMainCharacter<CCharacter>();

				// Both conditions are polled each frame, and the step stays at 1 with nothing
				// shown until both hold.
				if( __char.m_bCreate && __char.IsLoadMotionEnd() )
				{
					// Rendering
					__char.SetActive( true );
					__char.GetMotion().PlayMotion();

					m_Step++;
				}
			}
			break;
		case 2:
			{
				CCharacter __char	= __manager.GetMainCharacter<CCharacter>();

				if( Input.GetKeyDown( KeyCode.Space ) )
				{
					__char.GetMotion().ChangeMotion( (int)CDefine.ANIMATION_NO.STAGE_WIN_LOOP, -1.0f );
				}
			}
			break;
		default:
			break;
		}
	}
}
