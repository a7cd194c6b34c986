/*
 * Runs a costume strengthening panel with one base slot and a list of material slots that take
 * dragged icon clones. A drop goes through UpdateBaseIcon or UpdateMaterialIcon, which filter it.
 * ChangeIcon then copies the dragged item into the slot and records it in m_SetIcon or m_MatIcon,
 * and UpdateBaseParam recomputes the level, grade and coin preview. Dragging a filled slot away
 * empties it at drag start and removes its entry. SetNow must run first to wire the callbacks, and
 * iconChangeFunc fires after slot contents change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CCostumeNewMaterialWindow : MonoBehaviour
{
    /// <summary>
    /// Pairs a caption label with a number label; UpdateBaseParam writes only the number label.
    /// </summary>
    [Serializable]
    public class CParamDate
    {
        public UILabel m_Label;
        public UILabel m_Num;
    };

    public CCostumeIcon m_BaseIcon;
    public List<CCostumeIcon> m_MaterialIcon = new List<CCostumeIcon>();
    public GameObject m_BaseFrame;

    public GameObject m_ParamBase;
    /// <summary>
    /// Coin cost from the most recent UpdateBaseParam call made while the base slot held a wear;
    /// the empty-base branch leaves it unchanged.
    /// </summary>
    private int m_iUseCoin = 0;

    public UILabel m_CosName;

    /// <summary>
    /// Shown only when the computed next grade is greater than the previous grade.
    /// </summary>
    public UILabel m_LimitOver;

    public CParamDate m_LvBefore;
    public CParamDate m_LvAfter;
    public CParamDate m_GradeBefore;
    public CParamDate m_GradeAfter;
    public UILabel m_CoinNum;

    public delegate void onIconChange();
    /// <summary>
    /// Invoked after slot contents change: at drag start, at the end of ChangeIcon, and after both
    /// reset handlers.
    /// </summary>
    public onIconChange iconChangeFunc;

    /// <summary>
    /// Wears currently placed in the slots; SynthUpdate reseeds it with just the base wear.
    /// </summary>
    private List<CAsWear> m_SetIcon = new List<CAsWear>();
    /// <summary>
    /// Materials currently placed in material slots, added and removed in step with the slots.
    /// </summary>
    private List<CAsMaterial> m_MatIcon = new List<CAsMaterial>();

    /// <summary>
    /// Releases the icon of the base slot and of every material slot.
    /// </summary>
    public void Release()
    {
        m_BaseIcon.ReleaseIcon();
        foreach (CCostumeIcon obj in m_MaterialIcon)
        {
            obj.ReleaseIcon();
        }
    }

    /// <summary>
    /// Empties every slot and binds each drop handler, base to UpdateBaseIcon and materials to
    /// UpdateMaterialIcon, plus both drag callbacks. With the base empty, UpdateBaseParam then
    /// hides the frame and the parameter panel. m_SetIcon and m_MatIcon are not cleared here.
    /// </summary>
    public void SetNow(onIconChange a_IconChangeFunc)
    {
        iconChangeFunc = a_IconChangeFunc;
        SetNoneIcon(m_BaseIcon);
        m_BaseIcon.iconDropFunc = UpdateBaseIcon;

        m_BaseIcon.GetComponent<CDragDropItemCosCustom>().draggingStartFunc = UpdateDragStartFunc;
        m_BaseIcon.GetComponent<CDragDropItemCosCustom>().draggingEndFunc = UpdateDragEndFunc;

        UpdateBaseParam();
        foreach (CCostumeIcon material in m_MaterialIcon)
        {
            SetNoneIcon(material);
            material.iconDropFunc = UpdateMaterialIcon;

            material.GetComponent<CDragDropItemCosCustom>().draggingStartFunc = UpdateDragStartFunc;
            material.GetComponent<CDragDropItemCosCustom>().draggingEndFunc = UpdateDragEndFunc;
        }
    }

    /// <summary>
    /// Clears all material slots but keeps the base wear, refreshes the base icon's own data,
    /// recomputes the preview, then resets the lists so m_SetIcon holds only the base wear and
    /// m_MatIcon is empty.
    /// </summary>
    public void SynthUpdate()
    {
        foreach (CCostumeIcon material in m_MaterialIcon)
        {
            SetNoneIcon(material);
            material.iconDropFunc = UpdateMaterialIcon;

            material.GetComponent<CDragDropItemCosCustom>().draggingStartFunc = UpdateDragStartFunc;
            material.GetComponent<CDragDropItemCosCustom>().draggingEndFunc = UpdateDragEndFunc;
        }

        m_BaseIcon.UpdateParam();

        UpdateBaseParam();

        m_SetIcon.Clear();
        m_SetIcon.Add(m_BaseIcon.m_Wear);

        m_MatIcon.Clear();
    }

    /// <summary>
    /// The source slot is emptied and its item dropped from the lists as soon as dragging starts,
    /// so a drop elsewhere only has to add. While a dialog is open, the clone's drag is released
    /// instead and the slot is left as it was.
    /// </summary>
    private void UpdateDragStartFunc(CCostumeIcon a_Base, CCostumeIcon a_Clone)
    {
        if (a_Base.IsDialogActive())
        {
            a_Clone.GetComponent<CDragDropItemCosCustom>().Release();
            return;
        }

        if (a_Base.m_Wear != null)
        {
            m_SetIcon.Remove(a_Base.m_Wear);
        }
        if (a_Base.m_Material != null)
        {
            m_MatIcon.Remove((CAsMaterial)a_Base.m_Material);
        }
        SetNoneIcon(a_Base);

        // Dragging out of the base slot hides the base frame right away, because the preview is
        // not recomputed until the drag ends.
        if (a_Base.name.Contains("BaseIcon"))
        {
            m_BaseFrame.SetActive(false);
        }

        if (iconChangeFunc != null)
        {
            iconChangeFunc();
        }
    }

    /// <summary>
    /// Recomputes the preview once a drag finishes, unless a dialog is open.
    /// </summary>
    private void UpdateDragEndFunc(CCostumeIcon a_Icon)
    {
        if (a_Icon.IsDialogActive())
        {
            return;
        }

        UpdateBaseParam();
    }

    /// <summary>
    /// Accepts only clones, judged by the object name containing "Clone", that did not come from a
    /// material slot. A base-slot clone is accepted only if its name contains this slot's name. The
    /// dropped icon must hold a wear rather than a material, and part id 1 is rejected. For
    /// example, a clone whose name contains "Material" returns at the second check.
    /// </summary>
    public void UpdateBaseIcon(CCostumeIcon a_Icon, GameObject a_Obj)
    {
        if (a_Obj.GetComponent<CCostumeIcon>() == null)
        {
            return;
        }

        if (!a_Obj.name.Contains("Clone") || a_Obj.name.Contains("Material"))
        {
            return;
        }

        if (a_Obj.name.Contains("BaseIcon"))
        {
            if (!a_Obj.name.Contains(a_Icon.gameObject.name))
            {
                return;
            }
        }

        {
            CCostumeIcon costumeicon = a_Obj.GetComponent<CCostumeIcon>();

            if (costumeicon.m_Wear == null)
            {
                return;
            }

            if (costumeicon.m_Wear.mst_wear_part_id == 1)
            {
                //トップスの場合は強化できない
                return;
            }
        }

        ChangeIcon(a_Icon, a_Obj.GetComponent<CCostumeIcon>());
        UpdateBaseParam();
    }

    /// <summary>
    /// Feeds the base slot and all material slots to CalcStrengtheningParam and writes its before
    /// and after level and grade, the cost and the costume name. The frame and parameter panel are
    /// shown only while the base holds a wear.
    /// </summary>
    private void UpdateBaseParam()
    {
        {
            if (m_BaseIcon.m_Wear != null)
            {
                CCostumeParam.CStrengtheningCalcParam wear_param =
                CMonoSingleton<CParamManager>.Instance.m_CostumeParam.CalcStrengtheningParam(
                    m_BaseIcon,
                    m_MaterialIcon);

                m_CosName.text = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetCostumeName(m_BaseIcon.m_Wear.mst_wear_id);

                //Lv
                m_LvBefore.m_Num.text = wear_param.m_iPrevLv.ToString();
                m_LvAfter.m_Num.text = wear_param.m_iNextLv.ToString();

                //Grade
                m_GradeBefore.m_Num.text = wear_param.m_iPrevGrade.ToString();
                m_GradeAfter.m_Num.text = wear_param.m_iNextGrade.ToString();

                m_LimitOver.gameObject.SetActive((wear_param.m_iPrevGrade < wear_param.m_iNextGrade));

                m_iUseCoin = wear_param.m_iCoin;

                // The coin count is shown with a fixed suffix appended.
                m_CoinNum.text = wear_param.m_iCoin.ToString() + "枚";

                m_BaseFrame.SetActive(true);
                m_ParamBase.SetActive(true);
            }
            else
            {
                m_BaseFrame.SetActive(false);

                m_ParamBase.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Rejects non-clones and clones of the base icon. A dropped wear is also rejected if the
    /// selected character has it equipped or its lock_state is 1. Dropped materials skip both
    /// checks.
    /// </summary>
    public void UpdateMaterialIcon(CCostumeIcon a_Icon, GameObject a_Obj)
    {
        if (a_Obj.GetComponent<CCostumeIcon>() == null)
        {
            return;
        }

        if (!a_Obj.name.Contains("Clone") || a_Obj.name.Contains("BaseIcon"))
        {
            return;
        }

        CAsGetMyCharacter ch = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
        CCostumeIcon costumeicon = a_Obj.GetComponent<CCostumeIcon>();

        if (costumeicon.m_Wear != null)
        {
            if (CMonoSingleton<CParamManager>.Instance.m_CostumeParam.isEquipCostume(ch.usr_character_id, costumeicon.m_Wear.usr_wear_id))
            {
                return;
            }

            if (costumeicon.m_Wear.lock_state == 1)
            {
                return;
            }
        }

        ChangeIcon(a_Icon, costumeicon);
        UpdateBaseParam();
    }

    /// <summary>
    /// Removes whatever the target slot held from its list first, then copies the dragged wear or
    /// material into the slot and adds it to the matching list. The thumbnail is looked up by the
    /// item's wear id and the selected character's class id. If the dragged icon holds neither a
    /// wear nor a material, the slot is just emptied.
    /// </summary>
    private void ChangeIcon(CCostumeIcon a_Prev, CCostumeIcon a_Next)
    {
        if (a_Prev.m_Wear != null)
        {
            m_SetIcon.Remove(a_Prev.m_Wear);
        }
        else if (a_Prev.m_Material != null)
        {
            m_MatIcon.Remove((CAsMaterial)a_Prev.m_Material);
        }

        if (a_Next.m_Wear != null)
        {
            CAsGetMyCharacter ch = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
            CMstWearThumbnail.CMstWearThumbnailData thumbnail = CMonoSingleton<CTableManager>.Instance.m_MstWearThumbnail.GetMstWearThumbnailData(
                    a_Next.m_Wear.mst_wear_id,
                    ch.mst_class_id);

            a_Prev.m_Wear = a_Next.m_Wear;
            a_Prev.m_Material = null;
            a_Prev.m_ViewType = CCostumeIcon.eVIEW_TYPE.eSTART;

            // When the thumbnail lookup is empty, the slot keeps its previous icon resource and
            // sprite name.
            if (!CMonoSingleton<CTableManager>.Instance.m_MstWearThumbnail.IsNullOrEmpty(thumbnail))
            {
                a_Prev.m_iIconResourceID = thumbnail.resource_id;
                a_Prev.m_IconSpriteName = thumbnail.sprite_name;
            }

            a_Prev.SetNow(true);

            UpdateDragUse(a_Prev);

            CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 8, 1, false, 0, false, 0);

            m_SetIcon.Add(a_Next.m_Wear);
        }
        else if (a_Next.m_Material != null)
        {
            CAsGetMyCharacter ch = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
            CMstWearThumbnail.CMstWearThumbnailData thumbnail = CMonoSingleton<CTableManager>.Instance.m_MstWearThumbnail.GetMstWearThumbnailData(
                    a_Next.m_Material.mst_wear_id,
                    ch.mst_class_id);

            a_Prev.m_Wear = null;
            a_Prev.m_Material = a_Next.m_Material;
            a_Prev.m_ViewType = CCostumeIcon.eVIEW_TYPE.eMATERIAL;

            if (!CMonoSingleton<CTableManager>.Instance.m_MstWearThumbnail.IsNullOrEmpty(thumbnail))
            {
                a_Prev.m_iIconResourceID = thumbnail.resource_id;
                a_Prev.m_IconSpriteName = thumbnail.sprite_name;
            }

            a_Prev.SetNow(true);

            // Material slots have their have-info display turned off, unlike wear slots.
            a_Prev.SetHaveInfoEnable(false);

            UpdateDragUse(a_Prev);

            CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 8, 1, false, 0, false, 0);

            m_MatIcon.Add((CAsMaterial)a_Next.m_Material);
        }
        else
        {
            SetNoneIcon(a_Prev);
        }

        if (iconChangeFunc != null)
        {
            iconChangeFunc();
        }
    }

    /// <summary>
    /// Clears the slot's data and shows a placeholder. Slots whose object name contains "Base" get
    /// one sprite; all others get their rarity turned off and a different sprite. Both use resource
    /// id 200. Dragging is then disabled, because the slot is empty.
    /// </summary>
    private void SetNoneIcon(CCostumeIcon a_Icon)
    {
        a_Icon.m_Wear = null;
        a_Icon.m_Material = null;

        a_Icon.m_ViewType = CCostumeIcon.eVIEW_TYPE.eNONE;

        if (a_Icon.gameObject.name.Contains("Base"))
        {
            a_Icon.m_iIconResourceID = 200;
            a_Icon.m_IconSpriteName = "tex_31mana_kyoukabox_01";
        }
        else
        {
            a_Icon.SetRarityOff();

            a_Icon.m_iIconResourceID = 200;
            a_Icon.m_IconSpriteName = "tex_31mana_msgbtn01";
        }

        a_Icon.SetNow(true);

        UpdateDragUse(a_Icon);
    }

    /// <summary>
    /// Enables the drag component only while the slot holds a wear or a material, so empty slots
    /// cannot start a drag.
    /// </summary>
    private void UpdateDragUse(CCostumeIcon a_Icon)
    {
        if (a_Icon.m_Wear != null || a_Icon.m_Material != null)
        {
            a_Icon.gameObject.GetComponent<CDragDropItemCosCustom>().enabled = true;
        }
        else
        {
            a_Icon.gameObject.GetComponent<CDragDropItemCosCustom>().enabled = false;
        }
    }

    /// <summary>
    /// With the flag set, a part-1 wear masks the base slot, and a locked or equipped wear masks
    /// every material slot; any other wear masks nothing. Clearing the flag unmasks all slots.
    /// </summary>
    public void SetDisableIconWear(CAsWear a_Wear, bool a_bFlag)
    {
        if (a_bFlag)
        {
            CAsGetMyCharacter ch = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();

            if (a_Wear.mst_wear_part_id == 1)
            {
                m_BaseIcon.SetMaskVisible(true);
            }
            else if (a_Wear.lock_state == 1 ||
                CMonoSingleton<CParamManager>.Instance.m_CostumeParam.isEquipCostume(ch.usr_character_id, a_Wear.usr_wear_id))
            {
                foreach (CCostumeIcon costumeicon in m_MaterialIcon)
                {
                    costumeicon.SetMaskVisible(true);
                }
            }
        }
        else
        {
            m_BaseIcon.SetMaskVisible(false);
            foreach (CCostumeIcon costumeicon in m_MaterialIcon)
            {
                costumeicon.SetMaskVisible(false);
            }
        }
    }
    /// <summary>
    /// A material masks only the base slot, matching UpdateBaseIcon's refusal of anything but a
    /// wear; clearing unmasks all slots.
    /// </summary>
    public void SetDisableIconMaterial(CAsMaterial a_Material, bool a_bFlag)
    {
        if (a_bFlag)
        {
            m_BaseIcon.SetMaskVisible(true);
        }
        else
        {
            m_BaseIcon.SetMaskVisible(false);
            foreach (CCostumeIcon costumeicon in m_MaterialIcon)
            {
                costumeicon.SetMaskVisible(false);
            }
        }
    }

    /// <summary>
    /// Empties every material slot and its list entry, leaves the base slot alone, then notifies
    /// and recomputes.
    /// </summary>
    public void onResetButton()
    {
        foreach (CCostumeIcon costumeicon in m_MaterialIcon)
        {
            if (costumeicon.m_Wear != null)
            {
                m_SetIcon.Remove(costumeicon.m_Wear);
            }
            else if (costumeicon.m_Material != null)
            {
                m_MatIcon.Remove((CAsMaterial)costumeicon.m_Material);
            }
            SetNoneIcon(costumeicon);
        }
        if (iconChangeFunc != null)
        {
            iconChangeFunc();
        }

        UpdateBaseParam();
    }

    /// <summary>
    /// Empties only the material slots whose wear has lock_state 1, leaving materials and unlocked
    /// wears in place.
    /// </summary>
    public void onLockReset()
    {
        foreach (CCostumeIcon costumeicon in m_MaterialIcon)
        {
            if (costumeicon.m_Wear != null && costumeicon.m_Wear.lock_state == 1)
            {
                m_SetIcon.Remove(costumeicon.m_Wear);
                SetNoneIcon(costumeicon);
            }
        }
        if (iconChangeFunc != null)
        {
            iconChangeFunc();
        }

        UpdateBaseParam();
    }

    /// <summary>
    /// Both getters return the field lists themselves, so callers see later changes and can modify
    /// them.
    /// </summary>
    public List<CAsWear> GetWearList()
    {
        return m_SetIcon;
    }
    public List<CAsMaterial> GetMaterialList()
    {
        return m_MatIcon;
    }

    public int GetUseCoin()
    {
        return m_iUseCoin;
    }

    public CCostumeIcon GetBaseIcon()
    {
        return m_BaseIcon;
    }

    public bool IsBaseIcon()
    {
        bool bFlag = false;

        if (m_BaseIcon.m_Wear != null)
        {
            bFlag = true;
        }

        return bFlag;
    }

    /// <summary>
    /// Returns String.Empty when the base slot holds no wear.
    /// </summary>
    public string GetBaseUsrWearID()
    {
        string usr_wear_id = String.Empty;

        if (IsBaseIcon())
        {
            usr_wear_id = m_BaseIcon.m_Wear.usr_wear_id;
        }

        return usr_wear_id;
    }

    public List<CCostumeIcon> GetMaterialIcon()
    {
        return m_MaterialIcon;
    }

    /// <summary>
    /// True as soon as any material slot holds a wear or a material.
    /// </summary>
    public bool IsMaterialIcon()
    {
        bool bFlag = false;

        foreach (CCostumeIcon material in m_MaterialIcon)
        {
            if (material.m_Wear != null || material.m_Material != null)
            {
                bFlag = true;
                return bFlag;
            }
        }

        return bFlag;
    }

    public int GetMaterialCount()
    {
        int iCount = 0;

        foreach (CCostumeIcon material in m_MaterialIcon)
        {
            if (material.m_Wear != null || material.m_Material != null)
            {
                ++iCount;
            }
        }

        return iCount;
    }

    /// <summary>
    /// Sizes the array by the number of filled material slots. A wear slot writes its own id. A
    /// material slot writes the first id in its usr_wear_id list that is not already in the array.
    /// For example, two slots holding a material with ids a and b yield a then b. If every id is
    /// already taken, that slot writes nothing and a null entry remains.
    /// </summary>
    public string[] GetMateriarlUsrWearID()
    {
        string[] usr_wear_id_array = new string[GetMaterialCount()];

        int idx = 0;
        bool bFlag = false;

        foreach (CCostumeIcon material in m_MaterialIcon)
        {
            if (material.m_Wear != null)
            {
                usr_wear_id_array[idx] = material.m_Wear.usr_wear_id;
                ++idx;
            }
            else if (material.m_Material != null)
            {
                foreach (string usr_wear_id in material.m_Material.usr_wear_id)
                {
                    bFlag = true;

                    foreach (string id in usr_wear_id_array)
                    {
                        if (usr_wear_id == id)
                        {
                            bFlag = false;
                            break;
                        }

                    }

                    if (bFlag)
                    {
                        usr_wear_id_array[idx] = usr_wear_id;
                        ++idx;
                        break;
                    }
                }
            }
        }

        return usr_wear_id_array;
    }
}
