/*
 * Debug scene driven by step, advanced one stage per frame from Update. It creates the main
 * character with three model IDs and waits for model, morph and motion loading. It then attaches
 * the character to the character node and plays its motion. Next it starts a BGM track, and after
 * that plays a sound effect on each left or right click.
 */
using UnityEngine;


public class sample : MonoBehaviour {
	
	private int step = 0;
	private int m_iSubProgress = 0;
	
	// Use this for initialization
	void Start () {
	}
	
	private void PartChange() {
		CActorManager actorManager = CMonoSingleton<CActorManager>.Instance;
		// Acts only once creation has reached stage 3; sub-step 0 requests the hip part and
		// sub-step 1 waits for m_bCreate.
		if( step >= 3 ) {
			switch( m_iSubProgress ) {
				case 0: 
					actorManager.GetMainCharacter<CCharacter>().PartLoad( CCharacterBase.CSetupParameter.eResourceType.eRT_HIP , 21);
					m_iSubProgress++; break;
				case 1: 
					if( actorManager.GetMainCharacter<CCharacter>().m_bCreate ) {
						m_iSubProgress++;
					}
					break;
			}
		}
	}
	
	private void CharaCreate() {
		CActorManager actorManager = CMonoSingleton<CActorManager>.Instance;
		Debug.Log(step);
		switch( step ) {
			case 0:
				CCharacter newCharacter = actorManager.CreateActorComponent<CCharacter>();
				CCharacter.CSetupParameter param = new CCharacter.CSetupParameter();
				
				param.Create();
				int[] iModelID = {1,2,3};
				for( int i=0; i<iModelID.Length; i++ ) {
					param.m_iModelIDList[i] = iModelID[i];
				}
				param.m_iCategory	= 1;
				param.m_iMotionID	= 1;
				param.m_iMorphID	= 1;
				
				actorManager.AttachMainCharacter( newCharacter, param );
				
				step++; break;
			case 1:
				CCharacter chara = actorManager.GetMainCharacter<CCharacter>();
				// All three conditions must hold in the same frame; until then this stage repeats.
				if( chara.m_bCreate && chara.IsLoadMorphEnd() && chara.IsLoadMotionEnd() ) {
					
					chara.Attach( null, "CharacterNode" );
					chara.GetMotion().PlayMotion();
					
					chara.SetActive( true );
					step++;
				}
			
				break;
			
			case 2:
				
				CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_BGM , 5 , 1 , false );
				
				step++;
				break;
			
			case 3:
				
				if( Input.GetMouseButtonDown( 0 ) ) {
					CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE , 7 , 1 , false );
				}
				else if( Input.GetMouseButtonDown( 1 ) ) {
					// Same effect ID as the left click, with 2 instead of 1 as the third argument.
					CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE , 7 , 2 , false );
				}
				
				break;
				
			default:break;
		}
	}
	
	// Update is called once per frame
	void Update () {
		CharaCreate();
	}
}
