/// <summary>
/// Runs the post-live result scene as a state machine that moves one step per frame. Update
/// advances m_Step through eSTEP, mostly by incrementing it, so the enum order is the flow order.
/// It loads master tables, the result resource data and the music jacket, and requests result data
/// through m_Network. It then builds the character, background and effect actors and fades in.
/// After that it walks the result panels, the optional event panel, the costume dialog, the friend
/// request and the unlocked-story prompt, then fades out and changes scene. OnScreenClick supplies
/// the taps that release the panel and dialog steps.
/// </summary>
public class CResultMain : CSceneBase
{
	/// <summary>
	/// Wherever Update uses m_Step++, steps run in declaration order, so inserting or reordering a
	/// value changes the flow. eDIALOG_CHECK has no case in Update and is left only through
	/// OnScreenClick.
	/// </summary>
	private enum eSTEP
	{
		eSTART,
		eMST_WAIT,
		ePARAM_WAIT,
		eTUTORIAL_LOAD,

		eTUTORIAL_LOAD_WAIT,
		eRESOURCE_WAIT,
		eSETUP_WAIT,
		eSTART_FADE_WAIT,

		eSTART_TUTORIAL,
		eWAIT_TUTORIAL,
		ePLAYRANKSE,
		eRESULT1,

		eRESULT2,
		eRESULT2_WAIT,
		eRESULTEVENT,
		eRESULTEVENT_WAIT,

		eDIALOG_CHECK,
		eDIALOG,
		eCHECK_FRIENDREQ,
		eFRIENDREQ_WAIT,

		eFRIENDREQUEST,
		eFRIENDREQUEST_WAIT,
		eSTORY_CHECK,
		eSTOPRY_CHECK_IN,

		eSTOPRY_CHECK_WAIT,
		eEND_FADE_IN,
		eEND_FADE_WAIT,
		eCHANGE_SCENE,
	}

	/// <summary>
	/// Indexes into m_iActorHandle. eMAX is the array length, so a new actor kind must go before
	/// it.
	/// </summary>
	private enum eACTOR
	{
		eBG,
		eCHARA,
		eEFFECT,
		eMAX,
	}

    /// <summary>
    /// Both flags start true, so the eRESULT1 and eRESULT2_WAIT steps hold until OnScreenClick
    /// clears them.
    /// </summary>
    public CResultMain()
    {
        m_bResult1 = true;
        m_bResult2 = true;
    }

	/// <summary>
	/// Hides the shared background object for the whole result scene.
	/// </summary>
	private void Start()
	{
		CMonoSingleton<CBackGroundObject>.Instance.SetObjectActive(false);
	}

	private void Update()
	{
		// Each case checks its condition once per frame and advances only when the condition
		// holds. A case that reaches break without advancing simply waits for a later frame.
		switch( m_Step )
		{
			case (int)eSTEP.eSTART:
				// Waits for any earlier request on m_Network to finish, because Request ignores
				// new calls while one is pending.
				if( m_Network.isRequest() == false )
				{
					m_JsonHandle = CMonoSingleton<CResourceManager>.Instance.Load( 11,8 );
					CMonoSingleton<CSaveDataManager>.Instance.Load<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );
					// When no live result is stored, DummyInit runs so the play_rank write below
					// and the later reads of m_EndLive have an object to use.
					if (CMonoSingleton<CParamManager>.Instance.m_MusicParam.m_EndLive == null){
						CMonoSingleton<CParamManager>.Instance.m_MusicParam.DummyInit();
					}
					// play_rank is computed before the result request is sent. Every later lookup
					// of result resources and the rank sound effect reads this value.
					CMonoSingleton<CParamManager>.Instance.m_MusicParam.m_EndLive.play_rank = GetPlayRank();
					m_Network.Request( (int)CResultNetwork.eREQUEST_TYPE.eREQUEST_TO_RESULT );

					int i;
					// Requests each master table in m_MstList. Release frees the same list, so the
					// two stay paired.
					for( i = 0 ; i < m_MstList.Length ; i ++ )
					{
						CMonoSingleton<CTableManager>.Instance.LoadRequest( m_MstList[i] );
					}
					CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_BGM , (int)CSoundManager.eSoundBGM.eSB_RESULT , (int)CSoundManager.eResultBGM.eRB_RESULT , true , 0 , false , 0 );

					m_Step ++;
				}
				break;
			case (int)eSTEP.eMST_WAIT:
				// bWait becomes false if the table manager still reports isLoad, if the JSON
				// handle has not finished, or if a network request is pending. All three must be
				// clear in the same frame.
				bool bWait = true;
				if( CMonoSingleton<CTableManager>.Instance.isLoad() == true )
				{
					bWait = false;
				}
				if( CMonoSingleton<CResourceManager>.Instance.IsLoadEnd( m_JsonHandle ) == false )
				{
					bWait = false;
				}
				if( m_Network.isRequest() == true )
				{
					bWait = false;
				}
				if( bWait == true )
				{
					// The experience tables are kept here for m_Result2.Setup in eRESOURCE_WAIT.
					m_PlayerExp = CMonoSingleton<CTableManager>.Instance.m_MstPlayerExperience;
					m_CharacterExp = CMonoSingleton<CTableManager>.Instance.m_MstCharacterExperience;

					string table_data = CMonoSingleton<CResourceManager>.Instance.GetTableData( m_JsonHandle );

					// The result resource data is looked up later through GetData by character,
					// class and rank. It supplies camera and character motion, lip and voice
					// packs, and placement.
					m_ResultResource = CHTLoadResourceManager.GetInstance().Deserialize<CResultResource>(table_data, "CResultMain::Update()");

					// Starts the friend request panel's setup. ePARAM_WAIT waits for IsSetEnd.
					m_FriendRequest.SetNow();

					m_Step ++;
				}
				break;

			case (int)eSTEP.ePARAM_WAIT:
				// Needs both the music list load and the friend panel setup before the jacket
				// resource for the selected song is requested.
				if( m_MusicList.IsLoadEnd() == true && m_FriendRequest.IsSetEnd() )
				{
					//音楽一覧セットアップ
					m_MusicList.SetMusicList();
					//音楽一覧からジャケットの情報を取得
					CMusicListParam.CMusicData music_data = CMonoSingleton<CParamManager>.Instance.m_MusicListParam.GetMusicSelectParam();
					m_JacketUIHandle = CMonoSingleton<CResourceManager>.Instance.Load((int)CResourceManager.eLABEL_TYPE.eLABEL_TYPE_MUSIC_JACKET_UIRESOURCE_DATA , music_data.m_JacketID );

					m_Step ++;
				}
				break;
			case (int)eSTEP.eTUTORIAL_LOAD:
				// m_bTutorial records whether the result-start story tutorial was loaded. It later
				// decides whether the scene is paused and whether the tutorial steps run.
				m_bTutorial = CMonoSingleton<CTutorialMain>.Instance.TutorialLoad( (int)CTutorialMain.eTUTORIAL_ID.eTI_STORY , (int)CTutorialMain.eSTORY_ID.resultstart );
				m_Step++;
				break;
			case (int)eSTEP.eTUTORIAL_LOAD_WAIT:
				if( CMonoSingleton<CTutorialMain>.Instance.IsEnd() == true )
				{
					m_Step++;
				}
				break;
			case (int)eSTEP.eRESOURCE_WAIT:
				// Once the jacket is ready, this single frame builds all scene content. The actors
				// are only attached here; their loading is checked in eSETUP_WAIT.
				if( CMonoSingleton<CResourceManager>.Instance.IsLoadEnd( m_JacketUIHandle) == true )
				{

					CMusicListParam.CMusicData music_data = CMonoSingleton<CParamManager>.Instance.m_MusicListParam.GetMusicSelectParam();
					m_Result1.Setup();
					m_Result2.Setup( m_PlayerExp , m_CharacterExp);

					// The prompt gets one block per unlocked story with its title, sub-number and
					// subtitle. m_StoryDialog is created now but shown only at eSTOPRY_CHECK_IN.
					string message = "新たなストーリーが解放されました！\nストーリー選択画面へ遷移しますか？\n" ;

					int[] story_ids = CMonoSingleton<CParamManager>.Instance.m_MusicParam.m_EndLive.mst_story_ids;
					if(story_ids.Length >= 1){
						CMstStory story = CMonoSingleton<CTableManager>.Instance.m_MstStory;
						for(int i = 0 ; i < story_ids.Length ; i++ )
						{
							int story_id = story_ids[i];
							string title = story.GetStoryTitle(story_id);
							string storyNo = story.GetStorySubNo(story_id);
							string subTitle = story.GetStorySubTitle(story_id);
							message += "\n「" + title + "」\n" + storyNo + " " + subTitle;
						}
					}

					m_StoryDialog.Create(message , CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO);


					CAsGetMyCharacter my_character = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
					int chrId = my_character.mst_character_id;
					int classId = my_character.mst_class_id;
					int rank = CMonoSingleton<CParamManager>.Instance.m_MusicParam.m_EndLive.play_rank;

					// The character id, class id and play rank select the camera motion, character
					// motion, lip and voice packs and placement for this result.
					CResultResource.CData resRes = m_ResultResource.GetData(chrId , classId , rank);

					m_Camera.LoadMotion(resRes.CamMot);

					//キャラ作成
					CCharacter NewCharaController = CMonoSingleton<CActorManager>.Instance.CreateActorComponent<CCharacter>();
					CCharacter.CSetupParameter charasetup = new CCharacter.CSetupParameter();
					int[] iModelIDList = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolResourceID();
					int[] iColorIDList = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolWearColorID();
					NewCharaController.SetAccPartsID(CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolEquipAccessoryPartID());

					charasetup.Create();
					// Copies each clothing part's model id into the setup parameter at the same
					// index.
					charasetup.m_iModelIDList[(int)CCharacter.ePARTS_CLOTH.eHEAD] = iModelIDList[(int)CCharacter.ePARTS_CLOTH.eHEAD];
					charasetup.m_iModelIDList[(int)CCharacter.ePARTS_CLOTH.eTORSO] = iModelIDList[(int)CCharacter.ePARTS_CLOTH.eTORSO];
					charasetup.m_iModelIDList[(int)CCharacter.ePARTS_CLOTH.eUPPER] = iModelIDList[(int)CCharacter.ePARTS_CLOTH.eUPPER];
					charasetup.m_iModelIDList[(int)CCharacter.ePARTS_CLOTH.eLOWER] = iModelIDList[(int)CCharacter.ePARTS_CLOTH.eLOWER];
					charasetup.m_iModelIDList[(int)CCharacter.ePARTS_CLOTH.eFOOT] = iModelIDList[(int)CCharacter.ePARTS_CLOTH.eFOOT];
					charasetup.m_iModelIDList[(int)CCharacter.ePARTS_CLOTH.eACCESORY] = iModelIDList[(int)CCharacter.ePARTS_CLOTH.eACCESORY];
					charasetup.m_iModelIDList[(int)CCharacter.ePARTS_CLOTH.eACCESORY2] = iModelIDList[(int)CCharacter.ePARTS_CLOTH.eACCESORY2];
					//颜色设定
					charasetup.m_iColorIDList[(int)CCharacter.ePARTS_COLOR.eHEAD] = iColorIDList[(int)CCharacter.ePARTS_CLOTH.eHEAD];
					charasetup.m_iColorIDList[(int)CCharacter.ePARTS_COLOR.eTORSO] = iColorIDList[(int)CCharacter.ePARTS_CLOTH.eTORSO];
					charasetup.m_iColorIDList[(int)CCharacter.ePARTS_COLOR.eUPPER] = iColorIDList[(int)CCharacter.ePARTS_CLOTH.eUPPER];
					charasetup.m_iColorIDList[(int)CCharacter.ePARTS_COLOR.eLOWER] = iColorIDList[(int)CCharacter.ePARTS_CLOTH.eLOWER];
					charasetup.m_iColorIDList[(int)CCharacter.ePARTS_COLOR.eFOOT] = iColorIDList[(int)CCharacter.ePARTS_CLOTH.eFOOT];
					charasetup.m_iColorIDList[(int)CCharacter.ePARTS_COLOR.eACCESORY] = iColorIDList[(int)CCharacter.ePARTS_CLOTH.eACCESORY];
					charasetup.m_iColorIDList[(int)CCharacter.ePARTS_COLOR.eACCESORY2] = iColorIDList[(int)CCharacter.ePARTS_CLOTH.eACCESORY2];

					charasetup.m_iMusicMotionID = resRes.ChrMot;
					charasetup.m_iCategory = (int)CResourceList.eCATEGORY.MSTID;	// 必須カテゴリ
					charasetup.m_iLipID = resRes.LipPack;
					charasetup.m_iVoiceID = resRes.VoicePack;
					UnityEngine.Debug.Log("voice:" + charasetup.m_iVoiceID);
					charasetup.m_iMstIdolID = my_character.mst_character_id;
					// The class id is turned into a zero-based class number; for example,
					// mst_class_id 1 gives 0.
					charasetup.m_uiClassNum = (uint)(my_character.mst_class_id - 1);

					// Handles are stored by eACTOR so that later steps, ScenePause and Release can
					// find each actor.
					m_iActorHandle[(int)eACTOR.eCHARA] = CMonoSingleton<CActorManager>.Instance.Attach( NewCharaController , charasetup );

					//BG
					CActorShape bgActorController = CMonoSingleton<CActorManager>.Instance.CreateActorComponent<CActorShape>();
					CActorShape.CSetupParameter bgsetup = new CActorShape.CSetupParameter();
					bgsetup.Create();
					bgsetup.m_iModelIDList[0] =  music_data.m_BGresourceID;
					bgsetup.m_iCategory = (int)CResourceList.eCATEGORY.BG;
					bgsetup.m_sAttachNodeName = "3D";
					// A background motion is set only when the song data has a positive motion id.
					// Otherwise the setup keeps its default.
					if( music_data.m_BGMotRerouceID > 0 )
					{
						bgsetup.m_iMotionID = music_data.m_BGMotRerouceID;
					}

					m_iActorHandle[(int)eACTOR.eBG] =CMonoSingleton<CActorManager>.Instance.Attach( bgActorController , bgsetup );


					// The effect actor uses the fixed model id 55 in the DANCE category and is
					// attached under the same node as the background.
					CActorShape effectActorController = CMonoSingleton<CActorManager>.Instance.CreateActorComponent<CActorShape>();
					CActorShape.CSetupParameter effectsetup = new CActorShape.CSetupParameter();

					effectsetup.Create();
					effectsetup.m_iModelIDList[0] = 55;// ここ ベタ設定
					effectsetup.m_iCategory = (int)CResourceList.eCATEGORY.DANCE;
					effectsetup.m_sAttachNodeName = "3D";

					m_iActorHandle[(int)eACTOR.eEFFECT] = CMonoSingleton<CActorManager>.Instance.Attach( effectActorController , effectsetup );

					m_Step ++;
				}

				break;

			case (int)eSTEP.eSETUP_WAIT:
			{
				// Fading starts only in a frame where the background, the effect, the character
				// and the camera motion have all finished loading.
				bool bFadeStart = true;

				if( CMonoSingleton<CActorManager>.Instance.IsLoadEnd( m_iActorHandle[(int)eACTOR.eBG] ) == false )
				{
					bFadeStart = false;
				}
				if( CMonoSingleton<CActorManager>.Instance.IsLoadEnd( m_iActorHandle[(int)eACTOR.eEFFECT] ) == false )
				{
					bFadeStart = false;
				}

				CCharacter charaActor = CMonoSingleton<CActorManager>.Instance.GetActor( m_iActorHandle[ (int)eACTOR.eCHARA ] ) as CCharacter;
				if( charaActor.IsLoadEnd() == false )
				{
					bFadeStart = false;
				}

				if( m_Camera.IsLoadEnd() == false )
				{
					bFadeStart = false;
				}

				if( bFadeStart == true )
				{

					CAsGetMyCharacter my_character = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
					int chrId = my_character.mst_character_id;
					int classId = my_character.mst_class_id;
					int rank = CMonoSingleton<CParamManager>.Instance.m_MusicParam.m_EndLive.play_rank;

					// Looks up the same resource entry as eRESOURCE_WAIT, to place and animate the
					// character.
					CResultResource.CData resRes = m_ResultResource.GetData(chrId , classId , rank);

					CActorBase BG = CMonoSingleton<CActorManager>.Instance.GetActor( m_iActorHandle[ (int)eACTOR.eBG ] );
					BG.SetActive(true);
					CActorBase Effect = CMonoSingleton<CActorManager>.Instance.GetActor( m_iActorHandle[ (int)eACTOR.eEFFECT ] );
					Effect.SetActive(true);


					CCharacter chara = CMonoSingleton<CActorManager>.Instance.GetActor( m_iActorHandle[ (int)eACTOR.eCHARA ] ) as CCharacter;
					chara.SetPosition( resRes.OffsetX , resRes.OffsetY , resRes.OffsetZ , 0.0f , 0 );
					// AngleAxis takes degrees, so RotateY turns the character around the world up
					// axis by that many degrees.
					UnityEngine.Quaternion rotate = UnityEngine.Quaternion.AngleAxis(resRes.RotateY, new UnityEngine.Vector3(0, 1, 0));
					chara.SetRotate(rotate , 0.0f , 0 );
					chara.SetActive(true);
					// m_Result2 receives the character actor here, after it has loaded and been
					// activated.
					m_Result2.m_ActorChara = chara;

					UnityEngine.Debug.Log("chara pos x:" + resRes.OffsetX + " y:" + resRes.OffsetY + " z:" + resRes.OffsetZ );

					chara.GetMusicMotion().PlayMotion();


					CAsGetMyCharacter ccharacterData = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
					int cchrId = ccharacterData.mst_character_id;
					int cclassId = ccharacterData.mst_class_id;
					int crank = CMonoSingleton<CParamManager>.Instance.m_MusicParam.m_EndLive.play_rank;

					CResultResource.CData cresRes = m_ResultResource.GetData(cchrId , cclassId , crank);

					// The lip cue from the resource entry is set first. PlayLip then starts it at
					// time 0, together with the camera motion.
					chara.ChangeLip(resRes.QueID);

					BG.GetMotion().PlayMotion();


					//カメラモーション
					m_Camera.Play();
					chara.PlayLip(0f);

					//フェードイン終了を待つ
					CMonoSingleton<CFadeManager>.Instance.SetColor( 255, 255, 255 );
					CMonoSingleton<CFadeManager>.Instance.FadeOut( 1.0f , 0 );

					// When a tutorial is loaded, motions, lip sync and particles are frozen so the
					// tutorial plays over a still scene. eWAIT_TUTORIAL resumes them.
					if( m_bTutorial == true )
					{
						ScenePause(true);
					}
					m_Step ++;
				}
			}
				break;
			case (int)eSTEP.eSTART_FADE_WAIT:
				if( CMonoSingleton<CFadeManager>.Instance.IsFade() == false )
				{
					// Shows the first result panel. Without a tutorial, the two tutorial steps are
					// skipped and the rank sound plays next.
					m_Result1.PlayAnimation(true);

					if( m_bTutorial == true )
					{
						m_Step ++;
					}
					else
					{
						m_Step = (int)eSTEP.ePLAYRANKSE;
					}
				}
				break;
			case (int)eSTEP.eSTART_TUTORIAL:
				// The tutorial starts only once the first result panel reports its animation as
				// playing.
				if( m_Result1.IsPlayingAnimation() == true )
				{
					CMonoSingleton<CTutorialMain>.Instance.TutorialStart((int)CTutorialMain.eTUTORIAL_ID.eTI_STORY, (int)CTutorialMain.eSTORY_ID.resultstart);
					m_Step ++;
				}
				break;
			case (int)eSTEP.eWAIT_TUTORIAL:
				if( CMonoSingleton<CTutorialMain>.Instance.IsEnd() == true )
				{
					ScenePause(false);
					m_Step ++;
				}
				break;
			case (int)eSTEP.ePLAYRANKSE :
			{
				CMusicParam musicParam = CMonoSingleton<CParamManager>.Instance.m_MusicParam;
				// score_rank inverts play_rank. Rank 1 gives 6 and the party sound, and rank 2
				// gives 5 and the good sound. Ranks 3 and 4 give 4 and 3 and the nice sound. Ranks
				// 5 and 6 match no branch and play nothing.
				int score_rank = 7 - musicParam.m_EndLive.play_rank;
				if(score_rank >= 6){
					CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE, (int)CSoundManager.eSoundSESE.eSB_GACHA, (int)CSoundManager.eGachaSE.eGS_PARTY, false, 0, false, 0);
				}else if(score_rank >= 5){
					CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE, (int)CSoundManager.eSoundSESE.eSB_GACHA, (int)CSoundManager.eGachaSE.eGS_GOOD, false, 0, false, 0);
				}else if(score_rank >= 3 && musicParam.m_EndLive.play_rank <= 4){
					CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE, (int)CSoundManager.eSoundSESE.eSB_GACHA, (int)CSoundManager.eGachaSE.eGS_NICE, false, 0, false, 0);
				}else if(score_rank >= 0 && musicParam.m_EndLive.play_rank <= 2){
					CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE, (int)CSoundManager.eSoundSESE.eSB_GACHA, (int)CSoundManager.eGachaSE.eGS_OK, false, 0, false, 0);
				}
				m_Step ++;
			}
			break;
			case (int)eSTEP.eRESULT1:
				// Held until OnScreenClick clears m_bResult1; then the first panel is swapped for
				// the second.
				if( m_bResult1 == false )
				{
					m_Result1.PlayAnimation(false);
					m_Result2.PlayAnimation(true);
					m_Step = (int)eSTEP.eRESULT2;
				}
				break;
			case (int)eSTEP.eRESULT2:
				// Experience counting starts once the second panel's animation is playing.
				if( m_Result2.IsPlayingAnimation() == true )
				{
					m_Result2.StartExpAnim();
					m_Step ++;
				}
				break;
			case (int)eSTEP.eRESULT2_WAIT:
				// While the experience animation runs, a tap ends it early and sets m_bResult2
				// back to true, so that same tap does not also move on. A tap after the animation
				// stops continues to the event panel or the dialog check.
				if( m_Result2.isPlaying == true )
				{
					if( m_bResult2 == false )
					{
						m_Result2.EndExpAnim();
						m_bResult2 = true;
					}
				}
				else
				{
	                if ( m_bResult2 == false )
	                {
	                    // A nonzero selected event id sends the flow to the event panel. The panel
	                    // is filled from the live result and shown in place of the second panel.
	                    if( CMonoSingleton<CParamManager>.Instance.m_EventParam.m_SelectMstEventID != 0)
	                    {
	                        CResultEvent.stEventResultParameter eventParam = new CResultEvent.stEventResultParameter();
	                        CAsEndLive EndLive = CMonoSingleton<CParamManager>.Instance.m_MusicParam.m_EndLive;
	                        eventParam.m_GetPoint = EndLive.event_get_point;
	                        eventParam.m_CosPoint = EndLive.event_wear_bonus;
	                        eventParam.m_NowReward = EndLive.event_get_item;
	                        eventParam.m_NextReward = EndLive.event_next_item;
	                        eventParam.m_TotalPoint = EndLive.event_point;

	                        m_ResultEvent.StartFunc(eventParam , m_JacketUIHandle);
	                        m_Result2.PlayAnimation(false);
	                        m_ResultEvent.PlayAnimation(true);
	                        m_Step = (int)eSTEP.eRESULTEVENT;
	                    }
	                    else
	                    {
	                        m_Step = (int)eSTEP.eDIALOG_CHECK;
	                    }
	                }
				}
				break;
			case (int)eSTEP.eRESULTEVENT:
				// eRESULTEVENT waits for the event panel to start playing. eRESULTEVENT_WAIT then
				// waits until the panel reports IsEndFunc.
				if( m_ResultEvent.IsPlayingAnimation() == true )
				{
					m_Step ++;
				}
				break;
			case (int)eSTEP.eRESULTEVENT_WAIT:
				if( m_ResultEvent.IsEndFunc() == true )
				{
					m_Step = (int)eSTEP.eDIALOG_CHECK;
				}
				break;

			case (int)eSTEP.eDIALOG:
				// Entered from OnScreenClick when the live result has wear_move set. Advances to
				// the friend request check when that dialog ends.
				if( m_ResultDialog.IsEnd() == true )
				{
					m_Step ++;
				}
				break;
			case (int)eSTEP.eCHECK_FRIENDREQ:
				if( EnableFriendRequest() == true )
				{
                    // Hides whichever panel is on screen, the event panel or the second result
                    // panel, before the friend request panel is shown.
                    if( CMonoSingleton<CParamManager>.Instance.m_EventParam.m_SelectMstEventID != 0)
                    {
    					m_ResultEvent.PlayAnimation(false);
                    }
                    else
                    {
    					m_Result2.PlayAnimation(false);
                    }

					m_FriendRequest.PlayAnimation(true);
					m_Step++;
				}
				else
				{
					m_Step = (int)eSTEP.eSTORY_CHECK;
				}
				break;
			case (int)eSTEP.eFRIENDREQ_WAIT:
				// Any button status other than yes or no keeps this step waiting.
				switch( m_FriendRequest.GetButtonStatus() )
				{
				case CResultFriendRequest.eBUTTON_STATUS.eYES:
					m_FriendRequest.PlayAnimation(false);
					m_Step ++;
					break;
				case CResultFriendRequest.eBUTTON_STATUS.eNO:
					m_FriendRequest.PlayAnimation(false);
					m_Step = (int)eSTEP.eSTORY_CHECK;
					break;
				}
				break;
			case (int)eSTEP.eFRIENDREQUEST:
				// Sends the friend request to the assist user stored in save data. The next step
				// waits for the network to finish.
				m_Network.Request( (int)CResultNetwork.eREQUEST_TYPE.eREQUEST_TO_SENDFRIENDREQUEST );
				m_Step++;
				break;
			case (int)eSTEP.eFRIENDREQUEST_WAIT:

				if( m_Network.isRequest() == false )
				{
					m_Step ++;
				}
				break;
			case (int)eSTEP.eSTORY_CHECK:
			{
				int[] story_ids = CMonoSingleton<CParamManager>.Instance.m_MusicParam.m_EndLive.mst_story_ids;
				// With no unlocked stories, the story prompt is skipped and the scene returns to
				// music select.
				if(story_ids.Length >= 1)
				{
					m_Step++;
				}else{
					m_iSceneID = (int)CSceneManager.eSCENE_ID.SCENE_ID_SELECT_MUSIC;
					m_Step = (int)eSTEP.eEND_FADE_IN;
				}
				break;
			}
			case (int)eSTEP.eSTOPRY_CHECK_IN:
				m_StoryDialog.PlayViewAnimation( true );
				m_Step++;
				break;
			case (int)eSTEP.eSTOPRY_CHECK_WAIT:
				// OK chooses the story scene and NO chooses music select. Until either is pushed,
				// this step keeps waiting.
				if( m_StoryDialog.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK )
				{
					m_iSceneID = (int)CSceneManager.eSCENE_ID.SCENE_ID_STORY;
					m_StoryDialog.PlayViewAnimation( false );
					m_Step = (int)eSTEP.eEND_FADE_IN;
				}
				else if( m_StoryDialog.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO )
				{
					m_iSceneID = (int)CSceneManager.eSCENE_ID.SCENE_ID_SELECT_MUSIC;
					m_StoryDialog.PlayViewAnimation( false );
					m_Step = (int)eSTEP.eEND_FADE_IN;
				}
				break;
			case (int)eSTEP.eEND_FADE_IN:
				// Fades to black over one second before the scene change.
				CMonoSingleton<CFadeManager>.Instance.SetColor( 0, 0, 0 );
				CMonoSingleton<CFadeManager>.Instance.FadeIn( 1.0f , 0 );
				m_Step ++;
				break;
			case (int)eSTEP.eEND_FADE_WAIT:
				if( CMonoSingleton<CFadeManager>.Instance.IsFade() == false )
				{
					m_Step ++;
				}
				break;
			case (int)eSTEP.eCHANGE_SCENE:
				if( m_iSceneID == (int)CSceneManager.eSCENE_ID.SCENE_ID_STORY )
				{

					int[] story_ids = CMonoSingleton<CParamManager>.Instance.m_MusicParam.m_EndLive.mst_story_ids;
					// A story is preselected for the story scene only when exactly one was
					// unlocked. With several, the selection is left as it was.
					if (story_ids.Length == 1){
						CMonoSingleton<CParamManager>.Instance.m_StoryParam.m_SelectedStoryMstID = story_ids[0];
					}

					CStoryMain.CStoryMainCreateParam param = new CStoryMain.CStoryMainCreateParam();
					param.m_bFadeOut = true ;
					// The story scene is asked to fade out on entry. Other scenes get a null
					// create parameter.
					CMonoSingleton<CSceneManager>.Instance.ChangeScene( m_iSceneID , param , false , 0.2f );
				}
				else
				{
					CSceneBase.CCreateSceneParameter param = null ;
					CMonoSingleton<CSceneManager>.Instance.ChangeScene( m_iSceneID , param  , false , 0.2f );
				}
				// After the scene change is requested, the BGM stops and the resources are
				// released. m_Step then moves past the last step, so no case matches and Update
				// does nothing more.
				CMonoSingleton<CSoundManager>.Instance.Stop( CSoundManager.eSoundType.eST_BGM , 0 );
				Release();
				m_Step ++;
				break;
		}
	}

	/// <summary>
	/// Detaches each actor, releases each table, and unloads the two resource handles taken during
	/// loading. It is called once, from eCHANGE_SCENE.
	/// </summary>
	private void Release()
	{
		int i;

		for( i = 0 ; i < m_iActorHandle.Length ; i ++ )
		{
			CMonoSingleton<CActorManager>.Instance.Detach( m_iActorHandle[i] );
		}
		for( i = 0 ; i < m_MstList.Length ; i ++ )
		{
			CMonoSingleton<CTableManager>.Instance.ReleaseTable( m_MstList[i] );
		}
		CMonoSingleton<CResourceManager>.Instance.Unload( m_JsonHandle );
		CMonoSingleton<CResourceManager>.Instance.Unload( m_JacketUIHandle );
	}

	/// <summary>
	/// Taps act in only three steps. At eRESULT1 they clear m_bResult1, and at eRESULT2_WAIT they
	/// clear m_bResult2. At eDIALOG_CHECK they choose between the costume dialog and the friend
	/// request check. Taps in any other step are ignored.
	/// </summary>
	public void OnScreenClick()
	{
		if( m_Step == (int)eSTEP.eRESULT1 )
		{
			m_bResult1 = false;
		}
		else if( m_Step == (int)eSTEP.eRESULT2_WAIT )
		{
			m_bResult2 = false;
		}
		else if ( m_Step == (int)eSTEP.eDIALOG_CHECK )
		{
			// When wear_move is 1, the dialog is handed this scene's m_Network before it starts.
			if( CMonoSingleton<CParamManager>.Instance.m_MusicParam.m_EndLive.wear_move == 1 )
			{
				m_ResultDialog.m_Network = m_Network;
				m_ResultDialog.StartDialog();
				m_Step = (int)eSTEP.eDIALOG;
			}
			else
			{
				m_Step = (int)eSTEP.eCHECK_FRIENDREQ;
			}
		}
	}

	/// <summary>
	/// Returns true only when three things hold. The friend list has room, the assist user is not
	/// found with status NO_REQUEST or RELEASED, and the assist user id parses to a positive
	/// number. int.Parse throws if the saved id is not numeric.
	/// </summary>
	private bool EnableFriendRequest()
	{
		bool isReqest = true;

		int maxFriend = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().max_friend;
		int nowFriend = CMonoSingleton<CParamManager>.Instance.m_FriendParam.GetMyFriendMax();
		// A full list, for example 50 friends of a maximum of 50, returns false before the assist
		// user is checked.
		if( nowFriend >= maxFriend )
		{
			return false;
		}

		string userID =  CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA ).m_AssistUserID;
		// Stops at the first status entry whose id equals the assist user id. A user with no entry
		// leaves isReqest true.
		for( int i = 0 ; i < CMonoSingleton<CParamManager>.Instance.m_FriendParam.GetFriendStatusMax() ; i++ )
		{
			CAsFriendStatus friendData = CMonoSingleton<CParamManager>.Instance.m_FriendParam.GetFriendStatusData(i);
			if( friendData.id.Equals( userID ) )
			{
				if( friendData.status == (int)CFriendParam.eFRIEND_STATUS.NO_REQUEST ||
					friendData.status == (int)CFriendParam.eFRIEND_STATUS.RELEASED )
				{
					isReqest = false;
				}
				break;
			}
		}
		// 対戦相手がいなければ非表示
		if( int.Parse(userID) <= 0 )
		{
			isReqest = false;
		}
		return isReqest;
	}

	/// <summary>
	/// Freezes or resumes the character, background and effect actors together. It needs all three
	/// actor handles, so it can only run after eRESOURCE_WAIT has attached the actors.
	/// </summary>
	private void ScenePause( bool a_bPause )
    {
		CCharacter charaActor = CMonoSingleton<CActorManager>.Instance.GetActor( m_iActorHandle[ (int)eACTOR.eCHARA ] ) as CCharacter;
        CActorBase BG = CMonoSingleton<CActorManager>.Instance.GetActor( m_iActorHandle[ (int)eACTOR.eBG ] );
        CActorBase effectActor = CMonoSingleton<CActorManager>.Instance.GetActor( m_iActorHandle[ (int)eACTOR.eEFFECT ] );

        if( a_bPause == true ) {
			charaActor.GetMusicMotion().StopMotion();
            charaActor.PauseLip(true);
            BG.GetMotion().StopMotion();
            // The effect may have no ParticleSystem. Passing true also pauses or replays its child
            // systems.
            UnityEngine.ParticleSystem thisParticle = effectActor.GetObjComponent<UnityEngine.ParticleSystem>();
            if ( thisParticle != null ) {
                thisParticle.Pause(true);
            }
        } else {
			charaActor.GetMusicMotion().PlayMotion();
            charaActor.PauseLip(false);
            BG.GetMotion().PlayMotion();
            UnityEngine.ParticleSystem thisParticle = effectActor.GetObjComponent<UnityEngine.ParticleSystem>();
            if ( thisParticle != null ) {
                thisParticle.Play(true);
            }
        }

    }

	/// <summary>
	/// Maps the player's position in end_cheer's stage ranking to a play rank from 1 to 6. A later
	/// matching entry overrides an earlier one, and a player not in the list gets 6.
	/// </summary>
	public int GetPlayRank()
    {
        CAsEndCheer endCheer = CMonoSingleton<CParamManager>.Instance.m_CheerParam.end_cheer;

		int ranking = 0;
		string tPlayerID = CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID;
		for(int i = 0 ; i < endCheer.stage_ranking_data.Length ; i ++){
			if (endCheer.stage_ranking_data[i].usr_player_id == tPlayerID){
				ranking = i + 1;
			}
		}

		if (ranking == 1){
			// First place gives 1 if any drop item has box_color 99, and 2 otherwise.
			bool isRare = false;
			for(int i = 0 ; i < endCheer.drop_item_data.Length ; i ++){
				if (endCheer.drop_item_data[i].box_color == 99){
					isRare = true;
				}
			}

			if (isRare){
				return 1;
			}else{
				return 2;
			}

		}else if (ranking == 2){
            // Random.Range with int bounds excludes the upper bound, so second place gives 3 or 4
            // at random.
            return UnityEngine.Random.Range( 3, 5 );
		}else if (ranking == 3){
			return 5;
		}

		// Fourth place and below, or no entry at all, gives 6.
		return 6;
	}

    /// <summary>
    /// Holds the current eSTEP value as an int. OnScreenClick reads and sets it too.
    /// </summary>
    private int m_Step;

	[UnityEngine.SerializeField] private CResult1 m_Result1;
	[UnityEngine.SerializeField] private CResult2 m_Result2;
	[UnityEngine.SerializeField] private CResultEvent m_ResultEvent;
	[UnityEngine.SerializeField] private CResultDialog m_ResultDialog;

	private bool m_bResult1;
	private bool m_bResult2;

	private int m_iSceneID;

	/// <summary>
	/// One actor handle per eACTOR value.
	/// </summary>
	private int[] m_iActorHandle = new int[(int)eACTOR.eMAX];

	private int m_MstHandle;
	private int m_JsonHandle;

	private int m_JacketUIHandle;

	/// <summary>
	/// These tables are requested in eSTART and released in Release.
	/// </summary>
	private CTableManager.eTABLE_TYPE[] m_MstList =
	{
		CTableManager.eTABLE_TYPE.eMST_WEAR,
		CTableManager.eTABLE_TYPE.eMST_PLAYER_EXPERIENCE,
		CTableManager.eTABLE_TYPE.eMST_STORY,
		CTableManager.eTABLE_TYPE.eMST_CHARACTER,
		CTableManager.eTABLE_TYPE.eMST_WEAR_COLOR,
		CTableManager.eTABLE_TYPE.eMST_CHARACTER_EXPERIENCE,
	};

	[UnityEngine.SerializeField] private CMusicList m_MusicList;
	private CMstPlayerExperience m_PlayerExp;
	private CMstCharacterExperience m_CharacterExp;

	[UnityEngine.SerializeField] private CCustomCameraController m_Camera;

	[UnityEngine.SerializeField] private CPopup m_StoryDialog;
	private CResultResource m_ResultResource;

	[UnityEngine.SerializeField] private CResultFriendRequest m_FriendRequest;

	[UnityEngine.SerializeField] private CResultNetwork m_Network;

	private bool m_bTutorial;
}
