/*
 * Drives the skill-effect visuals for a music play screen, plus a skip button and a numbered intro
 * display. In CMusicSkillButtonEffect, LoadFunc attaches up to three effect actors and starts
 * texture loads, keeping a handle for each one, with -1 meaning nothing was requested.
 * LoadWaitFunc is polled until every requested load has finished, and only then should Setup run:
 * it turns handles into actors and textures, puts the character textures on the two card actors,
 * looks up voice data and finds the skill-name UI. PlaySkill then swaps the side-specific textures
 * onto the shared skill actor, fills the name UI, restarts motions and plays a random voice whose
 * handle Pause later uses. CMusicSkipButton binds a button to CMusicMainReboot.PlayClearEffect and
 * freezes its Animator on pause. CMusicTermInfo shows a number as two digit sprites and flags when
 * its "Show" animation has run past its end.
 */
using System;
using System.IO;
using UnityEngine;


//! アクメーターエフェクト
public class CMusicSkillButtonEffect
{
    // ロード受け渡しパラメータ

    public void LoadFunc(stLoadParameter a_param)
    {
        // The same resource manager serves the fallback character images, the skill textures and
        // the marker textures, so it is fetched once up front.
        CResourceManager rm = CMonoSingleton<CResourceManager>.Instance;
        // シーン固有リソースマネージャ取得

        for (int i = 0; i < (int)eEFFECT.eEFFECT_MAX; ++i)
        {
            // Actors 0 and 1 are created only when m_bBaseVisible is set, and actor 2 only when
            // m_bMarkerVisible is set; for example, base false with marker true attaches just the
            // skill actor and leaves handles 0 and 1 at -1.
            bool bLoad = true;
            if (i == (int)eEFFECT.eSPECIAL || i == (int)eEFFECT.eFRIEND)
            {
                bLoad = a_param.m_bBaseVisible;
            }

            if (i == (int)eEFFECT.eSKILL)
            {
                bLoad = a_param.m_bMarkerVisible;
            }

            if (bLoad == true)
            {
                // The returned handle is what LoadWaitFunc polls with IsLoadEnd and what Setup
                // later turns back into the actor through GetActor.
                CActorShape pSetActor = CMonoSingleton<CActorManager>.Instance.CreateActorComponent<CActorShape>();
                CActorShape.CSetupParameter psetupParam = new CActorShape.CSetupParameter();
    
                psetupParam.Create();
                // EffectResourceID and EffectMotionResourceID are indexed by the eEFFECT value, so
                // each must keep eEFFECT_MAX entries in eSPECIAL, eFRIEND, eSKILL order.
                psetupParam.m_iModelIDList[0] = EffectResourceID[(int)i];
                psetupParam.m_iCategory = 4; // レイヤー8の3Dカメラ
    
                // A motion ID is set only when the table entry is positive; zero or less leaves
                // whatever Create put in the setup parameter.
                if (EffectMotionResourceID[(int)i] > 0)
                {
                    psetupParam.m_iMotionID = EffectMotionResourceID[(int)i];
                }
               
                // アタッチのみ
                m_EffectHandle[i] = CMonoSingleton<CActorManager>.Instance.Attach(pSetActor, psetupParam);
            }
            else
            {
                // -1 marks an actor that was never requested: LoadWaitFunc skips it and Setup
                // stores null for it in m_Effect, which every later null check depends on.
                m_EffectHandle[i] = -1;
            }
        }

        // Character textures and skill textures are requested only with the base visible;
        // otherwise every handle is forced to -1 in the else branch.
        if (a_param.m_bBaseVisible)
        {
            CMusicParameter pBoardData = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);

            int wearSetNumber = pBoardData.m_SelectWearSetNum;
            string friendUid = pBoardData.m_AssistUserID;

            //今回アシスト枠に選択されているアイドルデータ取得
            CAsGetMyCharacter idol_param = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();

            // The player slot first asks the card resource manager for the selected wear set and
            // character; a -1 handle means no card image, so the entry's own m_ResourceID is
            // loaded from rm instead and m_bCoordinatePresence is cleared to record which manager
            // owns the handle.
            m_ChangeTextureCoordinatesList[(int)eEFFECT.eSPECIAL].m_LoadHandle = CMonoSingleton<CCoordinateCardResourceManager>.Instance.Load(wearSetNumber, idol_param.mst_character_id, CCoordinateCardResourceManager.eDATA_TYPE.eWEBP);
            if (m_ChangeTextureCoordinatesList[(int)eEFFECT.eSPECIAL].m_LoadHandle == -1)
            {
                m_ChangeTextureCoordinatesList[(int)eEFFECT.eSPECIAL].m_LoadHandle = rm.Load((int)CResourceManager.eCATEGORY.eFACE, m_ChangeTextureCoordinatesList[(int)eEFFECT.eSPECIAL].m_ResourceID);
                m_ChangeTextureCoordinatesList[(int)eEFFECT.eSPECIAL].m_bCoordinatePresence = false;
            }

            // The friend slot is keyed by the assist user ID rather than a wear set, but it uses
            // the same fallback and the same flag rule.
            m_ChangeTextureCoordinatesList[(int)eEFFECT.eFRIEND].m_LoadHandle = CMonoSingleton<CCoordinateCardResourceManager>.Instance.Load(friendUid, CCoordinateCardResourceManager.eDATA_TYPE.eWEBP);
            if (m_ChangeTextureCoordinatesList[(int)eEFFECT.eFRIEND].m_LoadHandle == -1)
            {
                m_ChangeTextureCoordinatesList[(int)eEFFECT.eFRIEND].m_LoadHandle = rm.Load((int)CResourceManager.eCATEGORY.eFACE, m_ChangeTextureCoordinatesList[(int)eEFFECT.eFRIEND].m_ResourceID);
                m_ChangeTextureCoordinatesList[(int)eEFFECT.eFRIEND].m_bCoordinatePresence = false;
            }

            // プレイヤースキル演出画像 
            for (int i = 0; i < m_ChangeTextureSkillListPlayer.Length; ++i)
            {
                // Every entry is loaded whatever skill type is in use, because SkillFunc applies
                // the whole list for whichever side fires.
                m_ChangeTextureSkillListPlayer[i].m_LoadHandle = rm.Load((int)CResourceManager.eCATEGORY.eFACE, m_ChangeTextureSkillListPlayer[i].m_ResourceID);
            }

            // フレンドスキル演出画像
            for (int i = 0; i < m_ChangeTextureSkillListFriend.Length; ++i)
            {
                m_ChangeTextureSkillListFriend[i].m_LoadHandle = rm.Load((int)CResourceManager.eCATEGORY.eFACE, m_ChangeTextureSkillListFriend[i].m_ResourceID);
            }
        }
        else
        {
            // With the base hidden, the handles are reset to -1 so that the wait and setup loops
            // skip these entries; m_bCoordinatePresence is left as it was because no one reads it
            // for a -1 handle.
            for (int i = 0; i < m_ChangeTextureCoordinatesList.Length; ++i)
            {
                m_ChangeTextureCoordinatesList[i].m_LoadHandle = -1;
            }

            for (int i = 0; i < m_ChangeTextureSkillListPlayer.Length; ++i)
            {
                m_ChangeTextureSkillListPlayer[i].m_LoadHandle = -1;
            }

            for (int i = 0; i < m_ChangeTextureSkillListFriend.Length; ++i)
            {
                m_ChangeTextureSkillListFriend[i].m_LoadHandle = -1;
            }
        }
       
        {
            // スキルマーカー
            m_PlayerMarker.m_LoadHandle = -1;
            // Both markers are reset on every call, so with markers hidden, or with a type that
            // maps to 0, the handle stays -1 and Setup leaves the marker texture null.
            m_FriendMarker.m_LoadHandle = -1;
            if (a_param.m_bMarkerVisible)
            {
                int miIndex = 0;
                // The skill type is used directly as an index into a 14-entry table, so valid
                // types are 0 to 13; type 1 picks 214 and is loaded, while type 3 picks 0 and
                // loads nothing.
                miIndex = a_param.m_SpecialSkillType;
                m_PlayerMarker.m_ResourceID = m_ChangeTextureSkillMarkListPlayer[miIndex];
                // A resource ID of 0 stands for "no marker" in the table, so no load is started
                // for it.
                if (m_PlayerMarker.m_ResourceID > 0)
                {
                    m_PlayerMarker.m_LoadHandle = rm.Load((int)CResourceManager.eCATEGORY.eFACE, m_PlayerMarker.m_ResourceID);
                }

                miIndex = a_param.m_FriendSkillType;
                // The friend marker follows the same rule against its own table; for example, type
                // 4 picks 244.
                m_FriendMarker.m_ResourceID = m_ChangeTextureSkillMarkListFriend[miIndex];
                if (m_FriendMarker.m_ResourceID > 0)
                {
                    m_FriendMarker.m_LoadHandle = rm.Load((int)CResourceManager.eCATEGORY.eFACE, m_FriendMarker.m_ResourceID);
                }
            }
        }

        string lstrLevel = string.Empty;
        lstrLevel = a_param.m_SpecialSkillLevel.ToString();
        // PadLeft pads to at least two characters without cutting longer ones: level 5 gives
        // "Lv.05 " plus the name, and level 123 gives "Lv.123 ". A null name joins as an empty
        // string.
        m_SpecialSkillName = "Lv." + lstrLevel.PadLeft(2, '0') + " " + a_param.m_SpecialSkillName;

        lstrLevel = a_param.m_FriendSkillLevel.ToString();
        m_FriendSkillName = "Lv." + lstrLevel.PadLeft(2, '0') + " " + a_param.m_FriendSkillName;
    }

    /*! @brief 演出ロードの終了待ちをする関数(必須) */
    public bool LoadWaitFunc()
    {
        // Reports true only when every requested load has finished; callers keep polling it and
        // call Setup only after it returns true.
        bool bResult = true;

        // モーションのロード待ち
        for (int i = 0; i < (int)eEFFECT.eEFFECT_MAX; ++i)
        {
            if (m_EffectHandle[i] == -1)
            {
                continue;
            }

            // A single unfinished actor is enough for false, so the loop stops early; the loops
            // below keep going instead, which gives the same result because bResult is only ever
            // cleared.
            if (!CMonoSingleton<CActorManager>.Instance.IsLoadEnd(m_EffectHandle[i]))
            {
                bResult = false;
                break;
            }
        }

        CResourceManager rm = CMonoSingleton<CResourceManager>.Instance;

        // コーディネート画像のロード待ち
        for (int i = 0; i < m_ChangeTextureCoordinatesList.Length; ++i)
        {
            if(m_ChangeTextureCoordinatesList[i].m_LoadHandle == -1)
            {
                continue;
            }
            // The flag set in LoadFunc picks the manager that issued the handle, since the two
            // managers' handles are not interchangeable.
            if (m_ChangeTextureCoordinatesList[i].m_bCoordinatePresence)
            {
                if (!CMonoSingleton<CCoordinateCardResourceManager>.Instance.isLoadEnd(m_ChangeTextureCoordinatesList[i].m_LoadHandle))
                {
                    bResult = false;
                }
            }
            else
            {
                if (!rm.IsLoadEnd(m_ChangeTextureCoordinatesList[i].m_LoadHandle))
                {
                    bResult = false;
                }
            }
        }

        // プレイヤースキル演出画像 
        for (int i = 0; i < m_ChangeTextureSkillListPlayer.Length; ++i)
        {
            if (m_ChangeTextureSkillListPlayer[i].m_LoadHandle == -1)
            {
                continue;
            }

            if (!rm.IsLoadEnd(m_ChangeTextureSkillListPlayer[i].m_LoadHandle))
            {
                bResult = false;
                break;
            }
        }

        // フレンドスキル演出画像
        for (int i = 0; i < m_ChangeTextureSkillListFriend.Length; ++i)
        {
            if (m_ChangeTextureSkillListFriend[i].m_LoadHandle == -1)
            {
                continue;
            }

            if (!rm.IsLoadEnd(m_ChangeTextureSkillListFriend[i].m_LoadHandle))
            {
                bResult = false;
                break;
            }
        }
        
        if (m_PlayerMarker.m_LoadHandle != -1)
        {
            if (!rm.IsLoadEnd(m_PlayerMarker.m_LoadHandle))
            {
                bResult = false;
            }
        }

        if (m_FriendMarker.m_LoadHandle != -1)
        {
            if (!rm.IsLoadEnd(m_FriendMarker.m_LoadHandle))
            {
                bResult = false;
            }
        }

        return bResult;
    }

    // セットアップ構造体
    public struct stSetupParameter
    {
        /// <summary>
        /// Setup searches the voice tables with the character and class IDs in these two fields,
        /// one pair for each side.
        /// </summary>
        public stVoiceSetupParameter m_SpecialVoice;
        public stVoiceSetupParameter m_FriendVoice;

        /// <summary>
        /// Setup calls SetActive on this object whether or not the name effect is used, so it must
        /// be assigned.
        /// </summary>
        public GameObject m_SkillNameEffectRoot;

        /// <summary>
        /// When false, the UI lookup is skipped and the root is hidden, leaving m_SkillUI,
        /// m_SkillName and m_SkillNameAnim null so that SkillFunc and Pause skip them.
        /// </summary>
        public bool m_bEffectName;
    }

    public struct stVoiceSetupParameter
    {
        public int m_mst_character_id;
        public int m_mst_class_id;
    }

    /*! @brief セットアップ関数(必須)                                                                                                */
    public void Setup(stSetupParameter a_param)
    {
        // Valid only after LoadWaitFunc has returned true, because GetActor and GetData read the
        // results of finished loads.
        for (int i = 0; i < (int)eEFFECT.eEFFECT_MAX; ++i)
        {
            if (m_EffectHandle[i] != -1)
            {
                m_Effect[i] = CMonoSingleton<CActorManager>.Instance.GetActor(m_EffectHandle[i]) as CActorShape;

                // アタッチ
                m_Effect[i].Attach(null, m_EffectRoot);

                // 表示レイヤー
                m_Effect[i].SetLayer(8);

                // The actor is activated and its motion skipped with 1.0 before playing, while
                // SkillFunc skips with 0.0 when a skill actually fires.
                m_Effect[i].SetActive(true);

                m_Effect[i].GetMotion().SkipMotion(1.0f);
                m_Effect[i].GetMotion().PlayMotion();
            }
            else
            {
                m_Effect[i] = null;
            }
        }

        {
            CResourceManager rm = CMonoSingleton<CResourceManager>.Instance;

            for (int i = 0; i < m_ChangeTextureCoordinatesList.Length; ++i)
            {
                if (m_ChangeTextureCoordinatesList[i].m_LoadHandle == -1)
                {
                    continue;
                }

                // The same presence flag that chose the manager in LoadFunc chooses which manager
                // hands back the texture here.
                if (m_ChangeTextureCoordinatesList[i].m_bCoordinatePresence)
                {
                    m_ChangeTextureCoordinatesList[i].m_TargetTexture = CMonoSingleton<CCoordinateCardResourceManager>.Instance.GetTexture(m_ChangeTextureCoordinatesList[i].m_LoadHandle);
                }
                else
                {
                    // The "as Texture" cast gives null instead of throwing if the loaded data is
                    // not a texture.
                    m_ChangeTextureCoordinatesList[i].m_TargetTexture = rm.GetData(m_ChangeTextureCoordinatesList[i].m_LoadHandle) as Texture;
                }
            }

            // プレイヤースキル演出画像 
            for (int i = 0; i < m_ChangeTextureSkillListPlayer.Length; ++i)
            {
                if (m_ChangeTextureSkillListPlayer[i].m_LoadHandle == -1)
                {
                    continue;
                }

                m_ChangeTextureSkillListPlayer[i].m_TargetTexture = rm.GetData(m_ChangeTextureSkillListPlayer[i].m_LoadHandle) as Texture;
            }

            // フレンドスキル演出画像
            for (int i = 0; i < m_ChangeTextureSkillListFriend.Length; ++i)
            {
                if (m_ChangeTextureSkillListFriend[i].m_LoadHandle == -1)
                {
                    continue;
                }

                m_ChangeTextureSkillListFriend[i].m_TargetTexture = rm.GetData(m_ChangeTextureSkillListFriend[i].m_LoadHandle) as Texture;
            }
        }
        
        // Marker textures are only fetched here; they are put on the skill actor in SkillFunc,
        // once the firing side is known.
        if (m_PlayerMarker.m_LoadHandle != -1)
        {
            CResourceManager rm = CMonoSingleton<CResourceManager>.Instance;

            m_PlayerMarker.m_TargetTexture = rm.GetData(m_PlayerMarker.m_LoadHandle) as Texture;
        }

        if (m_FriendMarker.m_LoadHandle != -1)
        {
            CResourceManager rm = CMonoSingleton<CResourceManager>.Instance;

            m_FriendMarker.m_TargetTexture = rm.GetData(m_FriendMarker.m_LoadHandle) as Texture;
        }

        // List index matches actor index, so the player's image goes onto the special actor and
        // the friend's onto the friend actor; a null actor means the base was hidden and nothing
        // is applied.
        if (m_Effect[0] != null)
        {
            m_Effect[0].ChangeTexture(m_ChangeTextureCoordinatesList[0].m_TargetMaterialName, m_ChangeTextureCoordinatesList[0].m_TargetTexture);
        }

        if (m_Effect[1] != null)
        {
            m_Effect[1].ChangeTexture(m_ChangeTextureCoordinatesList[1].m_TargetMaterialName, m_ChangeTextureCoordinatesList[1].m_TargetTexture);
        }

        // ボイス
        CVoiceResource[] VoiceResourceTable = CMonoSingleton<CTableManager>.Instance.m_VoiceResource;
        // The first voice table that returns a non-null list for the character and class wins; if
        // no table matches, the field stays null and SkillFunc plays no voice for that side.
        for (int i = 0; i < VoiceResourceTable.Length; ++i)
        {
            m_SpecialVoiceData = VoiceResourceTable[i].GetDataList(a_param.m_SpecialVoice.m_mst_character_id, a_param.m_SpecialVoice.m_mst_class_id);
            if (m_SpecialVoiceData != null)
            {
                break;
            }
        }

        for (int i = 0; i < VoiceResourceTable.Length; ++i)
        {
            m_FriendVoiceData = VoiceResourceTable[i].GetDataList(a_param.m_FriendVoice.m_mst_character_id, a_param.m_FriendVoice.m_mst_class_id);
            if (m_FriendVoiceData != null)
            {
                break;
            }
        }

        m_SkillNameRootObj = a_param.m_SkillNameEffectRoot;

        if (a_param.m_bEffectName)
        {
            // Passing true includes inactive children. Each sprite is matched by exact name
            // against SkillSprList and stored in the slot of the same eSKILL_SPR index; sprites
            // with other names are ignored, and a later duplicate name replaces an earlier one.
            UISprite[] sprObj = m_SkillNameRootObj.GetComponentsInChildren<UISprite>(true);
            for (int i = 0; i < sprObj.Length; ++i)
            {
                for (int j = 0; j < (int)eSKILL_SPR.eSKILL_MAX; ++j)
                {
                    if (sprObj[i].name.Equals(SkillSprList[j]))
                    {
                        m_SkillUI[j] = sprObj[i];
                        break;
                    }
                }
            }

            UILabel[] labObj = m_SkillNameRootObj.GetComponentsInChildren<UILabel>(true);
            // The first label in hierarchy order is taken as the skill-name label, so the root
            // needs at least one UILabel when the name effect is on.
            m_SkillName = labObj[0];
            // The Animator must sit on the root object itself; SkillFunc plays it and Pause stops
            // and restarts it by changing its speed.
            m_SkillNameAnim = m_SkillNameRootObj.GetComponent<Animator>();
        }

        m_SkillNameRootObj.SetActive(a_param.m_bEffectName);
    }

    public void Update()
    {
    }

    public void Release()
    {
    }

    public void Pause(bool a_bPause)
    {
        // Pausing stops every live actor motion, freezes the name Animator with speed 0 and pauses
        // the voice by its saved handle; resuming does the reverse. The handle is still -1 if no
        // voice has been played yet.
        if (a_bPause)
        {
            for (int i = 0; i < m_Effect.Length; ++i)
            {
                if (m_Effect[i] != null)
                {
                    m_Effect[i].GetMotion().StopMotion();
                }
            }

            if (m_SkillNameAnim != null)
            {
                m_SkillNameAnim.speed = 0f;
            }

            CMonoSingleton<CSoundManager>.Instance.Pause(CSoundManager.eSoundType.eST_VOICE, m_VoiceHandle, true);
        }
        else
        {
            for (int i = 0; i < m_Effect.Length; ++i)
            {
                if (m_Effect[i] != null)
                {
                    m_Effect[i].GetMotion().PlayMotion();
                }
            }

            if (m_SkillNameAnim != null)
            {
                m_SkillNameAnim.speed = 1f;
            }

            CMonoSingleton<CSoundManager>.Instance.Pause(CSoundManager.eSoundType.eST_VOICE, m_VoiceHandle, false);
        }
    }

    // 再開前の保存データ
    public void RecoverySave()
    {
    }

    // 再開時
    public void RecoveryLoad()
    {
    }

    /// <summary>
    /// true plays the special (player) side, false plays the friend side.
    /// </summary>
    public void PlaySkill(bool a_bSpecialSkill)
    {
        if (a_bSpecialSkill)
        {
            SkillFunc(eEFFECT.eSPECIAL);
        }
        else
        {
            SkillFunc(eEFFECT.eFRIEND);
        }
    }
    /// <summary>
    /// The skill actor is shared by both sides, so each call overwrites the textures, sprite names
    /// and label text left by the previous call before restarting the motions.
    /// </summary>
    private void SkillFunc(eEFFECT a_Index)
    {
        // Only the card actor of the side that fired is restarted, with a skip to 0.0.
        if (m_Effect[(int)a_Index] != null)
        {
            m_Effect[(int)a_Index].GetMotion().SkipMotion(0.0f);
        }

        CVoiceResource.CDataList vdata = null;

        // スキル演出再生
        if (a_Index == eEFFECT.eSPECIAL)
        {
            // The player and friend lists use the same material names, so applying the whole list
            // fully replaces the other side's images on the skill actor.
            for (int i = 0; i < m_ChangeTextureSkillListPlayer.Length; ++i)
            {
                if (m_Effect[2] != null)
                {
                    m_Effect[(int)eEFFECT.eSKILL].ChangeTexture(m_ChangeTextureSkillListPlayer[i].m_TargetMaterialName, m_ChangeTextureSkillListPlayer[i].m_TargetTexture);
                }
            }

            for (int i = 0; i < m_SkillUI.Length; ++i)
            {
                if (m_SkillUI[i] != null)
                {
                    // The sprite names are indexed by eSKILL_SPR: the background slot gets the _01
                    // image and the four star slots share the _02 image.
                    m_SkillUI[i].spriteName = PlayerSkillNameEffectTextureList[i];
                }
            }

            if (m_SkillName != null)
            {
                m_SkillName.text = m_SpecialSkillName;
                m_SkillName.MakePixelPerfect();
            }

            // The marker goes onto the "van_skill" material; if no marker was loaded,
            // m_TargetTexture is still null and is passed as it is.
            if (m_Effect[(int)eEFFECT.eSKILL] != null)
            {
                m_Effect[(int)eEFFECT.eSKILL].ChangeTexture(m_PlayerMarker.m_TargetMaterialName, m_PlayerMarker.m_TargetTexture);
            }

            vdata = m_SpecialVoiceData;
        }
        else
        {
            for (int i = 0; i < m_ChangeTextureSkillListFriend.Length; ++i)
            {
                if (m_Effect[(int)eEFFECT.eSKILL] != null)
                {
                    m_Effect[(int)eEFFECT.eSKILL].ChangeTexture(m_ChangeTextureSkillListFriend[i].m_TargetMaterialName, m_ChangeTextureSkillListFriend[i].m_TargetTexture);
                }
            }

            for (int i = 0; i < m_SkillUI.Length; ++i)
            {
                if (m_SkillUI[i] != null)
                {
                    m_SkillUI[i].spriteName = FriendSkillNameEffectTextureList[i];
                }
            }

            if (m_SkillName != null)
            {
                m_SkillName.text = m_FriendSkillName;
                m_SkillName.MakePixelPerfect();
            }

            if (m_Effect[(int)eEFFECT.eSKILL] != null)
            {
                m_Effect[(int)eEFFECT.eSKILL].ChangeTexture(m_FriendMarker.m_TargetMaterialName, m_FriendMarker.m_TargetTexture);
            }

            vdata = m_FriendVoiceData;
        }

        // The skill actor is restarted only after all its textures have been swapped, so the new
        // images appear from the first frame of the effect.
        if (m_Effect[(int)eEFFECT.eSKILL])
        {
            m_Effect[(int)eEFFECT.eSKILL].GetMotion().SkipMotion(0.0f);
        }

        if (m_SkillNameAnim != null)
        {
            // スキル名も同時に再生
            m_SkillNameAnim.Play("play");
        }

        // vdata is null when Setup found no voice table entry for that character and class, and
        // then no sound is played and m_VoiceHandle keeps its earlier value.
        if (vdata != null)
        {
            // 再生
            int PackID = UnityEngine.Random.Range(0, vdata.VoicePackID.Length);
            // Random.Range with int arguments excludes the upper bound, so with three packs the
            // index is 0, 1 or 2, and VoicePackID and VoiceCueID are read at the same index as a
            // pair.
            m_VoiceHandle = CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_VOICE, vdata.VoicePackID[PackID], vdata.VoiceCueID[PackID], false);
        }
    }

    /// <summary>
    /// Returns true while either card actor's current layer-0 state has a normalizedTime below 1,
    /// meaning it has not finished one pass; for example, 0.4 on the special actor gives true even
    /// if the friend actor is at 1.2.
    /// </summary>
    public bool IsInvocationAnim()
    {
        bool bResult = false;

        AnimatorStateInfo lInfoObj = m_Effect[0].GetMotion().GetAnimator().GetCurrentAnimatorStateInfo(0);
        AnimatorStateInfo rInfoObj = m_Effect[1].GetMotion().GetAnimator().GetCurrentAnimatorStateInfo(0);

        if (lInfoObj.normalizedTime < 1)
        {
            bResult = true;
        }

        if (rInfoObj.normalizedTime < 1)
        {
            bResult = true;
        }

        return bResult;
    }
    //! Spr名
    private enum eSKILL_SPR
    {
        /// <summary>
        /// The order must match SkillSprList and both name-texture lists, which are all indexed by
        /// these values.
        /// </summary>
        eSKILL_BG = 0,      // 四角
        eSKILL_STAR01,      // 5角形
        eSKILL_STAR02,      // 5角形
        eSKILL_STAR03,      // 5角形
        eSKILL_STAR04,      // 5角形
        eSKILL_MAX
    }

    //! エフェクト名
    private enum eEFFECT
    {
        eSPECIAL = 0,
        eFRIEND = 1,
        eSKILL = 2,

        eEFFECT_MAX
    }


    /// <summary>
    /// Both tables line up with eEFFECT, and their numbers are resource IDs passed straight to the
    /// actor setup.
    /// </summary>
    private int[] EffectResourceID = { 75, 76, 77 };
    private int[] EffectMotionResourceID = { 927, 928, 929 };
    private int[] m_EffectHandle = new int[(int)eEFFECT.eEFFECT_MAX];
    private CActorShape[] m_Effect = new CActorShape[(int)eEFFECT.eEFFECT_MAX];
    /// <summary>
    /// The scene path that Setup passes to Attach as the parent for every effect actor.
    /// </summary>
    private string m_EffectRoot = "3D/Camera/EffectCamera/EffectData";

    private GameObject m_SkillNameRootObj;
    /// <summary>
    /// Child sprite names in eSKILL_SPR order, matched in Setup to fill m_SkillUI.
    /// </summary>
    private string[] SkillSprList = {"name_bg","star_01","star_02","star_03","star_04"};
    private string[] PlayerSkillNameEffectTextureList = { "tex_10gmain_skp_name_01", "tex_10gmain_skp_name_02", "tex_10gmain_skp_name_02", "tex_10gmain_skp_name_02", "tex_10gmain_skp_name_02" };
    private string[] FriendSkillNameEffectTextureList = {"tex_10gmain_skf_name_01","tex_10gmain_skf_name_02","tex_10gmain_skf_name_02","tex_10gmain_skf_name_02","tex_10gmain_skf_name_02"};
    private UISprite[] m_SkillUI = new UISprite[(int)eSKILL_SPR.eSKILL_MAX];
    private UILabel m_SkillName;
    private Animator m_SkillNameAnim;

    // テクスチャ置き換え情報
    public struct stChangeTextureData
    {
        public string m_TargetMaterialName; // 置き換え先マテリアル名
        public int m_ResourceID;            // faceget番号
        public int m_LoadHandle;            // 読み込みハンドル
        public bool m_bCoordinatePresence;  // コーディネート付きかどうか

        // 置き換え先テクスチャ
        public Texture m_TargetTexture;

        /// <summary>
        /// Every entry starts with no handle and with m_bCoordinatePresence true, so a character
        /// entry is assumed to come from the card manager until LoadFunc falls back to rm.
        /// </summary>
        public stChangeTextureData(string a_FileName, int a_ResId)
        {
            m_TargetMaterialName = a_FileName;
            m_ResourceID = a_ResId;
            m_LoadHandle = -1;
            m_bCoordinatePresence = true;
            m_TargetTexture = null;
        }
    }

    /// <summary>
    /// Indexed by eSPECIAL and eFRIEND, so the entries must stay in player-then-friend order to
    /// match the actors in Setup.
    /// </summary>
    private stChangeTextureData[] m_ChangeTextureCoordinatesList = // 置き換えをする情報リスト
    {
        new stChangeTextureData("van_play_chara", 254),
        new stChangeTextureData("van_fre_chara",  254),
    };

    private stChangeTextureData[] m_ChangeTextureSkillListPlayer = // プレイヤースキル演出置き換えをする情報リスト
    {
        new stChangeTextureData("van_circle", 210),
        new stChangeTextureData("van_note01", 211),
        new stChangeTextureData("van_note02", 212),
        new stChangeTextureData("van_note03", 213),
        new stChangeTextureData("van_wave01", 217),
    };

    private stChangeTextureData[] m_ChangeTextureSkillListFriend = // フレンドスキル演出置き換えをする情報リスト
    {
        new stChangeTextureData("van_circle", 202),
        new stChangeTextureData("van_note01", 203),
        new stChangeTextureData("van_note02", 204),
        new stChangeTextureData("van_note03", 205),
        new stChangeTextureData("van_wave01", 209),
    };

    // マーカー用
    private stChangeTextureData m_PlayerMarker = new stChangeTextureData("van_skill", 0);
    /// <summary>
    /// Indexed by the special skill type from stLoadParameter; a 0 entry means no marker image is
    /// loaded.
    /// </summary>
    private int[] m_ChangeTextureSkillMarkListPlayer = // プレイヤースキル演出置き換えをする番号リスト
    {
        0,          // なし

        214,        // CLEARUP
        215,        // CLEARDOWN
        0,          // CLEARLEFT;
        238,        // CLEARRIGHT
        0,
        0,
        239,        // CLEARONLY
        0,
        0,
        240,        //  クリアアップの場合に虹色に光るアイコン
        241,        // クリアダウンの場合に虹色に光るアイコン
        242,        // クリアレフトの場合に虹色に光るアイコン
        243         // クリアライトの場合に虹色に光るアイコン
    };


    private stChangeTextureData m_FriendMarker = new stChangeTextureData("van_skill", 0);
    /// <summary>
    /// Indexed by the friend skill type, with the same 0-means-none rule as the player table.
    /// </summary>
    private int[] m_ChangeTextureSkillMarkListFriend = // フレンドスキル演出置き換えをする番号リスト
    {
        0,          // なし

        206,        // CLEARUP
        207,        // CLEARDOWN
        0,          // CLEARLEFT;
        244,        // CLEARRIGHT
        0,
        0,
        245,        // CLEARONLY
        0,
        0,
        246,        //  クリアアップの場合に虹色に光るアイコン
        247,        // クリアダウンの場合に虹色に光るアイコン
        248,        // クリアレフトの場合に虹色に光るアイコン
        249         // クリアライトの場合に虹色に光るアイコン
    };

    // 外部からロードする情報

    public struct stLoadParameter
    {
        public bool m_bBaseVisible;                     // キャラクター＆エフェクト

        public bool m_bMarkerVisible;                   // スキルマーカー

        public int m_SpecialSkillType;                  // スペシャルスキルの演出種類
        public string m_SpecialSkillName;               // スペシャルスキル名
        public int m_SpecialSkillLevel;                 // スペシャルスキルレベル

        public int m_FriendSkillType;                   // フレンドスキルの演出種類
        public string m_FriendSkillName;                // フレンドスキル名
        public int m_FriendSkillLevel;                  // フレンドスキルレベル
    }

    /// <summary>
    /// Filled by Setup from the voice tables; null means no voice is played when this side fires.
    /// </summary>
    private CVoiceResource.CDataList m_SpecialVoiceData = null;     // スペシャルスキル用ボイスデータ
    private CVoiceResource.CDataList m_FriendVoiceData = null;      // フレンドスキル用ボイスデータ

    /// <summary>
    /// Saved from the last Play so that Pause can pause and resume that same voice.
    /// </summary>
    private int m_VoiceHandle = -1;                                 // 再生中ハンドル

    /// <summary>
    /// Built once in LoadFunc with the padded level prefix and written to the label whenever that
    /// side fires.
    /// </summary>
    private string m_SpecialSkillName;  // スペシャルスキル名
    private string m_FriendSkillName;   // フレンドスキル名
}

//アクメーターボタンスキップUI
public class CMusicSkipButton : CMusicPartsBase
{

    /***
     * スキップ　演出UI、Object とボタン
     * */
    private Animator m_Anim;

    private UIButton m_button;

    private bool m_ShowFlg;

    private CMusicMainReboot m_MusicMain;

    public void Setup(GameObject a_RootObj, MonoBehaviour a_MonoObj)
    {
        try
        {
            // The root is kept in the inherited ng field, which SetActive toggles.
            ng = a_RootObj;
            m_Anim = a_RootObj.GetComponent<Animator>();

            // If no child named "SkipButton" exists, FindChild yields null and GetComponent
            // throws; the catch below logs it and leaves the later fields unset.
            m_button = a_RootObj.transform.FindChild("SkipButton").GetComponent<UIButton>();
            // A MonoBehaviour that is not a CMusicMainReboot makes this cast throw, which also
            // ends up in the catch.
            m_MusicMain = (CMusicMainReboot)a_MonoObj;

            // Set replaces any delegates already on onClick, so PlayClearEffect is the only click
            // handler after Setup.
            EventDelegate.Set(m_button.onClick, new EventDelegate.Callback(m_MusicMain.PlayClearEffect));

        }catch(Exception ex)
        {
            Debug.LogError("Not Hit SkipButton UI!" + ex);
        }
    }


    public override void Update()
    {
    }

    public override void Release()
    {
    }

    public override void RecoverySave()
    {
    }

    public override void RecoveryLoad()
    {
    }

    public override void Pause(bool a_bPause)
    {
        // Guards against a Setup that failed before the Animator was found.
        if(m_Anim == null) { return; }

        if (a_bPause)
            m_Anim.speed = 0f;
        else
            m_Anim.speed = 1f;
    }

    public void SetActive(bool a_active)
    {

        ng.gameObject.SetActive(a_active);
    }

    public void Show() 
    {
        // Only sets the "Show" parameter to true; nothing in this class sets it back.
        m_Anim.SetBool("Show", true);
    }
}


//アクメーター初期モーション制御
public class CMusicTermInfo : CMusicPartsBase
{
    /***
     * 初期登場アニメーションパラメータ
     * */
    private Animator m_Anim;

    private UISprite m_Num_One;

    private UISprite m_Num_Ten;

    /// <summary>
    /// True from Show until Update sees the "Show" state run past its end; it stops Update from
    /// polling the Animator when nothing is playing.
    /// </summary>
    private bool m_bAnimation = false;

    private bool m_bAnimEnd = false;

    /// <summary>
    /// Exposed with a setter so callers can clear the flag after handling it.
    /// </summary>
    public bool AnimEnd
    {
        get
        {
            return m_bAnimEnd;
        }
        set
        {
            m_bAnimEnd = value;
        }
    }

    public void Setup(GameObject a_RootObj)
    {
        try
        {
            ng = a_RootObj;
            m_Anim = a_RootObj.GetComponent<Animator>();

            m_Num_One = a_RootObj.transform.FindChild("String/Num_One").GetComponent<UISprite>();
            m_Num_Ten = a_RootObj.transform.FindChild("String/Num_Ten").GetComponent<UISprite>();
        }catch(Exception ex)
        {

            Debug.LogError("Not Hit TermInfo UI!" + ex);
        }
        
    }

    public override void Update()
    {
        // The state is checked by name as well because right after Play the current state may
        // still be the previous one; normalizedTime must be strictly above 1, so the flag is
        // raised after the first full pass, and the Animator then moves to "Wait".
        if (m_bAnimation)
        {
            AnimatorStateInfo lInfoObj = m_Anim.GetCurrentAnimatorStateInfo(0);
            if (lInfoObj.IsName("Show") && lInfoObj.normalizedTime > 1)
            {
                m_bAnimEnd = true;
                m_bAnimation = false;

                m_Anim.Play("Wait");
            }
        }
    }

    public override void Release()
    {
    }

    public override void RecoverySave()
    {
    }

    public override void RecoveryLoad()
    {
    }

    public override void Pause(bool a_bPause)
    {
        if (m_Anim == null)
        {
            return;
        }

        if (a_bPause)
            m_Anim.speed = 0;
        else
            m_Anim.speed = 1;
    }

    public void Show(int a_num)
    {
        // The number is split into ones and tens: 42 gives "cha_num2" and "cha_num4", 7 gives
        // "cha_num7" with a blank tens sprite, and 123 gives "cha_num3" with "cha_num12" as the
        // tens name. In C#, % keeps the dividend's sign, so -7 yields "cha_num-7".
        int iTmp = a_num % 10;
        int n10 = a_num / 10;
        m_Num_One.spriteName = "cha_num" + iTmp.ToString();

        if(n10 == 0)
        {
            m_Num_Ten.spriteName = string.Empty;
        }
        else
        {
            m_Num_Ten.spriteName = "cha_num" + n10.ToString();
        }

        // Playing from time 0 restarts the animation even if it is already running, and the flags
        // are reset so Update watches the new pass; a fixed sound effect is also started on every
        // call.
        m_Anim.Play("Show", 0, 0.0f);
        m_bAnimEnd = false;
        m_bAnimation = true;

        // 初期モーションSE
        CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 265, 69);
    }
}
