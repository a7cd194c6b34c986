/*
 * Loads a main character with the inspector's parts and motion, and shows and plays it once its
 * motion has loaded. Each Space press then moves to the next motion index, and every frame logs
 * whether the main layer's motion has ended.
 */
using UnityEngine;

/// <summary>
/// アセットを通常の経路でロードして、キャラクタをセットアップするテストです。
/// </summary>
public class MotionBlendTestMain : MonoBehaviour
{
	public int m_HeadID;
	public int m_BodyID;
	public int m_HipID;

	public int m_MotionID;
	
	int m_Step;

	int m_ChangeMotIndex;
	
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
				__param.m_iMotionID			= m_MotionID;
				
				__manager.AttachMainCharacter( __char, __param );
				
				m_Step++;
			}
			break;
		case 1:
			{
				CCharacter __char	= __manager.GetMainCharacter<CCharacter>();
				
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
					// The index is bounded by the Animator's parameter count: with 3 parameters,
					// presses play 0, 1 and 2; then 3 is out of range, so it resets and plays 0,
					// leaving the index at 1.
					if( m_ChangeMotIndex < __char.GetAnimator().parameters.Length )
					{
						__char.GetMotion().ChangeMotion( m_ChangeMotIndex, -1.0f );
					}else{
						m_ChangeMotIndex = 0;
						__char.GetMotion().ChangeMotion( m_ChangeMotIndex, -1.0f );
					}
					m_ChangeMotIndex++;
				}

				Debug.Log( "Motion End? -> " + (__char.GetMotion().isMotionEnd( (int)CDefine.ANIMATION_SYNTHESIZE_LAYER.MAIN_LAYER ) ));
			}
			break;
		default:
			break;
		}
	}

}
