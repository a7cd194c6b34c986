/*
 * Runs one Unity gacha reveal sequence: it loads two JSON tables, builds character and effect
 * actors from them, swaps their textures, then plays them through a frame-driven state machine
 * until the player taps. The base class calls the overrides in stages: LoadJson,
 * IsResourceLoadEnd, SetupJson, Setup, IsActorLoadEnd, SetupWait, then Act once per frame. Two
 * handle arrays hold the shared state. m_iResourceHandle holds texture and table loads, indexed by
 * eRESOURCE_HANDLE, and m_ActorData holds actor handles, indexed by eACTOR_HANDLE. Setup fills
 * both, and SetupWait and Act read them back. Only the first eject entry and the first
 * production-info entry are used, and the freeze and heart branches depend on flags in that entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO.Compression;

public class CGachaProductionOne : CGachaProductionBase
{
	/// <summary>
	/// Indexes into m_iResourceHandle. eHANDLE_MAX is the array length, so a new entry must go
	/// before it. The three curtain entries must stay consecutive because Setup reaches them as
	/// eCURTAIN_TEX1 + i.
	/// </summary>
	private enum eRESOURCE_HANDLE
	{
		ePRODUCTION_JSON_DATA,
		eMST_JSON_DATA,

		eCURTAIN_TEX1,
		eCURTAIN_TEX2,
		eCURTAIN_TEX3,
		ePRESENTBOX_TEX,
		ePRESENTBOX_EFF_TEX,
		eSILHOUETTE_TEX,
		eTHUMBNAIL_TEX,

		eHANDLE_MAX
	}

	/// <summary>
	/// Indexes into m_ActorData and into the per-actor helpers such as SetVisible, PlayActor and
	/// EntrySoundData. eHANDLE_MAX sizes the array. IsCharaActor treats only the two character
	/// entries as characters.
	/// </summary>
	private enum eACTOR_HANDLE
	{
		eCHARA_NORMAL,
		eCHARA_COSTUME,
		eBG,
		eCURTAIN_EFF,
		ePRESENT_BOX,
		ePRESENT_BOX_EFF,
		eSILHOUETTE,
		eWHITE_FADE,
		eRARITY_OBJ,
		eHEART_OBJ,
		eFREEZE_OBJ,
		eWIPE_OBJ,

		eHANDLE_MAX
	}

	/// <summary>
	/// Seconds the freeze effect plays before the wipe effect starts; Act state 7 loads it into
	/// m_fActTimer and state 8 waits on it.
	/// </summary>
	private const float kWIPE_FADE_TIME = 1.5f;
	/// <summary>
	/// Seconds between the wipe starting and the freeze effect and normal-costume character being
	/// hidden; Act state 8 loads it and state 9 waits on it.
	/// </summary>
	private const float kCHARA_CHANGE_TIME = 0.56666666f;

	// 初期化.
	public override void Initialize(CGachaProduction a_production, CGachaProduction.CGachaProductionCreateParam a_param)
	{
		// Both arrays are sized from the enums so every enum value is a valid index. Each
		// ActorData is created up front, so later reads of m_iActorHandle never hit a null
		// element, even for actors Setup never creates.
		m_iResourceHandle = new int[(int)eRESOURCE_HANDLE.eHANDLE_MAX];
		m_ActorData = new ActorData[(int)eACTOR_HANDLE.eHANDLE_MAX];
		for(int j = 0; j < m_ActorData.Length; ++j)
		{
			m_ActorData[j] = new ActorData();
		}
		
		// A frame count, not seconds. Act state 0 divides it by 30, so 218 frames gives a timer of
		// about 7.27 s before the white fade starts.
		m_fWhiteFadeFrame = 218f;	// 白抜け開始.
		base.Initialize(a_production, a_param);
	}

	// JSONファイルのロード.
	protected override void LoadJson()
	{
		// Asks the table manager to load the character master alongside the two JSON tables. The
		// resource loads are stored by handle so IsResourceLoadEnd can poll them.
		CMonoSingleton<CTableManager>.Instance.LoadRequest(CTableManager.eTABLE_TYPE.eMST_CHARACTER);

		m_iResourceHandle[(int)eRESOURCE_HANDLE.ePRODUCTION_JSON_DATA] = CMonoSingleton<CResourceManager>.Instance.Load(CResourceManager.eTABLE_TYPE.eGachaProduction, 5);
		m_iResourceHandle[(int)eRESOURCE_HANDLE.eMST_JSON_DATA] = CMonoSingleton<CResourceManager>.Instance.Load(CResourceManager.eTABLE_TYPE.eParam, 37);
	}

	// リソースのロード完了待ち.
	protected override bool IsResourceLoadEnd()
	{
		// Polls every resource handle, skipping invalid ones, and stops at the first one not yet
		// loaded. The base check runs only once all local loads are done. The same loop also
		// covers the texture handles that Setup adds later, so it works again if the base polls
		// after Setup.
		bool flag = true;

		// JSON.
		for(int i = 0; i < (int)eRESOURCE_HANDLE.eHANDLE_MAX; ++i)
		{
			int resource_handle = m_iResourceHandle[i];
			if(resource_handle != CRsourceHandleNumber.kINVALID_HANDLE_NUMBER)
			{
				// One unfinished load is enough to report not-ready, so the break avoids querying
				// the rest.
				if(CMonoSingleton<CResourceManager>.Instance.IsLoadEnd(resource_handle) == false) {
					flag = false;
					break;
				}
			}
		}
		// Local loads finished; the result now depends only on the base class's own resources.
		if(flag == true)
		{
			flag = base.IsResourceLoadEnd();
		}

		return flag;
	}

	// アクターのロード完了待ち.
	protected override bool IsActorLoadEnd()
	{
		// 親クラスで済ませているので、必要あるまではこのまま.
		bool flag = true;

		// ロード完了チェック.
		for(int i = 0; i < (int)eACTOR_HANDLE.eHANDLE_MAX; ++i)
		{
			// Unused slots hold the invalid handle and are skipped. A valid handle whose actor the
			// manager no longer returns is also treated as ready, because the null check lets it
			// pass.
			int actor_handle = m_ActorData[i].m_iActorHandle;
			if(actor_handle != CRsourceHandleNumber.kINVALID_HANDLE_NUMBER)
			{
				CActorBase actor = CMonoSingleton<CActorManager>.Instance.GetActor(actor_handle);
				if(actor != null)
				{
					// An actor counts as loaded only when it is both created and its motions are
					// loaded; the first one that fails ends the scan.
					if (actor.m_bCreate == false || actor.IsLoadMotionEnd() == false) 
					{
						flag = false;

						break;
					}
				}
			}
		}

		return flag;
	}

	// 読み込んだJSONファイルから各種データを取得.
	protected override void SetupJson()
	{
		// ガチャ演出用JSON.
		string tSTR = CMonoSingleton<CResourceManager>.Instance.GetTableData(m_iResourceHandle[(int)eRESOURCE_HANDLE.ePRODUCTION_JSON_DATA]);
		// Both tables must be loaded before this runs. The resulting objects are read throughout
		// Setup, SetupWait and Act, so SetupJson must precede Setup.
		m_ProductionJsonList = CHTLoadResourceManager.GetInstance().Deserialize<CGachaProductionResource>(tSTR, "CGachaProoductionOne::SetupJson()");

		// マスタ用JSON.
		tSTR = CMonoSingleton<CResourceManager>.Instance.GetTableData(m_iResourceHandle[(int)eRESOURCE_HANDLE.eMST_JSON_DATA]);
		// The wear-colour master is later used in Setup to tint the thumbnail by
		// mst_wear_color_id.
		m_MstWearColor = CHTLoadResourceManager.GetInstance().Deserialize<CMstWearColor>(tSTR, "CGachaProoductionOne::SetupJson()");
	}

	// パラメータを取得した後のセットアップ.
	protected override void Setup()
	{
		// Runs after the base setup and issues every actor creation and texture load; nothing here
		// waits for them to finish. Actors come from the gacha-type row, the rarity row and the
		// production-info flags. When m_isFreeze is set, a second, normal-costume character and
		// the freeze and wipe effects are created too. Texture handles are stored for
		// ChangeTextureSetting, and timed sounds are registered for ActSound.
		base.Setup();

		// The gacha-type row supplies the object and motion IDs for the background, curtain, box,
		// silhouette, heart, freeze, wipe and camera, plus the texture IDs picked by rarity
		// further down.
		CGachaProductionResource.COnceShotDataList.CGachaGachatypeDataList tOnceShotGachatypeData = m_ProductionJsonList.GetOnceShotGachatypeDataList(m_ProductionCreateParam.m_GachaType);

        // モーションIDを取得.
		int main_motion_id = GetCharacterMotion(m_ProductionCreateParam.m_CharacterID, m_ProductionCreateParam.m_ClassID);

        //アクセサリパーツを取得
        int[] wearAccessaryParts = GetCostumeAccessaryPartsID(m_ProductionCreateParam.m_CharacterID,GetMainTargetWearEject().mst_wear_id);

        //コスチュームモデルを取得
        List<int> wearCharacterModel = GetCostumeCharacterModelID(m_ProductionCreateParam.m_CharacterID, m_ProductionCreateParam.m_ClassID,GetMainTargetWearEject().mst_wear_id);

        //カラーテクスチャを取得
        int[] wearColor = GetCostumeColorIDList(GetMainTargetWearEject().mst_wear_id);

        // キャラクター生成
		m_ActorData[(int)eACTOR_HANDLE.eCHARA_COSTUME].m_iActorHandle = CreateCharacter
		(
            wearCharacterModel,
            wearAccessaryParts,
            main_motion_id,
            wearColor
		);

		// BGモーション.
		m_ActorData[(int)eACTOR_HANDLE.eBG].m_iActorHandle = CreateBG
		(
			tOnceShotGachatypeData.BgObj,
			tOnceShotGachatypeData.BgObjMotion
		);

		//カーテンエフェクト
		m_ActorData[(int)eACTOR_HANDLE.eCURTAIN_EFF].m_iActorHandle = CreateEffect
		(
			tOnceShotGachatypeData.CurtainEffect3,
			tOnceShotGachatypeData.CurtainEffect3Motion
		);

		//箱
		if(tOnceShotGachatypeData != null)
		{
			// An expectation value of exactly 0 selects the small present box; any other value,
			// including negatives, selects the large one. The same test picks the box effect
			// below, so the box and its effect always share a size.
			int tPresent_data_id = 0;
			if(m_ProductionInfoList[0].m_PresentBoxExpectValue == 0) {
				tPresent_data_id = tOnceShotGachatypeData.PresentBoxObjSmall;
			}
			else {
				tPresent_data_id = tOnceShotGachatypeData.PresentBoxObjLarge;
			}

			// The box is created with no motion handle and never passed to PlayActor; Act only
			// toggles its visibility.
			m_ActorData[(int)eACTOR_HANDLE.ePRESENT_BOX].m_iActorHandle = CreateEffect
			(
				tPresent_data_id,
				CRsourceHandleNumber.kINVALID_HANDLE_NUMBER
			);
		}
		//箱エフェクト
		if(tOnceShotGachatypeData != null)
		{
			int tEffect_data_id = 0;
			int tEffect_motion_id = 0;
			if(m_ProductionInfoList[0].m_PresentBoxExpectValue == 0) {
				tEffect_data_id = tOnceShotGachatypeData.PresentBoxEffectSmall;
				tEffect_motion_id = tOnceShotGachatypeData.PresentBoxEffectSmallMotion;
			}
			else {
				tEffect_data_id = tOnceShotGachatypeData.PresentBoxEffectLarge;
				tEffect_motion_id = tOnceShotGachatypeData.PresentBoxEffectLargeMotion;
			}

			m_ActorData[(int)eACTOR_HANDLE.ePRESENT_BOX_EFF].m_iActorHandle = CreateEffect
			(
				tEffect_data_id,
				tEffect_motion_id
			);
		}

		//シルエットエフェクト
		m_ActorData[(int)eACTOR_HANDLE.eSILHOUETTE].m_iActorHandle = CreateEffect
		(
			tOnceShotGachatypeData.CharaSilhouetteObj, tOnceShotGachatypeData.CharaSilhouetteObjMotion
		);

		//白フェードエフェクト
		m_ActorData[(int)eACTOR_HANDLE.eWHITE_FADE].m_iActorHandle = CreateEffect
		(
			m_ProductionJsonList.OnceShotData.FixData[0].WhiteFadeObj, m_ProductionJsonList.OnceShotData.FixData[0].WhiteFadeObjMotion
		);

        // The rarity comes from the item eject if there is one, otherwise from the wear eject. If
        // both are null it stays 0, which feeds the rarity row lookup, the thumbnail frame name
        // and the sound switch below.
        CAsGachaItemEject item = GetMainTargetEject<CAsGachaItemEject>();
        CAsGachaWearEject wear = GetMainTargetEject<CAsGachaWearEject>();
        int rarityID = 0;
        if (item != null)
        {
            rarityID = item.rarity;
        }
        else if(wear != null)
        {
            rarityID = wear.mst_wear_rarity_id;
        }
        // When no row matches the rarity, the rarity effect actor is not created and its handle
        // keeps whatever ActorData holds by default.
        CGachaProductionResource.COnceShotDataList.CGachaRareDataList tOnceShotRareData = m_ProductionJsonList.GetOnceShotRareDataList(rarityID);

        if (tOnceShotRareData != null)
		{
			//レアエフェクト
			m_ActorData[(int)eACTOR_HANDLE.eRARITY_OBJ].m_iActorHandle = CreateEffect
			(
				tOnceShotRareData.RareObj, tOnceShotRareData.RareObjMotion
			);
		}

		// The heart actor is created only under this flag. Every later use of eHEART_OBJ, in
		// sounds, attachment and Act, is guarded by the same flag.
		if(m_ProductionInfoList[0].m_isHeartEffect == true)
		{
			//ハート
			m_ActorData[(int)eACTOR_HANDLE.eHEART_OBJ].m_iActorHandle = CreateEffect
			(
				tOnceShotGachatypeData.HeartEffect, tOnceShotGachatypeData.HeartEffectMotion
			);
		}

		// カメラモーション.
		m_ProductionClass.m_cameraCtr.LoadMotion(tOnceShotGachatypeData.CameraMotion);

		// リソースロード.
		// モーション1はずっとカーテンテクスチャ.
		int tind = 0;
		// Read from the first production-info entry, like the other per-draw values.
		int tRareID = m_ProductionInfoList[0].m_PresentBoxRarity;	// 追加対応. #17561.
		// Four texture choices for three curtain slots; each slot picks one by its own curtain
		// rarity, so two slots can share a texture.
		int[] tCurtain_res = new int[] {
			//だめー３はテクスチャをつかいまわし
			tOnceShotGachatypeData.CurtainTexture1,
			tOnceShotGachatypeData.CurtainTexture2,
			tOnceShotGachatypeData.CurtainTexture3,
			tOnceShotGachatypeData.CurtainTexture4
		};
		// Holds one sound ID per curtain, registered below at frames 84, 124 and 164. A rarity
		// outside 1 to 4 matches no case and leaves that entry 0.
		int[] tCurtainSe = new int[3];
		for(tind = 0 ; tind < 3 ; tind++)
		{
			// Curtain rarity is 1-based; for example, rarity 3 loads CurtainTexture3 into slot
			// eCURTAIN_TEX1 + i. The code expects values from 1 to 4 so that the index stays
			// within the four-entry array.
			m_iResourceHandle[(int)eRESOURCE_HANDLE.eCURTAIN_TEX1 + tind] = CMonoSingleton<CResourceManager>.Instance.Load
			(
				CResourceManager.eTABLE_TYPE.eTexture, tCurtain_res[m_ProductionInfoList[0].m_CurtainRarity[tind]-1]
			);
			// Rarities 1 and 2 share SE_ROYAL_2; rarities 3 and 4 each have their own sound.
			switch(m_ProductionInfoList[0].m_CurtainRarity[tind])
			{
			case 1:
				tCurtainSe[tind] = (int)CAudioManager.eSE.SE_ROYAL_2;
				break;
			case 2:
				tCurtainSe[tind] = (int)CAudioManager.eSE.SE_ROYAL_2;
				break;
			case 3:
				tCurtainSe[tind] = (int)CAudioManager.eSE.SE_ROYAL_3;
				break;
			case 4:
				tCurtainSe[tind] = (int)CAudioManager.eSE.SE_ROYAL_4;
				break;
			}
		}

		//贈呈箱
		if(tOnceShotGachatypeData != null)
		{
			// As with the curtains, the box rarity is 1-based, so rarity 1 loads PresentBoxTex1
			// and rarity 4 loads PresentBoxTex4.
			int[] tPreseentbox_res = new int[] {
				tOnceShotGachatypeData.PresentBoxTex1,
				tOnceShotGachatypeData.PresentBoxTex2,
				tOnceShotGachatypeData.PresentBoxTex3,
				tOnceShotGachatypeData.PresentBoxTex4
			};
			int tRare = m_ProductionInfoList[0].m_PresentBoxRarity-1;
			m_iResourceHandle[(int)eRESOURCE_HANDLE.ePRESENTBOX_TEX] = CMonoSingleton<CResourceManager>.Instance.Load
			(
				CResourceManager.eTABLE_TYPE.eTexture, tPreseentbox_res[tRare]
			);
		}

		//贈呈箱エフェクト
		int tEffectRare = m_ProductionInfoList[0].m_PresentBoxEffectRarity-1;
		// The box-effect texture uses its own rarity field, separate from the box texture, so the
		// two can differ.
		int[] tPresentboxeffect_res = new int[] {
			tOnceShotGachatypeData.PresentboxEffectTexture1,
			tOnceShotGachatypeData.PresentboxEffectTexture2,
			tOnceShotGachatypeData.PresentboxEffectTexture3,
			tOnceShotGachatypeData.PresentboxEffectTexture4
		};
		m_iResourceHandle[(int)eRESOURCE_HANDLE.ePRESENTBOX_EFF_TEX] = CMonoSingleton<CResourceManager>.Instance.Load
		(
			CResourceManager.eTABLE_TYPE.eTexture, tPresentboxeffect_res[tEffectRare]
		);

		//キャラクターシルエット
		CGachaProductionResource.CCommonDataList.CGachaCharaDataList tChara_data = null;
		// The same character row is looked up again later for voice data. If no row exists, the
		// silhouette texture is never loaded and its handle keeps its prior value.
		tChara_data = m_ProductionJsonList.GetCharaDataList( m_ProductionCreateParam.m_CharacterID, m_ProductionCreateParam.m_ClassID);
		if(tChara_data != null)
		{
			m_iResourceHandle[(int)eRESOURCE_HANDLE.eSILHOUETTE_TEX] = CMonoSingleton<CResourceManager>.Instance.Load
			(
				CResourceManager.eTABLE_TYPE.eTexture, tChara_data.ShadowTex
			);
		}

		//フリーズ演出
		if(m_ProductionInfoList[0].m_isFreeze == true)
		{
            // 通常衣装のキャラクターモデル情報
            List<int> normalCharaModel = GetNormalCharacterModelID(m_ProductionCreateParam.m_CharacterID, m_ProductionCreateParam.m_ClassID);

            // 通常衣装のアクセサリパーツ
            int[] normalAccessaryParts = GetNormalAccessaryPartsID(m_ProductionCreateParam.m_CharacterID);

            // 通常のカラーID
            wearColor = GetNormalColorIDList();

            //キャラクター生成
            m_ActorData[(int)eACTOR_HANDLE.eCHARA_NORMAL].m_iActorHandle = CreateCharacter
            (
                normalCharaModel,
                normalAccessaryParts,
                main_motion_id,
                wearColor
			);

			//フリーズエフェクト
			m_ActorData[(int)eACTOR_HANDLE.eFREEZE_OBJ].m_iActorHandle = CreateEffect
			(
				tOnceShotGachatypeData.FreezeEffectObj, tOnceShotGachatypeData.FreezeEffectObjMotion
			);

			//ワイプエフェクト
			m_ActorData[(int)eACTOR_HANDLE.eWIPE_OBJ].m_iActorHandle = CreateEffect
			(
				tOnceShotGachatypeData.WipeEffectObj, tOnceShotGachatypeData.WipeEffectObjMotion
			);
		}

		//アイテムアイコン取得
		if(GetMainTargetEject(isWear:false) != null)
		{   
            // The thumbnail source depends on the eject type. An item loads from the texture table
            // and is read back later as an atlas prefab. Anything else loads from the wear-icon
            // table as a plain texture, and ChangeTextureSetting branches the same way.
            if (item != null)
            {
                m_iResourceHandle[(int)eRESOURCE_HANDLE.eTHUMBNAIL_TEX] = CMonoSingleton<CResourceManager>.Instance.Load
                (
                    CResourceManager.eTABLE_TYPE.eTexture, GetMainTargetEject(isWear: false).resource_id
                );
            }
            else
            {
                m_iResourceHandle[(int)eRESOURCE_HANDLE.eTHUMBNAIL_TEX] = CMonoSingleton<CResourceManager>.Instance.Load
                (
                    CResourceManager.eTABLE_TYPE.eWearIcon, GetMainTargetEject(isWear: false).resource_id
                );
            }
		}

		//サムネイルの枠を設定
		m_ProductionClass.m_BigThumbnail.m_ThumbnailFrame.spriteName = "tex_21thum_thumbBG_" + string.Format("{0:D2}", rarityID);

        //サムネイルの色を設定
        int color_id = GetMainTargetWearEject().mst_wear_color_id;
        // The colour is looked up even for ID 1, which then ignores it and disables the colour
        // widget instead.
        Color color = m_MstWearColor.GetColor(color_id);

        //カラー1は何もつけないようにする
        if (color_id == 1)
        {
            //サムネイルの色を非表示
            m_ProductionClass.m_BigThumbnail.m_ThumbnailColor.enabled = false;
        }
        else
        {
            //指定の色に設定
            m_ProductionClass.m_BigThumbnail.m_ThumbnailColor.color = color;
        }

        // サムネイル情報.
        m_ProductionClass.m_BigThumbnail.m_ThumbnailName.text = GetMainTargetEject(isWear: false).name;

		//サウンド
		float tSLoop = 30.0f;	//秒間のループ数を30(60/30フレーム)と固定する
		// Only the start voice needs this row, and without it no voice is registered. It is
		// registered at time 0.
		CGachaProductionResource.CCommonDataList.CGachaCharaDataList tCharaVoiceData = m_ProductionJsonList.GetCharaDataList(m_ProductionCreateParam.m_CharacterID,m_ProductionCreateParam.m_ClassID);
		if(tCharaVoiceData != null)
		{
			// Each sound time is a frame count divided by 30, giving seconds. For example, 68 / 30
			// is about 2.27 s. The first argument ties each sound to an actor slot.
			EntrySoundData((int)eACTOR_HANDLE.eBG, 	(int)CSoundManager.eSoundType.eST_VOICE, tCharaVoiceData.StartVoicePackID, tCharaVoiceData.StartVoiceCueID, 0.0f/tSLoop);
		}

		//幕を開ける		
		EntrySoundData((int)eACTOR_HANDLE.eBG, 	(int)CSoundManager.eSoundType.eST_BGM, 		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	(int)CAudioManager.eBGM.BGM_JINGLE40, 	    10.0f/tSLoop);
		//幕
		EntrySoundData((int)eACTOR_HANDLE.eBG, 	(int)CSoundManager.eSoundType.eST_BGM, 		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	(int)CAudioManager.eBGM.BGM_JINGLE40, 	    68.0f/tSLoop);
		// JINGLE40 is registered at frames 10, 68, 108 and 148 on the background slot, four
		// entries of the same cue.
		EntrySoundData((int)eACTOR_HANDLE.eBG, 	(int)CSoundManager.eSoundType.eST_BGM, 		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	(int)CAudioManager.eBGM.BGM_JINGLE40, 	    108.0f/tSLoop);
		EntrySoundData((int)eACTOR_HANDLE.eBG, 	(int)CSoundManager.eSoundType.eST_BGM, 		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	(int)CAudioManager.eBGM.BGM_JINGLE40, 	    148.0f/tSLoop);
		//幕が止まる
		EntrySoundData((int)eACTOR_HANDLE.eBG, 	(int)CSoundManager.eSoundType.eST_BGM,		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	(int)CAudioManager.eBGM.BGM_JINGLE41, 	    26.0f/tSLoop);
		//上にカーテンが動く
		EntrySoundData((int)eACTOR_HANDLE.eCURTAIN_EFF, 		(int)CSoundManager.eSoundType.eST_BGM, 		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	tCurtainSe[0],							84.0f/tSLoop);
		// The curtain sounds use the per-curtain IDs chosen in the rarity switch above, at frames
		// 84, 124 and 164 on the curtain effect slot.
		EntrySoundData((int)eACTOR_HANDLE.eCURTAIN_EFF, 		(int)CSoundManager.eSoundType.eST_BGM, 		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	tCurtainSe[1],							124.0f/tSLoop);
		EntrySoundData((int)eACTOR_HANDLE.eCURTAIN_EFF, 		(int)CSoundManager.eSoundType.eST_BGM, 		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	tCurtainSe[2],							164.0f/tSLoop);

		//ワイプ
		EntrySoundData((int)eACTOR_HANDLE.eWHITE_FADE, 		(int)CSoundManager.eSoundType.eST_BGM, 		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	(int)CAudioManager.eBGM.BGM_JINGLE44, 	    0.0f/tSLoop);

        //フリーズ
		if(m_ProductionInfoList[0].m_isFreeze == true)
		{
			//爆発
			EntrySoundData((int)eACTOR_HANDLE.eFREEZE_OBJ, 	(int)CSoundManager.eSoundType.eST_BGM, 		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	(int)CAudioManager.eBGM.BGM_JINGLE39, 	    30.0f/tSLoop);
	        //ハート
	        EntrySoundData((int)eACTOR_HANDLE.eWIPE_OBJ, 	(int)CSoundManager.eSoundType.eST_BGM, 		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	(int)CAudioManager.eBGM.BGM_JINGLE42, 	    0.0f/tSLoop);
		}

		// Higher rarity adds more registered sounds on the rarity slot. Rarity 4 gets five, rarity
		// 3 four, rarity 2 three, and rarity 1 or any unmatched value gets none.
		switch(rarityID)
		{
			// Unlike 3 and 2, rarity 4 adds the frame-64 cue and a different final cue, JINGLE55
			// at frame 77.
			case 4:    
				//スター
			    EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ, 	(int)CSoundManager.eSoundType.eST_BGM, 		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	(int)CAudioManager.eBGM.BGM_JINGLE50, 	    64.0f/tSLoop);
				//ガン
			    EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ, 	(int)CSoundManager.eSoundType.eST_BGM, 		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	(int)CAudioManager.eBGM.BGM_JINGLE49, 	    37.0f/tSLoop);
				//キラリ
			    EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ, 	(int)CSoundManager.eSoundType.eST_BGM, 		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	(int)CAudioManager.eBGM.BGM_JINGLE49, 	    30.0f/tSLoop);
				//キラン
			    EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ, 	(int)CSoundManager.eSoundType.eST_BGM, 		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	(int)CAudioManager.eBGM.BGM_JINGLE49, 	    20.0f/tSLoop);
				//ファンファーレ
			    EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ, 	(int)CSoundManager.eSoundType.eST_BGM, 		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	(int)CAudioManager.eBGM.BGM_JINGLE55, 	    77.0f/tSLoop);
				break;
			// Rarity 3 and 2 share the final cue JINGLE54, at frame 55 for rarity 3 and frame 48
			// for rarity 2.
			case 3:
				//ガン
			    EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ, 	(int)CSoundManager.eSoundType.eST_BGM, 		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	(int)CAudioManager.eBGM.BGM_JINGLE49, 	    37.0f/tSLoop);
				//キラリ
			    EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ, 	(int)CSoundManager.eSoundType.eST_BGM, 		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	(int)CAudioManager.eBGM.BGM_JINGLE49, 	    30.0f/tSLoop);
				//キラン
			    EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ, 	(int)CSoundManager.eSoundType.eST_BGM, 		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	(int)CAudioManager.eBGM.BGM_JINGLE49, 	    20.0f/tSLoop);
				//ファンファーレ
			    EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ, 	(int)CSoundManager.eSoundType.eST_BGM, 		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	(int)CAudioManager.eBGM.BGM_JINGLE54, 	    55.0f/tSLoop);
				break;
			case 2:
				//キラリ
			    EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ, 	(int)CSoundManager.eSoundType.eST_BGM, 		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	(int)CAudioManager.eBGM.BGM_JINGLE49, 	    30.0f/tSLoop);
				//キラン
			    EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ, 	(int)CSoundManager.eSoundType.eST_BGM, 		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	(int)CAudioManager.eBGM.BGM_JINGLE49, 	    20.0f/tSLoop);
				//ファンファーレ
			    EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ, 	(int)CSoundManager.eSoundType.eST_BGM, 		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	(int)CAudioManager.eBGM.BGM_JINGLE54, 	    48.0f/tSLoop);
				break;
			case 1:
				//なにもなし
				break;
		}

		//ハート
		if(m_ProductionInfoList[0].m_isHeartEffect == true)
		{
			// Registered under the same flag that created the heart actor, so it only attaches to
			// an existing actor.
			EntrySoundData((int)eACTOR_HANDLE.eHEART_OBJ, 	    (int)CSoundManager.eSoundType.eST_BGM, 		(int)CAudioManager.eBGMPACK.BGM_JINGLE_4, 	(int)CAudioManager.eBGM.BGM_JINGLE45, 	    90.0f/tSLoop);
		}
	}
	
	// ロード完了したアクターを使っての追加作成.
	protected override bool SetupWait()
	{
		// Further work runs only on the call where the base reports its own setup done, so lip
		// data, textures, attachments and camera playback are set up once, after every actor has
		// loaded.
		bool flag = base.SetupWait();

		if(flag == true)
		{
			// リップシンク用情報を切り替え.
			CCharacter tCharaActor;
			// The cast assumes the costume slot holds a CCharacter actor, which Setup creates via
			// CreateCharacter.
			tCharaActor = (CCharacter)(CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.eCHARA_COSTUME].m_iActorHandle));
			if(tCharaActor != null)
			{
				CGachaProductionResource.CCommonDataList.CGachaCharaDataList tCharaVoiceData = m_ProductionJsonList.GetCharaDataList(m_ProductionCreateParam.m_CharacterID,m_ProductionCreateParam.m_ClassID);
				if(tCharaVoiceData != null)
				{
                    CAsGachaItemEject item = GetMainTargetEject<CAsGachaItemEject>();
                    CAsGachaWearEject wear = GetMainTargetEject<CAsGachaWearEject>();
                    // Rarity is made 0-based here to index the lip cue table; it stays 0 if
                    // neither eject exists.
                    int rare = 0;
                    if (item != null)
                    {
                        rare = item.rarity - 1;
                    }
                    else if (wear != null)
                    {
                        rare = wear.mst_wear_rarity_id - 1;
                    }

					// Rarities 1 and 2 (indices 0 and 1) share cue 3, rarity 3 uses cue 2 and
					// rarity 4 uses cue 1. For example, rarity 4 gives rare 3 and GetVoiceCueID1.
					int[] tLipCue = new int[] {
						tCharaVoiceData.GetVoiceCueID3,
						tCharaVoiceData.GetVoiceCueID3,
						tCharaVoiceData.GetVoiceCueID2,
						tCharaVoiceData.GetVoiceCueID1
					};

					// Only the upper bound is checked, so rarities above 4 keep the default lip
					// data.
					if(rare < 4)
					{
						tCharaActor.ChangeLip(tLipCue[rare]);
					}
				}
			}

			CActorBase tActorBase;
			tActorBase = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.eCURTAIN_EFF].m_iActorHandle);
			// Both the curtain and background actors are dereferenced without a null check, so
			// both must exist by this point. Their skinned meshes are set to four bones per
			// vertex.
			tActorBase.SetSkinQuality(tActorBase.GetTransform().gameObject, SkinQuality.Bone4);
			tActorBase = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.eBG].m_iActorHandle);
			tActorBase.SetSkinQuality(tActorBase.GetTransform().gameObject, SkinQuality.Bone4);

			// テクスチャ差し替え
			ChangeTextureSetting();

			//エフェクトアタッチ
			if(m_ActorData[(int)eACTOR_HANDLE.eBG].m_iActorHandle != CRsourceHandleNumber.kINVALID_HANDLE_NUMBER)
			{
				CActorBase tBgActor = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.eBG].m_iActorHandle);
				if(tBgActor != null)
				{
					//贈呈箱
					if(m_ActorData[(int)eACTOR_HANDLE.ePRESENT_BOX].m_iActorHandle != CRsourceHandleNumber.kINVALID_HANDLE_NUMBER)
					{
						CActorBase tPresentActor = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.ePRESENT_BOX].m_iActorHandle);
						if(tPresentActor != null)
						{
							// The box is parented to a named point on the background object. The
							// name is the first AttachName of the fixed data, and the box effect
							// below uses the first EffectAttachName.
							tPresentActor.Attach
							(
								tBgActor.GetTransform().gameObject,
								m_ProductionJsonList.OnceShotData.FixData[0].AttachName[0]
							);
						}
					}

					//贈呈箱エフェクト
					if(m_ActorData[(int)eACTOR_HANDLE.ePRESENT_BOX_EFF].m_iActorHandle != CRsourceHandleNumber.kINVALID_HANDLE_NUMBER)
					{
						CActorBase tPresentEffectActor = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.ePRESENT_BOX_EFF].m_iActorHandle);
						if(tPresentEffectActor != null)
						{
							tPresentEffectActor.Attach
							(
								tBgActor.GetTransform().gameObject,
								m_ProductionJsonList.OnceShotData.FixData[0].EffectAttachName[0]
							);
						}
					}

				}
			}
		
			// 常時再生エフェクト
			FollowEffectSetting();

			// カメラモーション再生.
			m_ProductionClass.m_cameraCtr.Play();
		}

		// The base result is passed through unchanged, so the caller keeps calling SetupWait until
		// it returns true.
		return flag;
	}

	// テクスチャ差し替えまとめ
	private void ChangeTextureSetting()
	{
		// メインのキャラクター.
		// BGモーション.
		CActorBase tActorBase;
		// Swaps the loaded textures into named material slots on the actors created in Setup. Each
		// block is skipped when its actor is missing. The thumbnail block is skipped when its
		// handle is invalid.
		tActorBase = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.eCURTAIN_EFF].m_iActorHandle);
		if(tActorBase != null)
		{
			//背景のモーション
			string[] tCurtain_sign = new string[] {
				"con_cutain_01",
				"con_cutain_02",
				"con_cutain_03"
			};
			// The three curtain textures line up with the three slot names by index. The array
			// literal is never null, so the loop always runs three times.
			Texture[] tCurtain_tex = new Texture[] {
				CMonoSingleton<CResourceManager>.Instance.GetData(m_iResourceHandle[(int)eRESOURCE_HANDLE.eCURTAIN_TEX1]) as Texture,
				CMonoSingleton<CResourceManager>.Instance.GetData(m_iResourceHandle[(int)eRESOURCE_HANDLE.eCURTAIN_TEX2]) as Texture,
				CMonoSingleton<CResourceManager>.Instance.GetData(m_iResourceHandle[(int)eRESOURCE_HANDLE.eCURTAIN_TEX3]) as Texture,
			};
			if(tCurtain_tex != null)
			{
				for(int i = 0 ; i < tCurtain_tex.Length ; i++)
				{
					tActorBase.ChangeTexture(tCurtain_sign[i], tCurtain_tex[i]);
				}
			}
		}

		//贈呈箱テクスチャ
		tActorBase = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.ePRESENT_BOX].m_iActorHandle);
		if(tActorBase != null)
		{
			//先にリソース取得
			Texture tPresentTexture = CMonoSingleton<CResourceManager>.Instance.GetData(m_iResourceHandle[(int)eRESOURCE_HANDLE.ePRESENTBOX_TEX]) as Texture;
			// The box, box-effect and silhouette textures go into fixed slot names. A texture that
			// failed to cast is passed on as null.
			tActorBase.ChangeTexture("cof_present", tPresentTexture);
		}

		//贈呈箱エフェクトテクスチャ
		tActorBase = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.ePRESENT_BOX_EFF].m_iActorHandle);
		if(tActorBase != null)
		{
			Texture tPresentEffectTexture = CMonoSingleton<CResourceManager>.Instance.GetData(m_iResourceHandle[(int)eRESOURCE_HANDLE.ePRESENTBOX_EFF_TEX]) as Texture;
			tActorBase.ChangeTexture("van_pre_kira", tPresentEffectTexture);
		}

		//シルエットテクスチャ
		tActorBase = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.eSILHOUETTE].m_iActorHandle);
		if(tActorBase != null)
		{
			Texture tSilhouetteTexture = CMonoSingleton<CResourceManager>.Instance.GetData(m_iResourceHandle[(int)eRESOURCE_HANDLE.eSILHOUETTE_TEX]) as Texture;
			tActorBase.ChangeTexture("van_silhouette", tSilhouetteTexture);
		}

		//サムネイルテクスチャ	
        int iResource_handle = m_iResourceHandle[(int)eRESOURCE_HANDLE.eTHUMBNAIL_TEX];
        if (iResource_handle != CRsourceHandleNumber.kINVALID_HANDLE_NUMBER)
        {
            CAsGachaItemEject item = GetMainTargetEject<CAsGachaItemEject>();

            if (item != null)
            {
                // For an item, the loaded resource is an atlas prefab. The thumbnail shows one
                // sprite cut out of the atlas texture, not the whole atlas.
                GameObject tAtlasPrefab = (CMonoSingleton<CResourceManager>.Instance.GetData(m_iResourceHandle[(int)eRESOURCE_HANDLE.eTHUMBNAIL_TEX])) as GameObject;

                UIAtlas tAtlas = tAtlasPrefab.GetComponent<UIAtlas>();

                // The sprite is looked up by the item's sprite_name; width and height below add
                // its padding so the widget can be shrunk to the unpadded part.
                UISpriteData tSpritedata = tAtlas.GetSprite(item.sprite_name);

                int width = tSpritedata.width + tSpritedata.paddingLeft + tSpritedata.paddingRight;
                int height = tSpritedata.height + tSpritedata.paddingTop + tSpritedata.paddingBottom;

                m_ProductionClass.m_BigThumbnail.m_Thumbnail.mainTexture = tAtlas.texture;
                // Atlas y is measured from the top, while UV v is measured from the bottom, hence
                // height minus (y + sprite height). For example, a 512-high atlas with a sprite at
                // y 100 and height 64 gives v = 348 / 512, about 0.68.
                m_ProductionClass.m_BigThumbnail.m_Thumbnail.uvRect = new Rect(
                   (float)tSpritedata.x / (float)tAtlas.texture.width,
                   (float)(tAtlas.texture.height - (tSpritedata.y + tSpritedata.height)) / (float)tAtlas.texture.height,
                   (float)tSpritedata.width / (float)tAtlas.texture.width,
                   (float)tSpritedata.height / (float)tAtlas.texture.height);

                // The widget is scaled by the sprite's share of its padded size. For example, a
                // 90-wide sprite with 5 px padding on each side is 100 wide in total, so a
                // 200-wide widget becomes 180.
                m_ProductionClass.m_BigThumbnail.m_Thumbnail.width = (int)(m_ProductionClass.m_BigThumbnail.m_Thumbnail.width * ((float)tSpritedata.width / (float)width));
                m_ProductionClass.m_BigThumbnail.m_Thumbnail.height = (int)(m_ProductionClass.m_BigThumbnail.m_Thumbnail.height * ((float)tSpritedata.height / (float)height));
            }
			else
			{
				// For wear, the resource is a plain icon texture. If the cast fails, the thumbnail
				// keeps its previous texture.
				Texture iconTex = (CMonoSingleton<CResourceManager>.Instance.GetData(m_iResourceHandle[(int)eRESOURCE_HANDLE.eTHUMBNAIL_TEX])) as Texture;
				if(iconTex != null)
				{
		            m_ProductionClass.m_BigThumbnail.m_Thumbnail.mainTexture = iconTex;
				}
			}
		}
	}

	// 常時再生エフェクトとアタッチをまとめて実行.
	private void FollowEffectSetting()
	{
		// アタッチ.
		AttachEffectData((int)eACTOR_HANDLE.eWHITE_FADE);
		// Attaches exactly the effects Setup created: white fade and rarity always, heart and
		// freeze/wipe only under the same flags. This keeps unused handles out of
		// AttachEffectData.
		AttachEffectData((int)eACTOR_HANDLE.eRARITY_OBJ);

		if(m_ProductionInfoList[0].m_isHeartEffect == true)
		{
			AttachEffectData((int)eACTOR_HANDLE.eHEART_OBJ);
		}
		if(m_ProductionInfoList[0].m_isFreeze == true)
		{
			AttachEffectData((int)eACTOR_HANDLE.eFREEZE_OBJ);
			AttachEffectData((int)eACTOR_HANDLE.eWIPE_OBJ);
		}
	}

	// カードコレクション進入.
	private void ThumbnailIn()
	{
		// Plays the animation that brings the large thumbnail in; Act state 103 calls it once when
		// the player taps.
		m_ProductionClass.m_BigThumbnail.m_ThumbnailAnim.Play("GachaProductionThumbnailIn");
	}

	//---------------------------------------
	// アクト制御.
	//---------------------------------------
	//更新.
	protected override bool Act()
	{
		// Returns true only on the single frame where state 103 sees a tap; every other call
		// returns false.
		bool flag = false;

		switch(m_iActState)
		{
			// State 0 starts the white-fade countdown and shows the opening actors. The timer
			// begins here, so the fade out and fade wait in states 1 and 2 also count against it.
			case 0:
			{
				m_fActTimer = m_fWhiteFadeFrame/30.0f;

				// 表示管理.
				SetVisible((int)eACTOR_HANDLE.eBG, true);
				SetVisible((int)eACTOR_HANDLE.ePRESENT_BOX, true);
				SetVisible((int)eACTOR_HANDLE.ePRESENT_BOX_EFF, true);
				SetVisible((int)eACTOR_HANDLE.eCURTAIN_EFF, true);
				SetVisible((int)eACTOR_HANDLE.eSILHOUETTE, true);
				if(m_ProductionInfoList[0].m_isHeartEffect == true)
				{
					SetVisible((int)eACTOR_HANDLE.eHEART_OBJ, true);
				}
				
				// 次へ.
				m_iActState++;
			}
			break;
			// A 0.2 s screen fade, issued once; state 2 waits for it to end.
			case 1:
			{
				CMonoSingleton<CFadeManager>.Instance.FadeOut
				(
					0.2f, 
					0
				);

				// 次へ.
				m_iActState++;
			}
			break;
			case 2:
			{
				// The opening actors start together only after the fade finishes. The present box
				// is shown but never played.
				if(CMonoSingleton<CFadeManager>.Instance.IsFade() == false) 
				{
					// 再生.
					PlayActor((int)eACTOR_HANDLE.eBG, 0.0f);
					PlayActor((int)eACTOR_HANDLE.eCURTAIN_EFF, 0.0f);
					PlayActor((int)eACTOR_HANDLE.eSILHOUETTE, 0.0f);
					PlayActor((int)eACTOR_HANDLE.ePRESENT_BOX_EFF, 0.0f);
					if(m_ProductionInfoList[0].m_isHeartEffect == true)
					{
						PlayActor((int)eACTOR_HANDLE.eHEART_OBJ, 0.0f);
					}

					// 次へ.
					m_iActState++;
				}
			}
			break;
			case 3:
			{
				// The countdown set in state 0 has run out, or a tap moved the state on early
				// through the check at the end of this method.
				if(m_fActTimer <= 0.0f)
				{
					// 次へ.
					m_iActState++;
				}
			}
			break;
			case 4:
			{
				// The white fade covers the switch from the opening actors to the character
				// reveal.
				SetVisible((int)eACTOR_HANDLE.eWHITE_FADE, true);

				// 再生.
				PlayActor((int)eACTOR_HANDLE.eWHITE_FADE, 0.0f);
				
				// 次へ.
				m_iActState++;
			}
			break;
			case 5:
			{
				// At the midpoint of the white fade, while the screen is covered, the opening
				// effects are skipped and stopped. Everything but the background is hidden and the
				// camera moves to its second motion. The flow then takes the freeze branch at
				// state 6 or jumps straight to state 100.
				if (IsPlayEndHalfActor((int)eACTOR_HANDLE.eWHITE_FADE) == true) 
				{
					//エフェクトはスキップ
					SkipActor((int)eACTOR_HANDLE.eBG);
					SkipActor((int)eACTOR_HANDLE.eCURTAIN_EFF);
					SkipActor((int)eACTOR_HANDLE.eSILHOUETTE);
					SkipActor((int)eACTOR_HANDLE.ePRESENT_BOX_EFF);
					if(m_ProductionInfoList[0].m_isHeartEffect == true)
					{
						SkipActor((int)eACTOR_HANDLE.eHEART_OBJ);
					}
					//エフェクトは停止
					StopActor((int)eACTOR_HANDLE.eBG);
					StopActor((int)eACTOR_HANDLE.eCURTAIN_EFF);
					StopActor((int)eACTOR_HANDLE.eSILHOUETTE);
					StopActor((int)eACTOR_HANDLE.ePRESENT_BOX_EFF);
					if(m_ProductionInfoList[0].m_isHeartEffect == true)
					{
						StopActor((int)eACTOR_HANDLE.eHEART_OBJ);
					}
					//エフェクトは非表示
					SetVisible((int)eACTOR_HANDLE.ePRESENT_BOX, false);
					SetVisible((int)eACTOR_HANDLE.eCURTAIN_EFF, false);
					SetVisible((int)eACTOR_HANDLE.eSILHOUETTE, false);
					SetVisible((int)eACTOR_HANDLE.ePRESENT_BOX_EFF, false);
					if(m_ProductionInfoList[0].m_isHeartEffect == true)
					{
						SetVisible((int)eACTOR_HANDLE.eHEART_OBJ, false);
					}

					// カメラモーション切り替え.
					m_ProductionClass.m_cameraCtr.ChangeMotion( 1, 0.0f);

					// フリーズ演出がある
                    if (m_ProductionInfoList[0].m_isFreeze == true)
                    {
                        // 次へ.
                        m_iActState++;
                    }
                    else
                    {
                        // ジャンプ先へ.
                        m_iActState = 100;
                    }
                }
			}
			break;

			// Freeze branch: the normal-costume character plays its freeze motion while the white
			// fade finishes.
			case 6:
			{
				SetVisible((int)eACTOR_HANDLE.eCHARA_NORMAL, true);
				PlayActor((int)eACTOR_HANDLE.eCHARA_NORMAL, 0.0f);
				ChangeMotionActor((int)eACTOR_HANDLE.eCHARA_NORMAL, eCharaMotionType.GachaFreeze, 0.0f);

				// 次へ.
				m_iActState++;
			}
			break;
			// Waits for the full white fade to end, hides it, starts the freeze effect and begins
			// the kWIPE_FADE_TIME countdown.
			case 7:
			{
				//再生終了
				if (IsPlayEndActor((int)eACTOR_HANDLE.eWHITE_FADE) == true) 
				{
					SetVisible((int)eACTOR_HANDLE.eWHITE_FADE, false);
					StopActor((int)eACTOR_HANDLE.eWHITE_FADE);

					//フリーズエフェクト再生.
					SetVisible((int)eACTOR_HANDLE.eFREEZE_OBJ, true);
					PlayActor((int)eACTOR_HANDLE.eFREEZE_OBJ, 0.0f);

					m_fActTimer = kWIPE_FADE_TIME;
					// 次へ.
					m_iActState++;
				}
			}
			break;
			// After the freeze delay, the wipe effect starts and the character-change countdown
			// begins.
			case 8:
			{
				if (m_fActTimer <= 0.0f)
				{
					//エフェクト再生.
					SetVisible((int)eACTOR_HANDLE.eWIPE_OBJ, true);
					PlayActor((int)eACTOR_HANDLE.eWIPE_OBJ, 0.0f);

					m_fActTimer = kCHARA_CHANGE_TIME;
					// 次へ.
					m_iActState++;
				}
			}
			break;
			// When the countdown ends, the freeze effect and normal character are removed, and
			// state 100 brings in the costume character.
			case 9:
			{
				if(m_fActTimer <= 0.0f)
				{
					// フリーズエフェクト非表示
					SetVisible((int)eACTOR_HANDLE.eFREEZE_OBJ, false);
					StopActor((int)eACTOR_HANDLE.eFREEZE_OBJ);
                    // フリーズ演出非表示.
					SetVisible((int)eACTOR_HANDLE.eCHARA_NORMAL, false);
					StopActor((int)eACTOR_HANDLE.eCHARA_NORMAL);

					// ジャンプ先へ.
					m_iActState = 100;
				}
            }
            break;
			
			// Both branches meet here. The costume character is shown and played, and state 101
			// waits for the white fade to end.
			case 100:
			{
				SetVisible((int)eACTOR_HANDLE.eCHARA_COSTUME, true);
				PlayActor((int)eACTOR_HANDLE.eCHARA_COSTUME, 0.0f);

				// 次へ.
				m_iActState++;
                
            }
            break;
			case 101:
			{
				// On the freeze branch, states 7 and 9 have already stopped the white fade before
				// this check runs. On the direct branch, this is where the fade ends.
				if (IsPlayEndActor((int)eACTOR_HANDLE.eWHITE_FADE) == true)
				{
					SetVisible((int)eACTOR_HANDLE.eWHITE_FADE, false);
					StopActor((int)eACTOR_HANDLE.eWHITE_FADE);

					// 次へ.
					SetVisible((int)eACTOR_HANDLE.eRARITY_OBJ, true);
					PlayActor((int)eACTOR_HANDLE.eRARITY_OBJ, 0.0f);
					//モーションの長さだけ待機
					m_fActTimer = GetMotionTimeActor((int)eACTOR_HANDLE.eRARITY_OBJ);
					// The wait matches the rarity effect's motion length, so state 102 begins lip
					// sync only after that effect has played through.
					m_iActState++;
				}
			}
			break;
			case 102:
			{
				// Lip sync uses the cue chosen in SetupWait by rarity.
				if(m_fActTimer <= 0.0f)
				{
					// リップシンク用情報を切り替え.
					CCharacter tCharaActor;
					tCharaActor = (CCharacter)(CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.eCHARA_COSTUME].m_iActorHandle));
					if(tCharaActor != null)
					{
						tCharaActor.PlayLip(0.0f);
					}

					// 次へ.
					m_iActState++;
				}
			}
			break;
			case 103:
			{
				// Waits for a tap. State 104 has no case, so afterwards each call only runs sounds
				// and the timer.
				if(CSingleton<CTouch>.Instance.GetTouchEnded(0)==true)
				{
					// サムネイル.
					ThumbnailIn();

					// 戻り値.
					flag = true;

					//次へ
					m_iActState++;
				}
			}
			break;
		}

		// Sounds and the timer update on every call, whatever the state, so timed sounds keep
		// firing during waits.
		ActSound();

		m_fActTimer -= Time.deltaTime;

		//タッチで次に進む
		if(m_iActState>2 && m_iActState<4 && CSingleton<CTouch>.Instance.GetTouchEnded(0)==true) {
			// The range check matches only state 3: a tap during the white-fade countdown skips
			// straight to the white fade.
			m_iActState = 4;
		}

		return flag;
	}

	// 実行用のパラメータ取得.
    protected override CAsGachaEject GetMainTargetEject(bool isWear = false)
    {
        // Only the first element of each eject list is used; isWear picks the wear list or the
        // general list.
        if (isWear == true)
        {
            return CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_EjectWearListArray[0];
        }
        else
        {
            return CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_EjectListArray[0];
        }
    }

	// キャラクター系のアクターかどうか調べる.
	protected override bool IsCharaActor(int a_handleType)
	{
		// Only the normal and costume character slots count as characters; all other slots are
		// treated as effects or objects.
		return a_handleType == (int)eACTOR_HANDLE.eCHARA_NORMAL || 
			   a_handleType == (int)eACTOR_HANDLE.eCHARA_COSTUME;
	}

	// 出現レアリティに対応したデータを取得.
	protected override CGachaProductionResource.CGachaProbabilityDataList GetProbabilityData(int a_rarity)
	{
		// Delegates to the one-shot probability data for the given rarity.
		return m_ProductionJsonList.GetOnceShotProbabilityDataList(a_rarity);
	}
}
