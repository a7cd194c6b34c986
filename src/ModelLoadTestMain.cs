/*
 * Sets up a main character and a second character, each with its own parts, morph, lip and voice
 * IDs. Once both have loaded, it shows them, gives each a lip, and has the second copy the first
 * one's lip. The main character is reached through GetMainCharacter, and the second only through
 * the handle Attach returned. Afterwards, Space plays both lips from 0, A calls ResetCopyLip on
 * the second, and S plays only the second's lip.
 */
using UnityEngine;

/// <summary>
/// アセットを通常の経路でロードして、キャラクタをセットアップするテストです。
/// </summary>
public class ModelLoadTestMain : MonoBehaviour
{
	public int m_HeadID;
	public int m_BodyID;
	public int m_HipID;

	public int m_PartsHipID;

	int m_Step;

	int m_iSubCharaHandle = -1;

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
				
				int[] __partsID	= new int[]{ m_HeadID, m_BodyID, m_HipID };
				
				for( int i=0 ; i<__partsID.Length ; i++ )
				{
					__param.m_iModelIDList[i] = __partsID[i];
				}

				__param.m_iCategory			= 1;
				__param.m_sAttachNodeName	= "CharacterNode";

				__param.m_iMorphID	= 1;
				__param.m_iLipID	= 65;
				__param.m_iVoiceID	= 9;

				__manager.AttachMainCharacter( __char, __param );
				
				// サブキャラクタを複製する時のサンプル
				{
					__char = __manager.CreateActorComponent<CCharacter>();
					
					__param	= new CCharacter.CSetupParameter();
					__param.Create();
					
					__partsID	= new int[]{ 18, 19, 17 };
					
					for( int i=0 ; i<__partsID.Length ; i++ )
					{
						__param.m_iModelIDList[i] = __partsID[i];
					}
					
					__param.m_iCategory			= 1;
					__param.m_sAttachNodeName	= "CharacterNodeSub";
					
					__param.m_iMorphID	= 5;
					__param.m_iLipID	= 159;
					__param.m_iVoiceID	= 9;
					
					// The returned handle is kept in m_iSubCharaHandle; it is the only way later
					// steps find this character.
					m_iSubCharaHandle = __manager.Attach( __char, __param );
				}

				m_Step++;
			}
			break;
		case 1:
			{
				CCharacter __char		= __manager.GetMainCharacter<CCharacter>();
				CCharacter __otherChar	= __manager.GetActor( m_iSubCharaHandle ) as CCharacter;
				
				// Both must report loaded before either is shown, so neither appears alone.
				if( __char.IsLoadEnd() && __otherChar.IsLoadEnd() )
				{
					__char.SetActive( true );
					__otherChar.SetActive( true );

					__char.ChangeLip( 157 );
					__otherChar.ChangeLip( 388 );

					// __char の口パクを __otherChar にコピーする
					{
						// Called after both ChangeLip calls in the same frame.
						__otherChar.CopyLip( __char );
					}
					m_Step++;
				}
			}
			break;
		case 2:
			{
				if( Input.GetKeyDown( KeyCode.Space ) )
				{
					CCharacter __char		= __manager.GetMainCharacter<CCharacter>();
					CCharacter __otherChar	= __manager.GetActor( m_iSubCharaHandle ) as CCharacter;
					
					__char.PlayLip( 0.0f );
					__otherChar.PlayLip( 0.0f );
				}

				if( Input.GetKeyDown( KeyCode.A ) )
				{
					CCharacter __otherChar	= __manager.GetActor( m_iSubCharaHandle ) as CCharacter;

					__otherChar.ResetCopyLip();
				}
				if( Input.GetKeyDown( KeyCode.S ) )
				{
					CCharacter __otherChar	= __manager.GetActor( m_iSubCharaHandle ) as CCharacter;
					
					__otherChar.PlayLip( 0.0f );
				}
			}
			break;
		default:
			break;
		}
	}
}
