/*
 * A Unity character component that builds a model from separately loaded part prefabs, dresses and
 * scales it, and then drives its motion, face and eyes. Loading runs in stages:
 * LoadMaterialSettingProc queues one parameter object per part, and LoadMaterialWaitProc is polled
 * until it returns true. That polling first reads those parameters and then waits on the textures
 * they name. SetUpObject then instantiates the hip root, body, head, up to four accessories and a
 * shadow. It applies the queued textures through TexSetup, scales the parts from the model-scale
 * tables and attaches them. LoadEndProc finishes the eyes and head and records each material's
 * starting texture so RestoreDefaultTex can put it back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// キャラクター管理
/// </summary>
public class CCharacter : CCharacterBase
{
    /// <summary>
    /// 服のパーツ (CSetupParameter.m_iModelIDList の並び)
    /// </summary>
    public enum ePARTS_CLOTH { eHEAD, eTORSO, eUPPER, eLOWER, eFOOT, eACCESORY, eACCESORY2, eMAX }

    /// <summary>
    /// 色のパーツ (CSetupParameter.m_iColorIDList の並び)
    /// </summary>
    public enum ePARTS_COLOR { eHEAD, eTORSO, eUPPER, eLOWER, eFOOT, eACCESORY, eACCESORY2, eMAX }

    // EyeController
    public CEyeController m_EyeController = new CEyeController();

    // HeadController
    public CHeadController m_HeadController = new CHeadController();
    

    //ロード進行度
    private int m_iLoadMaterialProg;

    // テクスチャ未適用の状態に戻すため、元のテクスチャを保存しておく
    private Dictionary<String, Texture> m_BackupDefTex = new Dictionary<String, Texture>();

    // Update切替フラグ(撮影モード用)
    private bool m_bUpdateFlag = true;

    // カスタムモーション
    private CCustomMotion m_CustomMotion = new CCustomMotion();

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CCharacter()
    {
        
    }

    /// <summary>
    /// 解放
    /// </summary>
    public override bool Release()
    {
        // The base release runs first, and its result is the only thing returned; releasing the
        // custom motion does not affect it.
        bool bRelease = base.Release();

        if (m_CustomMotion != null)
        {
            m_CustomMotion.Release();
        }

        // After this the texture backup is gone, so LoadEndProc and RestoreDefaultTex, which both
        // read it, must not run on this instance again.
        m_BackupDefTex = null;
        return bRelease;
    }

    /// <summary>
    /// コライダーを取り付ける
    /// </summary>
    public void AttachCollider()
    {
        // GetComponentsInChildren without an argument skips inactive objects, so only active
        // skinned meshes get a collider. Each call adds another 0.01-radius capsule to every such
        // mesh, so calling this twice doubles them.
        SkinnedMeshRenderer[] aMeshList = m_Object.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (SkinnedMeshRenderer Mesh in aMeshList)
        {
            CapsuleCollider Coll = Mesh.gameObject.AddComponent<CapsuleCollider>();
            Coll.radius = 0.01f;
        }
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Unity : Update
    /// </summary>
    //--------------------------------------------------------------------------------
    public void Update()
    {
        // With the flag cleared, both the base update and the custom (music) motion stop
        // advancing.
        if (m_bUpdateFlag == false) return;

        base.Update();

        m_CustomMotion.Update();
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Unity : LateUpdate
    /// </summary>
    //--------------------------------------------------------------------------------
    public void LateUpdate()
    {
        // Only the base late update is gated by the flag; the head and eye controllers below are
        // still updated every frame.
        if (m_bUpdateFlag == true)
        {
            base.LateUpdate();
        }

        // These run after the base late update in the same frame, so they see the pose it
        // produced.
        m_HeadController.Update();
        m_EyeController.Update();
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Update切替フラグを設定
    /// </summary>
    //--------------------------------------------------------------------------------
    public void SetUpdateFlag(bool a_bFlag)
    {
        m_bUpdateFlag = a_bFlag;
    }

    /// <summary>
    /// Indexed by GetAccAttachNodeName: part IDs 6–8 map to entry 0, 10 to entry 1, 11 to entry 2
    /// and 9 to entry 3. In SetUpObject, entry 3 also triggers the shoulder-based rotation.
    /// </summary>
    private static String[] AttachNodeName = { "head", "spine01", "hip", "R_ellbow" };

    // アクセのスケールを反映
    private void AccScale(GameObject a_Obj, int a_iPartsID)
    {
        // Table lookups use the idol ID and a class index. An idol ID of 0 returns before any
        // scale is touched.
        int iID = ((CSetupParameter)base.m_SetupParam).m_iMstIdolID;

        // The class number is shifted by one for the table, so class 0 looks up index 1.
        int iIdx = (int)((CSetupParameter)base.m_SetupParam).m_uiClassNum + 1;
        
        if (iID == 0) return;
        
        // If there are no scale tables, the accessory keeps its prefab scale.
        if (CMonoSingleton<CTableManager>.Instance.m_ModelScale != null)
        {
            CModelScale.CDataList Data = null;

            foreach (CModelScale Scale in CMonoSingleton<CTableManager>.Instance.m_ModelScale)
            {
                Data = Scale.GetDataList(iID, iIdx);
                if (Data != null)
                {
                    float fScale = 1.0f;
                    // Parts 9 and 10 take the body scale and 11 the hip scale. Parts 6–8 and any
                    // other ID fall back to 1.0, which still overwrites the prefab scale. For
                    // example, part 11 with HipScaleValue 1.1 gets (1.1, 1.1, 1.1).
                    switch (a_iPartsID)
                    {
                        case 6: break;
                        case 7: break;
                        case 8: break;
                        case 9: fScale = Data.BodyScaleValue; break;
                        case 10: fScale = Data.BodyScaleValue; break;
                        case 11: fScale = Data.HipScaleValue; break;
                    }
                    // All three axes are set to the same value, so any non-uniform prefab scale is
                    // replaced.
                    Vector3 Scale2 = a_Obj.transform.transform.localScale;
                    Scale2.x = fScale;
                    Scale2.y = fScale;
                    Scale2.z = fScale;
                    a_Obj.transform.transform.localScale = Scale2;
                    // The first table that has data for this idol and class wins; later tables are
                    // not consulted.
                    break;
                }
            }           
        }
    }


    /// <summary>
    /// オブジェクトをセットアップ
    /// </summary>
    protected override void SetUpObject(int a_HeadID, int a_BodyID, int a_HipID, int a_Acc1, int a_Acc2, int a_Acc3, int a_Acc4, int a_ShadowID = -1)
    {
        // リソースマネージャ取得
        CResourceManager Resource = CMonoSingleton<CResourceManager>.Instance;

        //------------------------------------------------------------
        // プレハブ取得		
        //------------------------------------------------------------
        // パーツプレハブ
        GameObject BodyObj = null;
        // HeadObj may end up pointing at an accessory whose part ID is 5, in which case no
        // separate head prefab is loaded.
        GameObject HeadObj = null;
        GameObject AccObj1 = null;
        GameObject AccObj2 = null;
        GameObject AccObj3 = null;
        GameObject AccObj4 = null;

        // m_iLoadIndex slots as used here: 0 head, 1 body, 2 hip, 3–6 accessories 1–4, 7 shadow. A
        // value of -1 means nothing was loaded for that slot.
        int iIndex = 0;

        // One entry per accessory slot. It stays null when the slot is empty and becomes an empty
        // string when the part ID has no node; both are skipped at the attach step.
        string[] szAttachNodeName = new string[4];

        // 腰遠心のスケールを乗算するため他のパーツよりも先に取得
        iIndex = m_iLoadIndex[2];
        // The hip instance becomes m_Object, the root the rest of this method searches and scales.
        // Later steps dereference it, so the hip load index is expected to be set.
        if (iIndex != -1)
        {
            UnityEngine.Object Obj = Resource.GetData(iIndex);
            if (Obj == null)
            {
                Debug.LogError("Character Load Error:HipID:" + a_HipID);
            }
            m_Object = Instantiate(Obj) as GameObject;
            m_Object.name = "root_hip";
        }
        

        // アクセアタッチポイント取得のため先に取得
        if (a_Acc1 > 0)
        {
            // Accessories are gated on their ID being positive rather than on the load index. Each
            // one is activated, scaled by its part ID and given its attach node name. If several
            // have part ID 5, the last of them becomes HeadObj.
            iIndex = m_iLoadIndex[3];
            UnityEngine.Object Obj = Resource.GetData(iIndex);
            if (Obj == null)
            {
                Debug.LogError("Character Load Error:Acc1ID:" + a_Acc1);
            }
            AccObj1 = Instantiate(Obj) as GameObject;
            AccObj1.SetActive(true);
            AccScale(AccObj1, m_iAccPartsID[0]);
            szAttachNodeName[0] = GetAccAttachNodeName(m_iAccPartsID[0]);
            if (m_iAccPartsID[0] == 5)
            {
                HeadObj = AccObj1;
            }
        }
        // Same handling as accessory 1, using load slot 4 and part ID entry 1.
        if (a_Acc2 > 0)
        {
            iIndex = m_iLoadIndex[4];
            UnityEngine.Object Obj = Resource.GetData(iIndex);
            if (Obj == null)
            {
                Debug.LogError("Character Load Error:Acc2ID:" + a_Acc2);
            }
            AccObj2 = Instantiate(Obj) as GameObject;
            AccObj2.SetActive(true);
            AccScale(AccObj2, m_iAccPartsID[1]);
            szAttachNodeName[1] = GetAccAttachNodeName(m_iAccPartsID[1]);
            if (m_iAccPartsID[1] == 5)
            {
                HeadObj = AccObj2;
            }
        }
        // Same handling, using load slot 5 and part ID entry 2.
        if (a_Acc3 > 0)
        {
            iIndex = m_iLoadIndex[5];
            UnityEngine.Object Obj = Resource.GetData(iIndex);
            if (Obj == null)
            {
                Debug.LogError("Character Load Error:Acc3ID:" + a_Acc3);
            }
            AccObj3 = Instantiate(Obj) as GameObject;
            AccObj3.SetActive(true);
            AccScale(AccObj3, m_iAccPartsID[2]);
            szAttachNodeName[2] = GetAccAttachNodeName(m_iAccPartsID[2]);
            if (m_iAccPartsID[2] == 5)
            {
                HeadObj = AccObj3;
            }
        }
        // Same handling, using load slot 6 and part ID entry 3.
        if (a_Acc4 > 0)
        {
            iIndex = m_iLoadIndex[6];
            UnityEngine.Object Obj = Resource.GetData(iIndex);
            if (Obj == null)
            {
                Debug.LogError("Character Load Error:Acc4ID:" + a_Acc4);
            }
            AccObj4 = Instantiate(Obj) as GameObject;
            AccObj4.SetActive(true);
            AccScale(AccObj4, m_iAccPartsID[3]);
            szAttachNodeName[3] = GetAccAttachNodeName(m_iAccPartsID[3]);
            if (m_iAccPartsID[3] == 5)
            {
                HeadObj = AccObj4;
            }
        }

        // ボディプレハブ
        iIndex = m_iLoadIndex[1];
        // The body instance is kept inactive; it is only handed to AttachHip and then destroyed at
        // the end of this method.
        if (iIndex != -1)
        {
            UnityEngine.Object Obj = Resource.GetData(iIndex);
            if (Obj == null)
            {
                Debug.LogError("Character Load Error:BodyID:" + a_BodyID);
            }
            BodyObj = Instantiate(Obj) as GameObject;
            BodyObj.SetActive(false);
        }


        // 表情プレハブ
        if (HeadObj == null)
        {
            // The head prefab is instantiated only when no accessory took the head role; like the
            // body, it stays inactive and is destroyed at the end.
            iIndex = m_iLoadIndex[0];
            if (iIndex != -1)
            {
                UnityEngine.Object Obj = Resource.GetData(iIndex);
                if (Obj == null)
                {
                    Debug.LogError("Character Load Error:HeadID:" + a_HeadID);
                }
                HeadObj = Instantiate(Obj) as GameObject;
                HeadObj.SetActive(false);
            }
        }

        // 影プレハブ
        if (a_ShadowID != -1)
        {
            // The shadow needs both a shadow ID and a loaded slot 7. It is placed under the "root"
            // joint with zero local position and rotation, and its CShadow follows the "core"
            // object.
            iIndex = m_iLoadIndex[7];
            if (iIndex != -1)
            {
                UnityEngine.Object Obj = Resource.GetData(iIndex);
                if (Obj == null)
                {
                    Debug.LogError("Character Load Error:ShadowID:" + a_ShadowID);
                }
                GameObject InstObj = Instantiate(Obj) as GameObject;
                InstObj.name = "shadow";
                CShadow Shadow = InstObj.AddComponent<CShadow>();
                Shadow.m_Root = m_Object.FindDeep("core", true);
                GameObject JointParent = m_Object.FindDeep("root", true);
                InstObj.transform.parent = JointParent.transform;
                InstObj.transform.localPosition = Vector3.zero;
                InstObj.transform.localRotation = Quaternion.identity;
            }
        }

        //------------------------------------------------------------
        // テクスチャ適用・スケール・親子付け
        //------------------------------------------------------------

        TexSetup(2, m_Object);

        // The TexSetup part numbers match the m_ModelSetupParam slots: 0 head, 1 body, 2 hip, 3–6
        // accessories. When an accessory took the head role, it receives both the head-slot
        // textures and its own accessory-slot textures.
        TexSetup(1, BodyObj);

        TexSetup(0, HeadObj);

        TexSetup(3, AccObj1);
        TexSetup(4, AccObj2);
        TexSetup(5, AccObj3);
        TexSetup(6, AccObj4);
        SetupHipBone();
        // The hip scale goes on the root, while head and body are divided by it so that
        // multiplying back by the hip restores the table value. For example, hip 1.25 and body 1.1
        // give body 0.88, and 0.88 × 1.25 = 1.1. A hip value of 0 would make both divisions
        // infinite.
        if (CMonoSingleton<CTableManager>.Instance.m_ModelScale != null)
        {
            CModelScale.CDataList Data = null;

            foreach (CModelScale Scale in CMonoSingleton<CTableManager>.Instance.m_ModelScale)
            {
                // This is the same idol ID and class + 1 index as AccScale, recomputed for each
                // table.
                int iID = ((CSetupParameter)base.m_SetupParam).m_iMstIdolID;

                int iIdx = (int)((CSetupParameter)base.m_SetupParam).m_uiClassNum + 1;

                Data = Scale.GetDataList(iID, iIdx);
                if (Data != null)
                {
                    float fHip = 1.0f;
                    fHip = Data.HipScaleValue;
                    float fHead = Data.HeadScaleValue / fHip;
                    float fBody = Data.BodyScaleValue / fHip;
                    if (HeadObj != null)
                    {
                        HeadObj.transform.localScale = new Vector3(fHead, fHead, fHead);
                    }
                    if (BodyObj != null)
                    {
                        BodyObj.transform.localScale = new Vector3(fBody, fBody, fBody);
                    }
                    if (m_Object != null)
                    {
                        m_Object.transform.localScale = new Vector3(fHip, fHip, fHip);
                    }
                    // Stop at the first table that has data, matching AccScale.
                    break;
                }
            }
        }
        //アタッチ
        AttachHip(BodyObj, HeadObj);

        // AttachHip receives the head and body instances before they are destroyed below.
        Attach(gameObject, gameObject.name);

        //アクセのアタッチポイントに付ける
        if (!string.IsNullOrEmpty(szAttachNodeName[0]))
        {
            // For the elbow node, the accessory's rotation is taken from R_shoulder's world Euler
            // angles with Z mirrored, so a shoulder Z of 30 becomes 330. Setting eulerAngles
            // replaces the whole rotation, so the prior local rotation has no effect. This happens
            // before AttachToOwn is called.
            if (szAttachNodeName[0] == AttachNodeName[3])
            {
                GameObject obj = SearchObj(m_Object, "R_shoulder");
                Vector3 objAngle = obj.transform.rotation.eulerAngles;
                objAngle.z = 360.0f - objAngle.z;
                Quaternion q2 = AccObj1.transform.localRotation;
                q2.eulerAngles = objAngle;
                AccObj1.transform.localRotation = q2;
            }
            AttachToOwn(AccObj1.transform, szAttachNodeName[0]);
        }
        // Same as accessory 1, for accessory 2.
        if (!string.IsNullOrEmpty(szAttachNodeName[1]))
        {
            if (szAttachNodeName[1] == AttachNodeName[3])
            {
                GameObject obj = SearchObj(m_Object, "R_shoulder");
                Vector3 objAngle = obj.transform.rotation.eulerAngles;
                objAngle.z = 360.0f - objAngle.z;
                Quaternion q2 = AccObj2.transform.localRotation;
                q2.eulerAngles = objAngle;
                AccObj2.transform.localRotation = q2;
            }
            AttachToOwn(AccObj2.transform, szAttachNodeName[1]);
        }
        // Same as accessory 1, for accessory 3.
        if (!string.IsNullOrEmpty(szAttachNodeName[2]))
        {
            if (szAttachNodeName[2] == AttachNodeName[3])
            {
                GameObject obj = SearchObj(m_Object, "R_shoulder");
                Vector3 objAngle = obj.transform.rotation.eulerAngles;
                objAngle.z = 360.0f - objAngle.z;
                Quaternion q2 = AccObj3.transform.localRotation;
                q2.eulerAngles = objAngle;
                AccObj3.transform.localRotation = q2;
            }
            AttachToOwn(AccObj3.transform, szAttachNodeName[2]);
        }
        // Same as accessory 1, for accessory 4.
        if (!string.IsNullOrEmpty(szAttachNodeName[3]))
        {
            if (szAttachNodeName[3] == AttachNodeName[3])
            {
                GameObject obj = SearchObj(m_Object, "R_shoulder");
                Vector3 objAngle = obj.transform.rotation.eulerAngles;
                objAngle.z = 360.0f - objAngle.z;
                Quaternion q2 = AccObj4.transform.localRotation;
                q2.eulerAngles = objAngle;
                AccObj4.transform.localRotation = q2;
            }
            AttachToOwn(AccObj4.transform, szAttachNodeName[3]);
        }

        //------------------------------------------------------------
        // 処理終了		
        //------------------------------------------------------------
        // プレハブ解放
        if (BodyObj != null)
        {
            // Only the body and head instances are destroyed; accessories stay in the hierarchy.
            // An accessory that took the head role is destroyed here as well, through HeadObj.
            UnityEngine.Object.Destroy(BodyObj);
            BodyObj = null;
        }
        if (HeadObj != null)
        {
            UnityEngine.Object.Destroy(HeadObj);
            HeadObj = null;
        }

        // スキンの品質を設定
        SetSkinQuality(gameObject, SkinQuality.Bone4);

        // The finished character is left hidden.
        SetActive(false);

        if (m_SetupParam.m_iMotionID != -1)
        {
            // The regular motion and the music motion are separate loads; IsLoadEnd waits for
            // both.
            base.LoadMotion(m_SetupParam.m_iMotionID);
        }

        if (((CSetupParameter)base.m_SetupParam).m_iMusicMotionID != -1)
        {
            // LoadMusicMotion targets m_Object, so it has to run after the hip root exists, as it
            // does here.
            LoadMusicMotion(((CSetupParameter)base.m_SetupParam).m_iMusicMotionID);
        }

        // Each morph is set up before its morph data is loaded and before it is pointed at
        // m_Object.
        m_MorphFace.Setup();
        m_MorphHand.Setup();
        if (((CSetupParameter)m_SetupParam).m_iMorphID != -1)
        {
        base.LoadMorph(((CSetupParameter)m_SetupParam).m_iMorphID);
        }
        m_MorphFace.SetTargetObj(m_Object);
        m_MorphHand.SetTargetObj(m_Object);

        // The lip setup runs whether or not lip data is requested; the lip data itself is loaded
        // only for an ID other than -1.
        m_Lip.Setup();
        if (((CSetupParameter)m_SetupParam).m_iLipID != -1)
        {
        base.LoadLip(((CSetupParameter)m_SetupParam).m_iLipID);
        }

        // The creation flag is set before LoadEndProc runs, so that step sees a finished model.
        m_bCreate = true;
        LoadEndProc();
    }

    /// <summary>
    /// テクスチャをセットアップ
    /// </summary>
    private void TexSetup(int a_PartsNum, GameObject a_Obj)
    {
        // A part with no parameter object keeps its prefab textures.
        if (m_ModelSetupParam[a_PartsNum].m_ParamObj == null) return;

        // The share list fixes the order in which materials are visited; TexResID maps each
        // material name to a texture resource ID for this idol and color option.
        List<CTexShareObject.CShareMaterialData> ShareMatDataList = m_ModelSetupParam[a_PartsNum].m_ParamObj.GetShareMaterialData(((CSetupParameter)m_SetupParam).m_iMstIdolID);
        // Load indices were kept only for materials with a texture ID above zero, so they are
        // counted by those materials, not by the share list's index.
        Dictionary<string, int> TexResID = m_ModelSetupParam[a_PartsNum].m_ParamObj.GetTexResourceID(((CSetupParameter)m_SetupParam).m_iMstIdolID, ((CSetupParameter)m_SetupParam).m_iColorIDList[a_PartsNum]);
        // TexCnt is the cursor into m_TexLoadIdxList. For example, with materials A (ID 12), B (no
        // entry), C (ID 0) and D (ID 40), A takes entry 0 and D takes entry 1. The pairing holds
        // only while the share list visits textured materials in the same order as
        // GetTexResourceID's keys.
        int TexCnt = 0;
        
        for(int MatTexCnt=0;MatTexCnt < ShareMatDataList.Count;++MatTexCnt)
        {
            int ResID;
            if (!TexResID.TryGetValue(ShareMatDataList[MatTexCnt].m_MaterialName, out ResID) || ResID <= 0) continue;

            //m_ModelLoadXXXX[]が-1の場合は飛ばす。それ以降は,m_ModelLoadXXXX[]には-1の情報が無い。
            if (m_ModelSetupParam[a_PartsNum].m_TexLoadIdxList.Count == 0) break;

            // This stops when fewer textures loaded than textured materials are listed, so the surplus
            // materials keep their current texture.
            if (m_ModelSetupParam[a_PartsNum].m_TexLoadIdxList.Count <= TexCnt) break;

            // The cursor advances even when the fetched object is null, so later materials stay
            // matched with their own load entries.
            UnityEngine.Object TmpObject = CMonoSingleton<CResourceManager>.Instance.GetData(m_ModelSetupParam[a_PartsNum].m_TexLoadIdxList[TexCnt++]);

            if (TmpObject == null)
            {
                Debug.LogError("Material Tex Load Error::ParamName:" + m_ModelSetupParam[a_PartsNum].m_ParamObj.name);
                Debug.LogError("Material Tex Load Error::MatName:" + ShareMatDataList[MatTexCnt].m_MaterialName);
            }

            // The cast yields null if the loaded object is not a Texture.
            Texture NewMang = TmpObject as Texture;

            bool bSuccess = ChangeTexture(a_Obj, ShareMatDataList[MatTexCnt].m_MaterialName, NewMang);

            // A failed apply is logged with the part, material and texture names, and the loop
            // moves on to the next material.
            if (bSuccess == false)
            {
                Debug.LogError("Material Tex Apply Error::ParamName:" + m_ModelSetupParam[a_PartsNum].m_ParamObj.name);
                Debug.LogError("Material Tex Apply Error::MatName:" + ShareMatDataList[MatTexCnt].m_MaterialName);
                Debug.LogError("Material Tex Apply Error::TexName:" + NewMang.name);
            }
        }
    }


    //--------------------------------------------------------------------------------
    /// <summary>
    /// 各パーツのマテリアルロード処理
    /// </summary>
    //--------------------------------------------------------------------------------
    protected override void LoadMaterialSettingProc(List<int> a_CategoryIDList, List<int> a_ModelIDList)
    {
        CResourceManager Resource = CMonoSingleton<CResourceManager>.Instance;


        // Only part slots 0–6 with a positive model ID are queued. The parameter resource is named
        // after the model resource with "_Param" appended. Slots with no model ID are left as they
        // are.
        for (int i = 0; i < 7; i++)
        {
            if (a_ModelIDList[i] > 0)
            {
                String MatResourceName = Resource.GetResourceName(a_CategoryIDList[i], a_ModelIDList[i]);

                // Parameters use category 19 for head, body and hip, and category 20 for the four
                // accessory slots (3–6).
                int iParamCategory = 19;
                if (i >= 3 && i <= 6)
                {
                    iParamCategory = 20;
                }

                int iParamResID = Resource.FindResourceID(iParamCategory, MatResourceName + "_Param");
                if (iParamResID > 0)
                {
                    m_ModelSetupParam[i].m_iParamLoadIdx = Resource.Load(iParamCategory, iParamResID);                    
                }
                else
                {
                    // A value of -1 marks a part with no parameter object, which the wait process
                    // then skips.
                    m_ModelSetupParam[i].m_iParamLoadIdx = -1;
                }
            }
        }

        // Resetting the stage makes the next LoadMaterialWaitProc call begin by waiting on
        // parameters.
        m_iLoadMaterialProg = 0;

    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// 各パーツのマテリアルロード終了待ち処理
    /// </summary>
    //--------------------------------------------------------------------------------
    protected override bool LoadMaterialWaitProc()
    {
        CResourceManager Resource = CMonoSingleton<CResourceManager>.Instance;
        int MstIdolID = ((CSetupParameter)base.m_SetupParam).m_iMstIdolID;
        int[] ColorOptionID = ((CSetupParameter)base.m_SetupParam).m_iColorIDList;

        // This method is polled until it returns true. Stage 0 waits for parameters and queues
        // textures, then falls through to return false. Stage 1 waits for those textures, returns
        // true and resets to stage 0, so at least two calls are needed.
        switch (m_iLoadMaterialProg)
        {
            case 0:
                {
                    // パラメータテーブルの読み込み待ち
                    for (int i = 0; i < 7; i++)
                    {
                        int iIdx = m_ModelSetupParam[i].m_iParamLoadIdx;
                        if (iIdx == -1) continue;
                        // Parts whose parameter object is already set are skipped, so a repeated
                        // pass does not read them again.
                        if (m_ModelSetupParam[i].m_ParamObj != null) continue;

                        // The while loop exits on its first pass, so it acts as an early return on
                        // the first parameter still loading.
                        while (Resource.IsLoadEnd(iIdx) == false)
                        {
                            return false;
                        }
                    }

                    //パラメータロード確認
                    for (int i = 0; i < 7; i++)
                    {
                        int iIdx = m_ModelSetupParam[i].m_iParamLoadIdx;
                        if (iIdx == -1) continue;
                        if (m_ModelSetupParam[i].m_ParamObj != null) continue;
                        // The cast yields null for a different type, and the texture loop below
                        // skips any slot left null.
                        m_ModelSetupParam[i].m_ParamObj = Resource.GetData(iIdx) as CTexShareObject;
                    }
                    
                    int iLoadIdx = -1;
                    int Res_ID = -1;
                    int widthIdx = -1;
                    bool Shared = false;
                    int GetResCategory = 0;
                    
                    for (int i = 0; i < 7; i++)
                    {
                        if (m_ModelSetupParam[i].m_ParamObj == null)
                        {
                            continue;
                        }

                        // Textures use category 17 for head, body and hip, and 18 for accessories,
                        // mirroring 19/20 for parameters.
                        if (i < 3)
                        {
                            GetResCategory = 17;
                        }
                        else
                        {
                            GetResCategory = 18;
                        }


                        Dictionary<string, int> Tmp = m_ModelSetupParam[i].m_ParamObj.GetTexResourceID(MstIdolID, ColorOptionID[i]);
                        // Keys are copied into an array and visited in the dictionary's key order;
                        // TexSetup relies on that order.
                        String[] TmpKeyes = new string[Tmp.Keys.Count];
                        Tmp.Keys.CopyTo(TmpKeyes, 0);
                        foreach (String ThisKeyName in TmpKeyes)
                        {


                            Res_ID = Tmp[ThisKeyName];

                            if (Res_ID > 0)
                            {
                                Shared = true;
                                // Search earlier loads for the same resource ID in the same
                                // category. Shared stays true only when none is found, which
                                // triggers a new Load. For example, head and body both asking for
                                // ID 40 in category 17 share one load index, which is then listed
                                // twice.
                                for (widthIdx = 0; widthIdx < m_ModelLoadResID.Count; widthIdx++)
                                {
                                    if (m_ModelLoadResID[widthIdx] == Res_ID && m_ModelLoadCategory[widthIdx] == GetResCategory)
                                    {
                                        iLoadIdx = m_ModelLoadIdx[widthIdx];
                                        Shared = false;
                                        break;
                                    }
                                }

                                if (Shared == true)
                                {
                                    // The three m_ModelLoad lists grow in step, so one index
                                    // addresses the same entry in each.
                                    iLoadIdx = Resource.Load(GetResCategory, Res_ID);
                                    m_ModelLoadResID.Add(Res_ID);
                                    m_ModelLoadIdx.Add(iLoadIdx);
                                    m_ModelLoadCategory.Add(GetResCategory);
                                }
                                // Load indices are added only for resource IDs above zero, in key
                                // order; TexSetup counts the same materials to find them.
                                m_ModelSetupParam[i].m_TexLoadIdxList.Add(iLoadIdx);
                            }
                        }
                    }

                    // Stage 0 completes in a single call once every parameter is ready; this call
                    // still returns false.
                    m_iLoadMaterialProg++;

                    break;
                }

            case 1:

                //テクスチャをロードしきるのを待つ
                foreach (int ResID in m_ModelLoadIdx)
                {
                    // Each value here is a load index from m_ModelLoadIdx; negative ones are
                    // skipped.
                    if (ResID <= -1) continue;
                    while (Resource.IsLoadEnd(ResID) == false)
                    {
                        return false;
                    }
                }

                // Resetting the stage prepares for the next material load.
                m_iLoadMaterialProg = 0;

                return true;
        }

        return false;
    }



    //--------------------------------------------------------------------------------
    /// <summary>
    /// ロード終了後の処理
    /// </summary>
    //--------------------------------------------------------------------------------
    protected override void LoadEndProc()
    {
        //アタッチポイント制御
        CSetupParameter Prm = base.m_SetupParam as CSetupParameter;
        // An attach node name in the setup parameter is applied only when it is non-empty.
        if( Prm.m_sAttachNodeName != null && Prm.m_sAttachNodeName.Length > 0 )
        {
            Attach( null, Prm.m_sAttachNodeName );
        }

        // 瞳セットアップ
        SetupEye();

        // 頭部セットアップ
        SetupHead();

        // 影のセットアップ
        SetupShadow();

        // 元テクスチャを保存
        m_BackupDefTex.Clear();
        // Backups are keyed by material name; the first renderer with a given name wins and
        // duplicates are ignored. GetComponentsInChildren(true) includes inactive objects.
        // RestoreDefaultTex later reapplies these textures by the same names.
        foreach( GameObject child in m_Object.GetChildren( true ) )
        {
            SkinnedMeshRenderer[] meshes = child.GetComponentsInChildren<SkinnedMeshRenderer>( true );
            foreach( SkinnedMeshRenderer mesh in meshes )
            {
                if( m_BackupDefTex.ContainsKey( mesh.material.name ) == false )
                {
                    m_BackupDefTex.Add( mesh.material.name, mesh.material.mainTexture );
                }
                // Only skinned meshes get updateWhenOffscreen, so their bounds follow the animated
                // pose rather than the bind pose.
                mesh.updateWhenOffscreen = true;
            }
            MeshRenderer[] MeshRenderers = child.GetComponentsInChildren<MeshRenderer>(true);
            foreach (MeshRenderer mesh in MeshRenderers)
            {
                if (m_BackupDefTex.ContainsKey(mesh.material.name) == false)
                {
                    m_BackupDefTex.Add(mesh.material.name, mesh.material.mainTexture);
                }
            }
        }

    }

    // 影セットアップ
    private void SetupShadow()
    {
        if (m_Object == null)
        {
            return;
        }
    }


    // テクスチャ未適用の状態に戻す
    public void RestoreDefaultTex()
    {
        // Keys are copied into a list first, so the dictionary is not enumerated directly while
        // ChangeTexture runs.
        List<string> keyList = new List<string>(m_BackupDefTex.Keys);
        for(int i=0; i<keyList.Count; i++)
        {
            string key = keyList[i];
            ChangeTexture( key, m_BackupDefTex[key] );
        }
    }

    public Vector3 GetScale()
    {
        // This returns the hip root's local scale, which SetUpObject set from the hip table value.
        Vector3 kScale = m_Object.transform.localScale;
        return  kScale;
    }

    public void SetScale(float a_fX, float a_fY, float a_fZ )
    {
        // This replaces the root scale, including the hip table scale SetUpObject applied.
        Vector3 kScale = m_Object.transform.localScale;
        kScale.x = a_fX;
        kScale.y = a_fY;
        kScale.z = a_fZ;
        m_Object.transform.localScale = kScale;
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// モーションがない場合のデフォルトY座標を調整
    /// </summary>
    //--------------------------------------------------------------------------------
    public void OffsetDefaultPositionY( uint a_uiClassNum )
    {
        // This returns early only when there is neither a motion ID nor an animator.
        if (m_SetupParam.m_iMotionID == -1 && m_Motion.GetAnimator() == null) return;

        // The root moves by the gap between the core's local Y and the class default. For example,
        // with a default of 0.9 and a core Y of 0.95, the root rises by 0.05. The shift is added
        // to the current position, so repeated calls accumulate.
        float fDefaultY = CDefine.DefaultCorePos[a_uiClassNum];
        Vector3 tm = m_Object.transform.localPosition;
        GameObject Obj = m_Object.FindDeep("core", true);
        float ft = Obj.transform.localPosition.y - fDefaultY;
        tm.y += ft;
        m_Object.transform.localPosition = tm;
    }


    //--------------------------------------------------------------------------------
    /// <summary>
    /// 瞳のセットアップ
    /// </summary>
    //--------------------------------------------------------------------------------
    private void SetupEye()
    {
        if (m_Object == null)
        {
            return;
        }

        // 左右の瞳オブジェクトを取得
        GameObject[] EyeBall = new GameObject[4];
        // The order passed to the eye controller is left UV locator, right UV locator, left eye,
        // right eye.
        EyeBall[0] = m_Object.FindDeep("locatorUV_l_eye", true);
        EyeBall[1] = m_Object.FindDeep("locatorUV_r_eye", true);
        EyeBall[2] = m_Object.FindDeep("l_eye", true);
        EyeBall[3] = m_Object.FindDeep("r_eye", true);

        m_EyeController.Setup(EyeBall);
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// 頭のセットアップ
    /// </summary>
    //--------------------------------------------------------------------------------
    private void SetupHead()
    {
        if (m_Object == null)
        {
            return;
        }

        // The head controller receives the "head" bone and the "head_body" object found anywhere
        // under the root.
        GameObject HeadBone  = m_Object.FindDeep("head", true);
        GameObject BodyRoot  = m_Object.FindDeep("head_body", true);

        m_HeadController.Setup( HeadBone, BodyRoot );
    }
    
    //--------------------------------------------------------------------------------
    /// <summary>
    /// レンダーテクスチャ用セットアップ
    /// </summary>
    //--------------------------------------------------------------------------------
    public void SetRenderTexObj(CRenderTexture a_RenderTex)
    {
        a_RenderTex.SetRenderObject(m_Object);
    }

    public Vector3 GetHeadPos()
    {
        // This returns the world position, not the local one, of the "head" bone.
        GameObject HeadBone = m_Object.FindDeep("head", true);
        return HeadBone.transform.position;
    }

    public string GetAccAttachNodeName(int a_iID)
    {
        string res = string.Empty;

        switch (a_iID)
        {
            case 6:
            case 7:
            case 8:
                res = AttachNodeName[0];
                break;
            case 9:
                res = AttachNodeName[3];
                break;
            case 10:
                res = AttachNodeName[1];
                break;
            case 11:
                res = AttachNodeName[2];
                break;
            // Unknown part IDs return an empty string, which SetUpObject's IsNullOrEmpty check
            // skips, leaving that accessory unattached.
            default:
                break;
        }

        return res;
    }


    /// <summary>
    /// MusicMotionの非同期読み込み
    /// </summary>
    public void LoadMusicMotion( int a_MotID )
    {
        // The custom motion loads against m_Object, so this needs the model to exist.
        m_CustomMotion.LoadMotion( m_Object, a_MotID );
    }

    /// <summary>
    /// MusicMotionロード終了待ち
    /// </summary>
    public bool IsLoadMusicMotionEnd()
    {
        return m_CustomMotion.IsLoadEnd();
    }

    public CCustomMotion GetMusicMotion()
    {
        return m_CustomMotion;
    }

    /// <summary>
    /// The color list has one entry per part slot (0–6), read by slot in the texture code. An idol
    /// ID of 0 disables accessory scaling, the class number plus one indexes the scale tables, and
    /// a music motion ID of -1 means none is loaded.
    /// </summary>
    public class CSetupParameter : CCharacterBase.CSetupParameter
    {
        public const int kINVALID_MUSICMOTIONID = -1;
        public int[] m_iColorIDList = new int[7];
        public int   m_iMstIdolID { get; set; }
        public uint  m_uiClassNum { get; set; }
        public string m_sAttachNodeName { get; set; }
        public int m_iMusicMotionID { get; set; }

        public CSetupParameter()
        {
            m_iMusicMotionID = kINVALID_MUSICMOTIONID;
        }
    }

    /// <summary>
    /// Reset時に呼ぶ用
    /// </summary>
    public override void Setup(CActorBase.CSetupParameter a_SetupParam)
    {
        // Setup is ignored while a model exists. Otherwise the custom motion is released before
        // the base setup runs.
        if (m_Object != null) return;

        m_CustomMotion.Release();

        base.Setup(a_SetupParam);
    }

    protected override void MotionRestore()
    {
        // The custom motion is released, then both motion controllers are rebound to the current
        // m_Object and set up again.
        m_CustomMotion.Release();

        m_Motion.SetTargetObj(m_Object);
        m_Motion.MotionControllerSetup();
        m_CustomMotion.SetTargetObj(m_Object);
        m_CustomMotion.MotionControllerSetup();
    }

    public override bool IsLoadEnd()
    {
        // Loading counts as finished only when the base loads and the music motion are both done.
        return base.IsLoadEnd() && m_CustomMotion.IsLoadEnd();
    }
}
