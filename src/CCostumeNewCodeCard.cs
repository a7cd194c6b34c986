/*
 * Shows one coordinate card of the selected idol. SetNow stores the card number, refreshes the
 * entry and equip buttons and the point label from the matching coordinate, and starts a coroutine
 * that loads the card image through the resource manager. The load handle is kept in m_iLoadIndex,
 * is used by the image getters and is freed by Release. The point value sums the charm of the
 * coordinate's wear, with a level-based bonus and a minimum added.
 */
using System;
using System.Collections;
using UnityEngine;

public class CCostumeNewCodeCard : MonoBehaviour {
    /// <summary>
    /// Same values as the fallbacks used in GetCoordinatePoint when the config table is not loaded.
    /// </summary>
    private const int COEF_CHEER_CHARM_U_LEVEL = 100;
    private const int COEF_CHEER_CHARM_MIN = 10;
    public UITexture m_UITexture;
    public GameObject m_CardNone;
    public UISprite m_EntryRank;
    public UISprite m_Equip;
    public UISprite m_BestRank;
	public UILabel m_CodePointLabel;
	private int m_iLoadIndex = -1;
    private int m_iCardNo;
    private CAsCoordinate m_Coordinate;
    public void SetNow(int a_iCardID)
    {
        this.m_iCardNo = a_iCardID;
        this.UpdateCardStatus();
        base.StartCoroutine(this.SetCardImage());
    }
    public void UpdateCardStatus()
    {
        CAsGetMyCharacter selectIdolParam = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
        this.m_Coordinate = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetCoordinate(selectIdolParam.mst_character_id, this.m_iCardNo);
        // With no coordinate for this card, the buttons and label keep their previous state.
        if (this.m_Coordinate == null)
        {
            return;
        }
        if (this.m_EntryRank != null)
        {
            // A coordinate already entered shows the other sprite and loses its collider, so the
            // entry button cannot be pressed again.
            if (this.m_Coordinate.is_entry == 1)
            {
                this.m_EntryRank.spriteName = "tex_31mana_addrankbtn_02";
                this.m_EntryRank.MakePixelPerfect();
                this.m_EntryRank.GetComponent<BoxCollider2D>().enabled = false;
            }
            else
            {
                this.m_EntryRank.spriteName = "tex_31mana_addrankbtn_01";
                this.m_EntryRank.MakePixelPerfect();
                this.m_EntryRank.GetComponent<BoxCollider2D>().enabled = true;
            }
        }
        if (this.m_Equip != null)
        {
            // The card matching the idol's current wear set loses its equip collider, since it is
            // already worn.
            if (selectIdolParam.wear_set_num == this.m_iCardNo)
            {
                this.m_Equip.spriteName = "tex_31mana_addbtn_02";
                this.m_Equip.GetComponent<BoxCollider2D>().enabled = false;
            }
            else
            {
                this.m_Equip.spriteName = "tex_31mana_addbtn_01";
                this.m_Equip.GetComponent<BoxCollider2D>().enabled = true;
            }
        }
		if (this.m_CodePointLabel != null)
		{
			this.m_CodePointLabel.text = this.GetCoordinatePoint().ToString();
		}
    }
    public void SetBestRank(bool a_bActive)
    {
        if (this.m_BestRank != null)
        {
            this.m_BestRank.gameObject.SetActive(a_bActive);
        }
    }
    public void Release()
    {
        // -1 means no handle is held, either because none was loaded or because it was already
        // freed.
        if (this.m_iLoadIndex != -1)
        {
            CMonoSingleton<CCoordinateCardResourceManager>.Instance.Release(this.m_iLoadIndex);
            this.m_iLoadIndex = -1;
        }
    }
    private IEnumerator SetCardImage()
    {
        CAsGetMyCharacter idolParam = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
        this.m_iLoadIndex = CMonoSingleton<CCoordinateCardResourceManager>.Instance.Load(this.m_iCardNo, idolParam.mst_character_id, CCoordinateCardResourceManager.eDATA_TYPE.eWEBP);
        // A handle of -1 from Load means there is no image for this card, so the texture is
        // cleared and the empty-card object is shown.
        if (this.m_iLoadIndex == -1)
        {
            this.m_UITexture.mainTexture = null;
            if (this.m_CardNone != null)
            {
                this.m_CardNone.SetActive(true);
            }
        }
        else
        {
            // Polls once per frame until the resource manager reports the load finished.
            while (!CMonoSingleton<CCoordinateCardResourceManager>.Instance.isLoadEnd(this.m_iLoadIndex))
            {
                yield return null;
            }
            this.m_UITexture.mainTexture = CMonoSingleton<CCoordinateCardResourceManager>.Instance.GetTexture(this.m_iLoadIndex);
            if (this.m_CardNone != null)
            {
                this.m_CardNone.SetActive(false);
            }
        }
        yield break;
    }
    public CAsCoordinate GetCoordinate()
    {
        return this.m_Coordinate;
    }
    public int GetCoordinatePoint()
    {
        if (this.m_Coordinate == null)
        {
            return 0;
        }
        int num = 100;
        int num2 = 10;
        if (CMonoSingleton<CTableManager>.Instance.m_MstConfig != null)
        {
            num = CMonoSingleton<CTableManager>.Instance.m_MstConfig.mst_config.COEF_CHEER_CHARM_U_LEVEL.int_value;
            num2 = CMonoSingleton<CTableManager>.Instance.m_MstConfig.mst_config.COEF_CHEER_CHARM_MIN.int_value;
        }
        else
        {
            Debug.LogWarning("CTableManager.eTABLE_TYPE.eMST_CONFIG is not loaded.\nuse const parameter.");
        }
        CAsWear cAsWear = null;
        int num3 = 0;
        bool flag = false;
        // Adds the charm of each wear found. Of the items with mst_wear_part_id 2, only the first
        // one counts; later ones are skipped.
        foreach (string uuid in this.m_Coordinate.usr_wear_id_list)
        {
            cAsWear = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetCostumeParameter(uuid);
            if (cAsWear != null)
            {
                if (cAsWear.mst_wear_part_id == 2)
                {
                    if (flag)
                    {
                        continue;
                    }
                    flag = true;
                }
                num3 += cAsWear.wear_status.charm;
            }
        }
        CAsGetMyCharacter selectIdolParam = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
        // Scales by 1 + level × coefficient / 10000, truncates, then adds the minimum. Example:
        // charm 500, level 20, coefficient 100 gives 500 × 1.2 = 600, plus 10 = 610.
        num3 = (int)((float)num3 * (1f + (float)selectIdolParam.level * (float)num / 10000f));
        return num3 + num2;
    }
	public byte[] GetCoordinateImage()
	{
		// A null texture means the image has not finished loading or does not exist, so there is
		// no data to return.
		if(this.m_UITexture.mainTexture == null){
			return null;
		}
		return CMonoSingleton<CCoordinateCardResourceManager>.Instance.GetRawTextureData(this.m_iLoadIndex);
	}
	public string GetCoordinateImageToBase64()
	{
		// Returns an empty string when there are no image bytes.
		string outString = string.Empty;
		byte[] bytes = this.GetCoordinateImage();
		if(bytes != null){
			outString = System.Convert.ToBase64String(bytes);
		}
		return outString;
	}
	public byte[] GetCoordinateImageBinary()
	{
		// Same guard as GetCoordinateImage, here for the binary form kept by the resource manager.
		if(this.m_UITexture.mainTexture == null){
			return null;
		}
		return CMonoSingleton<CCoordinateCardResourceManager>.Instance.GetBinary(this.m_iLoadIndex);
	}
	public string GetCoordinateImageBinaryToBase64()
	{
		string outString = string.Empty;
		byte[] bytes = this.GetCoordinateImageBinary();
		if(bytes != null){
			outString = System.Convert.ToBase64String(bytes);
		}
		return outString;
	}
}
