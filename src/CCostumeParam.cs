/*
 * Keeps one player's wear list, material stacks, wear catalog, coordinates, coordinate images,
 * photo backgrounds and wear-resource entries, and answers lookups and derived stats from them.
 * The lists are filled by Set and Add calls and emptied by Initialize or the Clear methods. Most
 * getters scan a list in order and combine the entries with master tables from
 * CMonoSingleton<CTableManager> and with idol data from CMonoSingleton<CParamManager>. Colored
 * material stacks are turned into synthetic CAsWear objects, so skill and rate lookups work on
 * wear and materials alike. CalcStrengtheningParam previews a synthesis by totalling experience,
 * skill points and coin over the chosen materials, then clamping grade and level into a
 * CStrengtheningCalcParam.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
	
//住ｿｽR住ｿｽX住ｿｽ`住ｿｽ䰗ｾ
public class CCostumeParam
{
	//------------------------------------------
	//	Common
	//------------------------------------------
	//住ｿｽ寢鯉ｿｽ
	public enum eCOSTUME_PARTS_ID
	{
		/// <summary>
		/// Each value is a numeric part id as stored in mst_wear_part_id. Methods below cast these
		/// values to int to compare them with wear records.
		/// </summary>
		eMATERIAL	= 1,	//住ｿｽH
		eFULLBODY	= 2,	//住ゑｿｽ
		eTOPS		= 3,	//住ｿｽ
		eBOTTOMS	= 4,	//住ｿｽ
		eACCESSORY_FULLFACE = 5,	//住ｿｽ､住ｿｽp * 頂住ｿｽﾊ難ｿｽﾌろ遺・ｿｽ
		eACCESSORY_HEAD		= 6,	//住ｿｽ｡
		eACCESSORY_FACE		= 7,	//住ｿｽ沐ｿｽ
		eACCESSORY_EAR		= 8,	//住ë蕁ｿｽ
		eACCESSORY_ARM		= 9,	//住ｿｽr
		eACCESSORY_BACK		= 10,	//住ｿｽw
		eACCESSORY_HIP		= 11,	//住ｿｽ
		eACCESSORY_NONE		= 12,	//住ｿｽc they don't display this icon
		/// <summary>
		/// Shares the value 12 with eACCESSORY_NONE, so a cast of 12 matches both names.
		/// </summary>
		ePARTS_ID_NAME_MAX	= 12,
		/// <summary>
		/// Range markers, both inclusive: accessory parts run 5..11, and full body, tops and
		/// bottoms run 2..4.
		/// </summary>
		ePARTS_ID_ACCE_START	= eACCESSORY_FULLFACE,
		ePARTS_ID_ACCE_END		= eACCESSORY_HIP,
		ePARTS_ID_COS_START		= eFULLBODY,
		ePARTS_ID_COS_END		= eBOTTOMS,
		/// <summary>
		/// -1 falls outside every range above.
		/// </summary>
		ePARTS_ID_NONE			= -1,
	};
	//catalog param
	private List<CAsMstWear>	m_CosCatalogParam = new List<CAsMstWear>();		// costume catalog param.

	//------------------------------------------
	//	住ｿｽK住ｿｽ但い難ｿｽﾍ
	//------------------------------------------
	private List<CAsWear>		m_CostumeParam	= new List<CAsWear>();			// costume param
	/// <summary>
	/// Entries may be plain CAsMaterial or CAsMaterialWithWearColor. Only the colored kind carries
	/// per-unit wear ids, so only those entries are expanded into wear by the material-as-wear
	/// methods.
	/// </summary>
	private List<CAsMaterial>	m_MaterialParam = new List<CAsMaterial>();		// material param
	/// <summary>
	/// Empties every list and replaces the synthesis result with a default struct: both ints are 0
	/// and the state is null.
	/// </summary>
	public void Initialize()
	{
		m_CosCatalogParam.Clear();
		m_CostumeParam.Clear();
		m_MaterialParam.Clear();
		m_SynthWearResultParam = new stSynthWearResult();
		m_MstWearResource.Clear();
		m_CoordinateParam.Clear();
		m_CoordinateImage.Clear();
		m_PhotoBackGround.Clear();
	}
	//住ｿｽK住ｿｽ但い難ｿｽﾉむウ住ｯ・ｿｽ
	public void AddCostumeParam(CAsWear a_Param)
	{
		// There is no duplicate check. The same wear added twice is counted twice by the count
		// methods, and id lookups return the first copy.
		m_CostumeParam.Add(a_Param);
	}
	//住ｿｽK住ｿｽ϶Ａ･ｯ・ｿｽ
	public void ClearCostumeParam()
	{
		m_CostumeParam.Clear();
	}
	//住ｿｽ渙ｯ・ｿｽﾅ搾ｿｽ・ｽ・ｿｽ・ｽl・ｿｽﾔギグゑｿｽ・ｿｽ・ｽ・ｿｽ
	public int GetCostumeMax()
	{
		return m_CostumeParam.Count;
	}
	/// <summary>
	/// Returns 0 when no idol is selected. Otherwise it counts that idol's wear through
	/// GetIdolCostumeMax.
	/// </summary>
	public int GetSelectIdolCostumeMax()
	{
		CAsGetMyCharacter Param = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
		int			kMaxCnt = 0;
		if (Param != null)
		{
			kMaxCnt = GetIdolCostumeMax(Param.usr_character_id);
		}
		return kMaxCnt;
	}
	//住ｿｽ倪倍ｺｶ・ｿｽ
	public int GetIdolCostumeMax(string usr_character_id)
	{
		// Counts wear owned by the given user character, leaving out material-part and
		// accessory-none records. Example: 3 tops, 1 material and 1 none-part entry for that
		// character give 3.
		int kMaxCnt = 0;
		foreach (CAsWear kWear in m_CostumeParam)
		{
			if (kWear.usr_character_id == usr_character_id &&
				kWear.mst_wear_part_id != (int)eCOSTUME_PARTS_ID.eMATERIAL &&
				kWear.mst_wear_part_id != (int)eCOSTUME_PARTS_ID.eACCESSORY_NONE)
			{
				++kMaxCnt;
			}
		}
		return kMaxCnt;
	}
	//住ゑｿｽ・ｽﾄで取・ｿｽ・ｽ・ｽ
	public CAsWear GetCostumeParameter(int a_Index)
	{
		// The index must lie in 0..GetCostumeMax()-1, or List indexing throws.
		return m_CostumeParam[(int)a_Index];
	}
	//b_ﾏ撰ｿｽUWID・ｿｽﾅ肴撰ｿｽ・ｽ・ｿｽ
	public CAsWear GetCostumeParameter(string a_usr_wear_id)
	{
		// Ids are compared as integers, so "007" matches "7". A non-numeric id on either side
		// makes int.Parse throw. Returns the first match, or null when nothing matches.
		CAsWear kWear = null;
		for (int i=0; i<GetCostumeMax(); i++)
		{
			if (int.Parse(GetCostumeParameter(i).usr_wear_id) == int.Parse(a_usr_wear_id))
			{
				kWear = GetCostumeParameter(i);
				break;
			}
		}
		return kWear;
	}
	//住ｿｽﾞ撰ｿｽﾌ障ｿｽ・ｽH・ｽﾗ難ｿｽﾓ梧Λ蟯・ｿｽﾅ取・ｿｽ
	public CAsWear[] GetMaterialParameterAsWear(int index) {
		// A plain CAsMaterial gives null, because only colored entries carry the per-unit
		// usr_wear_id array.
		CAsMaterialWithWearColor material = m_MaterialParam[index] as CAsMaterialWithWearColor;
		if (material == null)
			return null;

		// Builds one wear per unit in the stack: num sets the size, and usr_wear_id must hold at
		// least num ids.
		CAsWear[] ret = new CAsWear[material.num];
		for (int i = 0; i < ret.Length; i++) {
			ret[i] = ConvertMaterialToWear(material, material.usr_wear_id[i]);
		}
		return ret;
	}
	//住ｿｽ^UWID・ｿｽ・ｽ滋ｯ・ｿｽ・ｽ・ｽﾆまぱ難ｿｽ・ｿｽ・ｽ?
	public CAsWear GetMaterialParameterAsWearFromUWID(string a_usr_wear_id) {
		// Compares ids as exact strings, unlike the numeric compare in
		// GetCostumeParameter(string). The break leaves only the inner loop, so the scan goes on,
		// and a later matching stack overwrites kWear: the last match is returned.
		CAsWear kWear = null;
		foreach (CAsMaterial kMaterial in m_MaterialParam) {
			CAsMaterialWithWearColor material = kMaterial as CAsMaterialWithWearColor;
			if (material == null)
				continue;
			for (int i = 0; i < material.usr_wear_id.Length; i++) {
				if (material.usr_wear_id [i] == a_usr_wear_id) {
					kWear = ConvertMaterialToWear (material, a_usr_wear_id);
					break;
				}
			}
		}
		return kWear;
	}
	/// <summary>
	/// Builds a new wear for one material unit, with an empty usr_character_id. Ids and color come
	/// from the material. Part, rarity, stats and skill levels come from the master record at its
	/// initial level. Grade, experience, limit break and lock all start at 0.
	/// </summary>
	private CAsWear ConvertMaterialToWear(CAsMaterialWithWearColor material, string usr_wear_id) {
		CAsWear kWear = new CAsWear();
		CMstWear.CMstWearData kMstWear = GetMstWear (material.mst_wear_id);
		kWear.usr_wear_id = usr_wear_id;
		kWear.usr_character_id = string.Empty;
		kWear.mst_wear_id = material.mst_wear_id;
		kWear.mst_wear_color_id = material.mst_wear_color_id;
		kWear.mst_wear_part_id = kMstWear.mst_wear_part_id;
		kWear.mst_wear_rarity_id = kMstWear.mst_wear_rarity_id;
		kWear.wear_status = new CAsWearStatus();
		kWear.wear_status.base_up = 0;
		kWear.wear_status.level = kMstWear.level_initial;
		kWear.wear_status.performance = kMstWear.performance;
		kWear.wear_status.skill_level_1 = kMstWear.skill_level_1;
		kWear.wear_status.skill_level_2 = kMstWear.skill_level_2;
		kWear.wear_status.skill_level_3 = kMstWear.skill_level_3;
		kWear.wear_status.tension = kMstWear.tension;
		kWear.wear_status.charm = kMstWear.charm;
		kWear.max_base_up = 0;
		kWear.experience = 0;
		kWear.max_experience = 0;
		kWear.skill_level_1 = kMstWear.skill_level_1;
		kWear.skill_level_2 = kMstWear.skill_level_2;
		kWear.skill_level_3 = kMstWear.skill_level_3;
		kWear.limit_break_num = 0;
		kWear.lock_state = 0;
		kWear.coin = kMstWear.coin;
		kWear.stone_crumb = kMstWear.stone_crumb;
		kWear.charm = kMstWear.charm;
		return kWear;
	}
	//住ｿｽw住ｿｽ・ｽ・ｽA住ｿｽC住ｿｽh住ｿｽ・ｽ・ｽﾉ撰ｿｽUWID・ｿｽﾌ両・ｿｽi・ｽﾚ置ゑｿｽ・ｽ拏iﾏ撰ｿｽj・ｿｽ・ｽ・ｿｽﾙゑｿｽ
	public bool isEquipCostume(string a_usr_character_id,string a_usr_wear_id)
	{
		// Finds the first idol whose usr_character_id matches. It then searches coordinates
		// carrying that idol's mst_character_id for the wear id, comparing ids numerically.
		bool bRet = false;
		for (int j = 0; j< CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolMax(); j++)
		{
			CAsGetMyCharacter Param = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolParam(j);
			if(Param.usr_character_id != a_usr_character_id)
				continue;
			foreach(CAsCoordinate Corrdinate in m_CoordinateParam)
			{
				if(Corrdinate.mst_character_id != Param.mst_character_id)
					continue;
				foreach(string add_id in Corrdinate.usr_wear_id_list)
				{
					if(int.Parse(add_id) == int.Parse(a_usr_wear_id))
					{
						bRet = true;
						break;
					}
				}
				if(bRet)
					break;
			}
			// This break runs on every pass that gets here, so only the first idol with a matching
			// user id is checked.
			break;
		}

		return bRet;
	}


	//住ｿｽ・ｽO
	public string GetCostumeName (CAsWear a_Wear)
	{
		// A null wear gives CDefine.kCOSTUME_NONE without a table lookup.
		string kNmae = CDefine.kCOSTUME_NONE;
		if (a_Wear != null) 
		{
			kNmae = GetCostumeName (a_Wear.mst_wear_id);
		}
		return kNmae;
	}
	//住ｿｽ・ｽO - mst_wear_id
	public string GetCostumeName (int a_mst_wear_id) 
	{
		return CMonoSingleton<CTableManager>.Instance.m_MstWear.GetCostumeName (a_mst_wear_id);
	}
	//住ｿｽX住ｿｽL住ｿｽ・ｽ
	public string GetSkillDetail(string a_usr_wear_id, int a_iIndex = 0)
	{
		// Searches owned wear first, then material stacks. A material hit overwrites a wear hit,
		// because the second loop runs in either case. a_iIndex picks the skill slot passed to
		// GetSkillID.
		string kDetail = CDefine.kSKILL_NONE;
		for (int i = 0; i < GetCostumeMax (); i++) {
			if (int.Parse (GetCostumeParameter (i).usr_wear_id) == int.Parse (a_usr_wear_id)) {
				int skillID = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetSkillID (GetCostumeParameter (i).mst_wear_id, a_iIndex);
				// 住ｿｽ・ｽ・ｽ・ｽ
				kDetail = CMonoSingleton<CTableManager>.Instance.m_MstSkillCheerDetails.GetMstSkillDetail (skillID);
				// A null or empty detail text falls back to kSKILL_NONE.
				if(string.IsNullOrEmpty(kDetail))
					kDetail = CDefine.kSKILL_NONE;
                
				break;
			}
		}
		
		// Every pass makes the same lookup by id. The loop only requires at least one material
		// entry, and it stops at the first non-null result.
		for (int j = 0; j < GetMaterialMax (); j++) {
			CAsWear a_Wear = GetMaterialParameterAsWearFromUWID(a_usr_wear_id);
			if(a_Wear != null) {
				int skillID = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetSkillID (a_Wear.mst_wear_id, a_iIndex);
				// 住ｿｽ・ｽ・ｽ・ｽ
				kDetail = CMonoSingleton<CTableManager>.Instance.m_MstSkillCheerDetails.GetMstSkillDetail (skillID);
				if(string.IsNullOrEmpty(kDetail))
					kDetail = CDefine.kSKILL_NONE;
				break;
			}
		}
		return kDetail;
	}
	//住ｿｽX住ｿｽL住ｿｽ・ｽ・ｽ・ｽ
	public float GetSkillRate(string a_usr_wear_id, int a_iIndex = 0)
	{
		// Rate = (base_rate + (level - 1) * lv_rate) / 100. Example: base 500, step 50, level 3
		// gives (500 + 100) / 100 = 6.0. Wear is searched before materials, and -1.0 means the id
		// was found in neither.
		for (int i = 0; i < GetCostumeMax (); i++) {
			if (int.Parse (GetCostumeParameter (i).usr_wear_id) == int.Parse (a_usr_wear_id)) {
				int skillID = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetSkillID (GetCostumeParameter (i).mst_wear_id, a_iIndex);
				// 住ｿｽﾚ暦ｿｽ住ｿｽo・ｽﾇ暦ｿｽ・ｿｽ・ｽ擾ｿｽ・ｽ
				int base_rate = CMonoSingleton<CTableManager>.Instance.m_MstSkillCheerDetails.GetMstBaseRate (skillID);
				int lv_rate = CMonoSingleton<CTableManager>.Instance.m_MstSkillCheerDetails.GetMstLevelRate (skillID);
				int lv = 0;
				// Index 0 reads skill_level_1, index 1 reads skill_level_2, and any other value
				// reads skill_level_3.
				if (a_iIndex == 0)
					lv = GetCostumeParameter (i).skill_level_1;
				else if (a_iIndex == 1)
					lv = GetCostumeParameter (i).skill_level_2;
				else
					lv = GetCostumeParameter (i).skill_level_3;
				// The sum is cast to float before dividing, so fractions stay: 650 / 100 gives
				// 6.5.
				return  (float)(base_rate + (lv - 1) * lv_rate) / 100;
			}
		}
		
		for (int j = 0; j < GetMaterialMax (); j++) {
			// Material wear carries the master skill levels set by ConvertMaterialToWear, so the
			// rate is the one for an unleveled item.
			CAsWear a_Wear = GetMaterialParameterAsWearFromUWID(a_usr_wear_id);
			if(a_Wear != null) {
				int skillID = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetSkillID (a_Wear.mst_wear_id, a_iIndex);
				// 住ｿｽﾚ暦ｿｽ住ｿｽo・ｽﾇ暦ｿｽ・ｿｽ・ｽ擾ｿｽ・ｽ
				int base_rate = CMonoSingleton<CTableManager>.Instance.m_MstSkillCheerDetails.GetMstBaseRate (skillID);
				int lv_rate = CMonoSingleton<CTableManager>.Instance.m_MstSkillCheerDetails.GetMstLevelRate (skillID);
				int lv = 0;
				if (a_iIndex == 0)
					lv = a_Wear.skill_level_1;
				else if (a_iIndex == 1)
					lv = a_Wear.skill_level_2;
				else
					lv = a_Wear.skill_level_3;
				return  (float)(base_rate + (lv - 1) * lv_rate) / 100;
			}
		}
		
		return -1.0f;
	}

	//------------------------------------------
	//	住ｿｽﾞ撰ｿｽﾌ障ｿｽ
	//------------------------------------------
	//住ｿｽﾞ撰ｿｽﾌ障ｿｽﾉむウ住ｯ・ｿｽ
	public void AddMaterialParam(CAsMaterial a_Param)
	{
		// Appends with no duplicate check. Lookups by master id return the first matching entry.
		m_MaterialParam.Add(a_Param);
	}
	//住ｿｽﾞ撰ｿｽﾌ障ｿｽ・ｽ滋ｯ・ｿｽ
	public void ClearMaterialParam()
	{
		m_MaterialParam.Clear();
	}
	//住ｿｽﾞ撰ｿｽﾌ障ｿｽ・ｽﾅ搾ｿｽ・ｽl・ｿｽﾔギグゑｿｽ・ｿｽ・ｽ・ｿｽ
	public int GetMaterialMax()
	{
		return m_MaterialParam.Count;
	}
	//住ｿｽﾞ撰ｿｽﾌ障ｿｽ・ｽI・ｿｽ・ｽ・ｿｽﾍ・ｿｽ住ｿｽT・ｽ[・ｿｽo・ｽ[・ｽﾅ難ｿｽﾇ難ｿｽ・ｿｽ・ｽmst_wear_id・ｿｽﾅ衰ｿｽHﾌ情報・ｿｽ・ｽ・ｿｽ
	public CAsMaterial GetMaterial(int a_iIndex)
	{
		return m_MaterialParam[a_iIndex];
	}
	//住ｿｽ^mst_wear_id・ｿｽ・ｽ滋ｯ・ｿｽ・ｽ・ｽﾆまぱ難ｿｽ・ｿｽ・ｽ?
	public CAsMaterial GetMateriarlFromMstID(int a_mst_wear_id)
	{ 
		// Returns the first entry with that master id, colored or plain, or null.
		foreach(CAsMaterial kMaterial in m_MaterialParam) 
		{
			if(kMaterial.mst_wear_id == a_mst_wear_id)
				return kMaterial;
		}
		return null;
	}
	//住ｿｽ^mst_wear_id・ｿｽ・ｽ滋ｯ・ｿｽ・ｽ・ｽﾆまぱ難ｿｽ・ｿｽ・ｽ? for new material
	public CAsMaterialWithWearColor GetMateriarlWithColorFromMstID(int a_mst_wear_id, int a_mst_wear_color_id)
	{ 
		// Plain entries are skipped. Both the master id and the color id must match.
		foreach(CAsMaterial kMaterial in m_MaterialParam) 
		{
			CAsMaterialWithWearColor material = kMaterial as CAsMaterialWithWearColor;
			if (material == null)
				continue;
			if ((material.mst_wear_id == a_mst_wear_id) &&
				(material.mst_wear_color_id == a_mst_wear_color_id)	)
				return material;
		}
		return null;
	}
	//住ｿｽﾞ撰ｿｽﾌ障ｿｽ・ｽﾅ搾ｿｽ・ｽ・ｽ・ｽ・ｽl・ｿｽﾔギグゑｿｽ・ｿｽ・ｽ・ｿｽ
	public int GetMaterialAllMax()
	{
		// Adds up stack sizes over colored entries only; plain entries add nothing. Example:
		// stacks of 3 and 2 plus one plain entry give 5. Each pass builds a full wear array just
		// to read its length.
		int iCnt = 0;
		for (int i=0; i<m_MaterialParam.Count; i++)
		{
		CAsWear[] ws = GetMaterialParameterAsWear(i);
		if (ws == null)
			continue;
		iCnt += ws.Length;
		}
		
		return iCnt;
	}
	
	// CatalogParam
	public void ClearCotumeCatalogParam()
	{
		m_CosCatalogParam.Clear();
	}
	public void AddCotumeCatalogParam(CAsMstWear a_Param)
	{
		m_CosCatalogParam.Add(a_Param);
	}
	public int GetCotumeCatalogParamMax()
	{
		return m_CosCatalogParam.Count;
	}
	public CAsMstWear GetCotumeCatalogParam(int a_iIndex)
	{
		// The index must lie in 0..GetCotumeCatalogParamMax()-1.
		return m_CosCatalogParam[a_iIndex];
	}


	/* wear */
	//住ｿｽ^mst_wear_id・ｿｽﾅ取・ｿｽ・ｽ・ｽ
	public CMstWear.CMstWearData GetMstWear( int a_mst_wear_id )
	{
		// Passes the id straight to the master wear table. GetResourceID treats a null result as
		// an unknown id.
		return CMonoSingleton<CTableManager>.Instance.m_MstWear.GetMstWearData(a_mst_wear_id);
	}
	/* end */
	
	public void SetCostumeParam( CAsWear[] a_WearArray, CAsMaterial[] a_MaterialArray )
	{
		// Replaces both lists. A null array leaves its list empty, not unchanged.
		SetWearParam(a_WearArray);
		SetMaterialParam(a_MaterialArray);
	}
	
	public void SetWearParam( CAsWear[] a_WearArray )
	{
		// The list is cleared first, so this replaces rather than appends.
		ClearCostumeParam();
		if( a_WearArray != null )
		{
			foreach(CAsWear kWear in a_WearArray)
			{
				AddCostumeParam(kWear);
			}
		}
	}
	
	public void SetMaterialParam( CAsMaterial[] a_MaterialArray )
	{
		ClearMaterialParam();
		if( a_MaterialArray != null )
		{
			foreach(CAsMaterial kMaterial in a_MaterialArray)
			{
				AddMaterialParam(kMaterial);
			}
		}
	}
	
	/// <summary>
	/// Each failure path returns 0: unknown master id, material part, no resource entry, no entry
	/// for the character, or no matching color.
	/// </summary>
	public int GetResourceID (int a_mst_character_id, int a_mst_wear_id, int a_mst_class_id, int a_mst_wear_color_id = 1)
	{
		int			resource_id = 0;
		int			color_index = 0;

		// Get Mst
		CMstWear.CMstWearData kMstWear = GetMstWear( a_mst_wear_id );
		if(kMstWear == null)
		{
			return resource_id;
		}

		// Check Wear (check)
		if( kMstWear.mst_wear_part_id == (int)eCOSTUME_PARTS_ID.eMATERIAL )
		{
			Debug.LogError("[GetIdolResourceID] MstWearPartID Error! -> MATERIAL");
		}
		else
		{
			// MstWearResource
			stMstWearResource kMstWearResource = GetMstWearResource(int.Parse(kMstWear.id));
			if(kMstWearResource != null)
			{
				// wear_resource_list
				foreach( CAsMstWearResource kMstModelResource in kMstWearResource.wear_resource_list )
				{
					if( kMstModelResource.mst_character_id != a_mst_character_id )
						continue;
					
					foreach( CAsMstWearColorResource kMstColorResource in kMstModelResource.wear_color_resource )
					{
						if(kMstColorResource.mst_wear_color_id == a_mst_wear_color_id)
						{
							// Class ids 1..3 map to slots 0..2. Example: class 2 with color 1
							// reads resource_id[1] of the color-1 entry. Class 0 or 4 would go out
							// of range.
							color_index = kMstColorResource.resource_id[a_mst_class_id-1];	// (Class id:1~3 -> Resource kMstColorResource.resource_id[0~2])
							break;
						}
					}
					// If no color matched, color_index is still 0, so the result is 0.
					resource_id = color_index;
					
					// Only the first resource entry for the character is used.
					break;
				}
			}
			else
			{
				Debug.LogError("[GetResourceID] mst_wear_id Error:"+kMstWear.id);
			}
		}
		
		return resource_id;
	}

	//===============================================================//
	// Synth
	//===============================================================//
	private stSynthWearResult m_SynthWearResultParam;

	public stSynthWearResult GetSynthWearResult()
	{
		// stSynthWearResult is a struct, so the caller gets a copy; editing it does not change the
		// stored result.
		return m_SynthWearResultParam;
	}
	
	public void SetSynthWearResult( int a_synth_flg, int a_next_experience, CAsSynthState a_after_synth_state)
	{
		// Writing through the field changes the stored struct in place, since it is a field and
		// not a copy.
		m_SynthWearResultParam.synth_flg			= a_synth_flg;
		m_SynthWearResultParam.next_experience		= a_next_experience;
		m_SynthWearResultParam.after_synth_state 	= a_after_synth_state;
	}
	
	// Synth Result
	public struct stSynthWearResult
	{
		public int				synth_flg;
		public int				next_experience;
		public CAsSynthState	after_synth_state;
	}
	
	//===============================================================//
	// wear resource(For dressroom)
	//===============================================================//
	
	public class stMstWearResource
	{
		/// <summary>
		/// This is a class, unlike stSynthWearResult, so GetMstWearResource returns the stored
		/// instance itself.
		/// </summary>
		public int							mst_wear_id;
		public CAsMstWearResource[]			wear_resource_list;
	}
	
	private	List< stMstWearResource> m_MstWearResource				= new List<stMstWearResource>();
	
	public void ClearMstWearResource()
	{
		m_MstWearResource.Clear();
	}
	
	public void AddMstWearResource( stMstWearResource a_Data )
	{
		m_MstWearResource.Add( a_Data );
	}
	
	public stMstWearResource GetMstWearResource( int a_mst_wear_id )
	{
		// Find returns the first entry with the master id, or null when there is none.
		return m_MstWearResource.Find( delegate(stMstWearResource a) { return a.mst_wear_id == a_mst_wear_id; } );
	}
	
	// usr_character_id, PartsID・ｽﾆならび・ｽﾅ擾ｿｽﾔゑｿｽ・ｽ・ｽH・ｽﾌ擾ｿｽ・ｿｽﾙ取・ｿｽ
	public CAsWear GetFirstPartsWear(string a_usr_character_id, eCOSTUME_PARTS_ID a_PartsID)
	{
		// Returns the first wear in list order that belongs to the character and has the part, or
		// null.
		CAsWear kWear = null;
		for (int i=0; i<GetCostumeMax (); i++)
		{
			kWear=GetCostumeParameter(i);
			if (kWear.usr_character_id == a_usr_character_id && kWear.mst_wear_part_id == (int)a_PartsID)
			{
				return kWear;
			}
		}
		return null;
	}
	
	// usr_character_id, PartsID・ｽﾆならび・ｽﾅ擾ｿｽﾔゑｿｽ・ｽ・ｽH・ｽﾌ撰ｿｽ・ｿｽu・ｽT・ｽ[・ｿｽo・ｽ[
	public int GetShelfCount(string a_usr_character_id)
	{
		// Unlike GetIdolCostumeMax, materials are counted here. Only accessory-none records are
		// left out.
		int iCnt=0;
		for (int i=0; i<GetCostumeMax (); i++)
		{
			CAsWear kWear=GetCostumeParameter(i);
			if (kWear.usr_character_id == a_usr_character_id && kWear.mst_wear_part_id != (int)eCOSTUME_PARTS_ID.eACCESSORY_NONE)
			{
				iCnt++;
			}
		}
		return iCnt;
	}
	
	
	// CoordinateParam
	private List<CAsCoordinate>		m_CoordinateParam	= new List<CAsCoordinate>();		// coordinate param
	public void SetCoordinateParam(CAsCoordinate[] a_Coordinate, CAsWear[] a_Wear)
	{
		// Replaces the coordinates and also replaces the whole wear list with a_Wear. Wear set
		// earlier through SetWearParam is dropped, even when a_Wear is null.
		m_CoordinateParam.Clear();
		if(a_Coordinate != null)
		{
			foreach(CAsCoordinate kCoordinate in a_Coordinate)
			{
				m_CoordinateParam.Add(kCoordinate);
			}
		}
		
		ClearCostumeParam();
		if( a_Wear != null )
		{
			foreach(CAsWear kWear in a_Wear)
			{
				AddCostumeParam(kWear);
			}
		}
	}
	// Get
	public CAsCoordinate GetCoordinate( string a_usr_coordinate_id )
	{
		// User coordinate ids are compared as exact strings; returns the first match or null.
		foreach(CAsCoordinate kCoordinate in m_CoordinateParam)
		{
			if(kCoordinate.usr_coordinate_id == a_usr_coordinate_id)
				return kCoordinate;
		}
		return null;
	}
	public CAsCoordinate GetCoordinate( int a_mst_character_id, int a_iNum )
	{
		foreach(CAsCoordinate kCoordinate in m_CoordinateParam)
		{
			// Returns the first coordinate with that character and set number, or null.
			if(kCoordinate.mst_character_id == a_mst_character_id && kCoordinate.num == a_iNum)
				return kCoordinate;
		}
		return null;
	}
	// Get tension
	public int GetCoordinateTension( string a_usr_coordinate_id )
	{
		// Adds the tension of each wear in the coordinate; ids with no owned wear are skipped.
		// Only the first full-body piece counts. Example: full body 30, a second full body 20 and
		// an accessory 5 give 35. An unknown coordinate gives 0.
		int iTenstion = 0;
		CAsCoordinate kCoordinate = GetCoordinate(a_usr_coordinate_id);
		if(kCoordinate != null)
		{
			CAsWear kWear = null;
			bool bIs2Suit = false;
			foreach( string usr_wear_id in kCoordinate.usr_wear_id_list )
			{
				// Uses the numeric-compare lookup, so a non-numeric id in the list throws.
				kWear = GetCostumeParameter(usr_wear_id);
				if(kWear != null)
				{
					if(kWear.mst_wear_part_id == (int)eCOSTUME_PARTS_ID.eFULLBODY)
					{
						if(bIs2Suit)	continue;
						bIs2Suit = true;
					}
					iTenstion += kWear.wear_status.tension;
				}
			}
		}
		return iTenstion;
	}
	// Get performance
	public int GetCoordinatePerformance( string a_usr_coordinate_id )
	{
		// Same walk as GetCoordinateTension, adding performance instead of tension, with the same
		// rule that later full-body pieces are skipped.
		int iPerformance = 0;
		CAsCoordinate kCoordinate = GetCoordinate(a_usr_coordinate_id);
		if(kCoordinate != null)
		{
			CAsWear kWear = null;
			bool bIs2Suit = false;
			foreach( string usr_wear_id in kCoordinate.usr_wear_id_list )
			{
				kWear = GetCostumeParameter(usr_wear_id);
				if(kWear != null)
				{
					if(kWear.mst_wear_part_id == (int)eCOSTUME_PARTS_ID.eFULLBODY)
					{
						if(bIs2Suit)	continue;
						bIs2Suit = true;
					}
					iPerformance += kWear.wear_status.performance;
				}
			}
		}
		return iPerformance;
	}
	// Get performance
	public int GetCoordinatePerformance( int a_mst_character_id, int a_iNum )
	{
		// Same as the overload above, but the coordinate is found by master character id and set
		// number.
		int iPerformance = 0;
		CAsCoordinate kCoordinate = GetCoordinate(a_mst_character_id, a_iNum);
		if(kCoordinate != null)
		{
			CAsWear kWear = null;
			bool bIs2Suit = false;
			foreach( string usr_wear_id in kCoordinate.usr_wear_id_list )
			{
				kWear = GetCostumeParameter(usr_wear_id);
				if(kWear != null)
				{
					if(kWear.mst_wear_part_id == (int)eCOSTUME_PARTS_ID.eFULLBODY)
					{
						if(bIs2Suit)	continue;
						bIs2Suit = true;
					}
					iPerformance += kWear.wear_status.performance;
				}
			}
		}
		return iPerformance;
	}
	
	
	// Coordinate image param
	private List<CAsCoordinateImage>	m_CoordinateImage = new List<CAsCoordinateImage>();
	// Add
	public void AddCoordinateImage(CAsCoordinateImage a_Param)
	{
		m_CoordinateImage.Add(a_Param);
	}
	// Clear
	public void ClearCoordinateImage()
	{
		m_CoordinateImage.Clear();
	}
	// GetParam
	public List<CAsCoordinateImage> GetCoordinateImage()
	{
		// Returns the stored list itself, so changes made by the caller change the stored data.
		return m_CoordinateImage;
	}

	// 住ｿｽX住ｿｽL住ｿｽ・ｽ・ｽ・ｽ・ｽ・ｽﾊの計・ｿｽ頂ゑｿｽ・ｿｽﾄ橸ｿｽ
	public  CStrengtheningCalcParam CalcStrengtheningParam(CCostumeIcon  a_Base,List<CCostumeIcon>  a_Material)
	{
		// Returns null if any needed master table is missing, before anything is computed.
		if (null == CMonoSingleton<CTableManager>.Instance.m_MstCalculationParameter || 
		    null == CMonoSingleton<CTableManager>.Instance.m_MstWearGrowth || 
		    null == CMonoSingleton<CTableManager>.Instance.m_MstWearGrowthType ||
		    null == CMonoSingleton<CTableManager>.Instance.m_MstSkillLevelupPoint ||
		    null == CMonoSingleton<CTableManager>.Instance.m_MstSkillSynthesisPoint)
		{
			return null;
		}
		// Also returns null for a missing base, base wear or material list. An empty material list
		// still yields a result with no gains.
		if(null == a_Base || null == a_Base.m_Wear || null == a_Material)
		{
			return null;
		}

		CMstCalculationParameter kMstCalcParam = CMonoSingleton<CTableManager>.Instance.m_MstCalculationParameter;

		CAsWear kBaseWear = a_Base.m_Wear;

		//住ｿｽ・ｽ{住ｿｽﾚ難ｿｽMST
		CMstWear.CMstWearData kMstBaseWear = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMstWear (kBaseWear.mst_wear_id);

		//住ｿｽJ(・ｽO)
		int iWearIdAddNum = 0;						//住ｿｽﾞ撰ｿｽﾄに難ｿｽt住ｿｽV住ｿｽ赴ｽ・ｿｽ・ｽﾄゑｿｽ・ｿｽ・ｽid住ｿｽﾌ撰ｿｽ
		// Running totals over all materials: how many share the base's master id, experience
		// gained, skill synthesis points, and coin cost.
		int iExperienceAdd = 0;						//住ｿｽoﾑ値僑ｿｽ・ｿｽl
		int iSkillSynthesisPointAdd = 0;			//住ｿｽX住ｿｽL住ｿｽ・ｽ・ｽ・ｽ・ｽ・ｽl
		int iCalculationModificationACoin = 0;		//住ｿｽ・ｽ・ｽ・ｽﾊの擾ｿｽ・ｽ・ｽ

		// Per-material working values. Each branch sets them before use, and the coin step below
		// reuses them.
		float iSynth_experience_base = 0f;
		float iSynth_experience_target = 0f;
		float iSynthesis_rarity_coefficient = 0f;

		//住ｿｽ・ｽ・ｽ・ｽMST
		CMstWear.CMstWearData kMstMaterialWear = null;

		//住ｿｽ・ｽ・ｽ・ｽﾅループ
		foreach(CCostumeIcon  kCostumeIcon in a_Material)
		{
			kMstMaterialWear = null;

			// An icon counts as wear if m_Wear is set, otherwise as a material unit if m_Material
			// is set. An icon with neither adds nothing, not even coin.
			if(kCostumeIcon.m_Wear != null)
			{
				//wear
				kMstMaterialWear = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMstWear (kCostumeIcon.m_Wear.mst_wear_id);

				//MST・ｿｽ・ｽ・ｽ・ｽ
				iSynth_experience_base = kMstMaterialWear.experience;
				iSynth_experience_target = kCostumeIcon.m_Wear.experience;

				// The key is built from the rarity; rarity 3 gives "EXPERIENCE_RARE3_COEFFICIENT".
				// The wear's own experience is scaled by it and added to the master experience.
				string kKeyRarity = "EXPERIENCE_RARE" + kCostumeIcon.m_Wear.mst_wear_rarity_id + "_COEFFICIENT";
				iSynth_experience_target *= (float)kMstCalcParam.GetCalculationParameter(kKeyRarity);

				// The coefficient is fixed at 1.0, so the summed experience is not scaled again.
				iSynthesis_rarity_coefficient = 1.0f;

				//住ｿｽ・ｽ・ｽl
				iExperienceAdd+=(int)((iSynth_experience_base + iSynth_experience_target) * iSynthesis_rarity_coefficient);

				//住ｿｽX住ｿｽL住ｿｽ・ｽ・ｽ・ｽ・ｽ・ｽp
				iSkillSynthesisPointAdd += kMstMaterialWear.synth_skill_base + CMonoSingleton<CTableManager>.Instance.m_MstSkillSynthesisPoint.GetSkillSynthesisPoint(kCostumeIcon.m_Wear.mst_wear_rarity_id,kCostumeIcon.m_Wear.skill_level_1);

				//住ｿｽ・ｿｽﾛかどうか
				if (kBaseWear.mst_wear_id == kCostumeIcon.m_Wear.mst_wear_id)
				{
					// A material with the base's master id raises the grade count by one. It also
					// adds the rarity-and-level skill points a second time.
					iWearIdAddNum ++;
					iSkillSynthesisPointAdd += CMonoSingleton<CTableManager>.Instance.m_MstSkillSynthesisPoint.GetSkillSynthesisPoint(kCostumeIcon.m_Wear.mst_wear_rarity_id,kCostumeIcon.m_Wear.skill_level_1);
				}
			}
			else if(kCostumeIcon.m_Material != null)
			{
				//material
				kMstMaterialWear = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMstWear (kCostumeIcon.m_Material.mst_wear_id);

				//MST・ｿｽ・ｽ・ｽ・ｽ
				iSynth_experience_base = kMstMaterialWear.experience;
				// A material unit has no experience of its own. Only the master experience counts,
				// and skill points use the master rarity and skill_level_1.
				iSynth_experience_target = 0;
				iSynthesis_rarity_coefficient = 1.0f;
				
				//住ｿｽ・ｽ・ｽl
				iExperienceAdd+=(int)((iSynth_experience_base + iSynth_experience_target) * iSynthesis_rarity_coefficient);
				
				//住ｿｽX住ｿｽL住ｿｽ・ｽ・ｽ・ｽ・ｽ・ｽp
				iSkillSynthesisPointAdd += kMstMaterialWear.synth_skill_base + CMonoSingleton<CTableManager>.Instance.m_MstSkillSynthesisPoint.GetSkillSynthesisPoint(kMstMaterialWear.mst_wear_rarity_id,kMstMaterialWear.skill_level_1);

				//住ｿｽ・ｿｽﾛかどうか
				if (kBaseWear.mst_wear_id == kCostumeIcon.m_Material.mst_wear_id)
				{
					iWearIdAddNum ++;
					iSkillSynthesisPointAdd += CMonoSingleton<CTableManager>.Instance.m_MstSkillSynthesisPoint.GetSkillSynthesisPoint(kMstMaterialWear.mst_wear_rarity_id,kMstMaterialWear.skill_level_1);
				}
			}

			// Coin is charged for every icon that resolved to a master record, wear and material
			// alike.
			if(kMstMaterialWear != null)
			{
				//住ｿｽ・ｽ・ｽﾊの計・ｿｽ・ｽ・ｿｽ

				//MST・ｿｽ・ｽ・ｽ・ｽ
				string kKeyBase = "BASE_RARE" + kBaseWear.mst_wear_rarity_id + "_SYNTHESIS_COST";
				// Base cost keyed on the base wear's rarity, such as "BASE_RARE2_SYNTHESIS_COST".
				// It is added once per material, so three materials cost it three times.
				int iCalculationModificationBCoin = (int)kMstCalcParam.GetCalculationParameter(kKeyBase);
				
				//住ｿｽﾆ（住ｿｽﾞ撰ｿｽﾌ調ｿｽﾅ挨楡ｿｽ・ｽ・ｿｽ・ｿｽ・ｿｽﾈゑｿｽ・ｿｽ茶ｿｽ
				int iSynth_experience = (int)((iSynth_experience_base + iSynth_experience_target) * iSynthesis_rarity_coefficient);
				
				string kKeyCost = "COST_RARE" + kMstMaterialWear.mst_wear_rarity_id + "_COEFFICIENT";
				// The coefficient is cast to int before multiplying: 1.5 acts as 1, and 0.5 makes
				// the experience part 0.
				iSynth_experience *= (int)kMstCalcParam.GetCalculationParameter(kKeyCost);
				
				//住ｿｽ・ｽ・ｽﾊの計・ｿｽ・ｽ・ｿｽ
				iCalculationModificationACoin += iCalculationModificationBCoin + iSynth_experience + kMstMaterialWear.synth_material_coin;
			}
		}

		//住ｿｽ・ｽBase・ｿｽﾚ難ｿｽ・ｽ・ｿｽ・ｿｽﾉ撰ｿｽ・ｿｽﾄの撰ｿｽ・ｿｽu・ｽcMax・ｿｽ・ｿｽﾛof・ｿｽﾚ難ｿｽ・ｿｽ・ｿｽ・ｿｽﾍ代難ｿｽ
		int iBase_upNext = kBaseWear.wear_status.base_up + iWearIdAddNum;
		// Grade rises by one per same-id material and is capped at max_base_up. Example: base_up
		// 1, two matches, max 2 gives 2.
		if (iBase_upNext > kBaseWear.max_base_up)
		{
			iBase_upNext = kBaseWear.max_base_up;
		}
		//C　・ｽﾚ難ｿｽ・ｽix up後・ｽﾚ難ｿｽ・ｽ・ｿｽﾈらの撰ｿｽ・ｿｽu・ｽcMax・ｿｽﾚ難ｿｽ
		int iBaseMaxLvInit = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetMaxLvInitValue(kBaseWear.mst_wear_id);
		// The current level cap is the initial cap plus WEAR_GRADEUP_LEVEL_UP_NUM for each grade
		// already held. Example: 40 + 1 * 5 = 45.
		int iBaseMaxLvCurrent = iBaseMaxLvInit + kBaseWear.wear_status.base_up * CMonoSingleton<CTableManager>.Instance.m_MstConfig.mst_config.WEAR_GRADEUP_LEVEL_UP_NUM.int_value;

		int iAddLevel = iWearIdAddNum * CMonoSingleton<CTableManager>.Instance.m_MstConfig.mst_config.WEAR_GRADEUP_LEVEL_UP_NUM.int_value;
		
		int iLvMaxNext = iBaseMaxLvCurrent;

		// Whenever the grade changes at all, the next cap gets the full raise for every match,
		// even when the grade was clamped. Example: two matches with only one grade step left
		// still add 2 * step.
		if (kBaseWear.wear_status.base_up != iBase_upNext)
		{
			iLvMaxNext += iAddLevel;
		}
		//D 住ｿｽ・ｽﾚ難ｿｽ・ｽ・ｿｽ・ｽL・ｿｽX計・ｿｽ・ｽix_一・ｿｽﾛの撰ｿｽ・ｿｽu・ｽcMaxif）・ｿｽﾌ搾ｿｽ・ｽ・ｿｽ
		int iLvNext  = GetNextLevel(kMstBaseWear.experience_type,kBaseWear.experience,iExperienceAdd);
		// The new level is clamped to the current cap, not to the raised cap.
		if (iLvNext >= iBaseMaxLvCurrent)
		{
			iLvNext = iBaseMaxLvCurrent;
		}
		
		//住ｿｽ・ｽ{住ｿｽﾚ難ｿｽ・ｽ・ｿｽﾍ撰ｿｽO・ｿｽﾌ撰ｿｽﾞ撰ｿｽﾌゑｿｽ撰ｿｽ・ｽﾍ擾ｿｽ・ｿｽ・ｿｽﾓ暦ｿｽ・ｿｽv・ｿｽZ
		int iPrevExp = 0;			
		int iPrevMaxExp = 0;
		// Bar values before synthesis. At level 1 they are the raw total against the level-2
		// threshold. At the cap both are 1, a full bar. Otherwise they are progress within the
		// level: exp 1200, level-5 threshold 1000 and level-6 threshold 1500 give 200 of 500.
		if (a_Base.m_Wear.wear_status.level == 1)
		{
			iPrevExp = a_Base.m_Wear.experience;
			iPrevMaxExp = CMonoSingleton<CTableManager>.Instance.m_MstWearExperience.GetWearExperienceData(kMstBaseWear.experience_type,(a_Base.m_Wear.wear_status.level + 1)).experience;
		} 
		else if (a_Base.m_Wear.wear_status.level == iBaseMaxLvCurrent)
		{
			iPrevExp = 1;
			iPrevMaxExp = 1;
		}
		else
		{
			int iExpBase = CMonoSingleton<CTableManager>.Instance.m_MstWearExperience.GetWearExperienceData(kMstBaseWear.experience_type,a_Base.m_Wear.wear_status.level).experience;
			iPrevExp = a_Base.m_Wear.experience - iExpBase;
			iPrevMaxExp = CMonoSingleton<CTableManager>.Instance.m_MstWearExperience.GetWearExperienceData(kMstBaseWear.experience_type,(a_Base.m_Wear.wear_status.level + 1)).experience - iExpBase;
		}
		
		//住ｿｽ・ｽ・ｽ・ｿｽ・ｿｽﾃゑｿｽ・ｿｽﾌ擾ｿｽ・ｿｽﾓ暦ｿｽ・ｿｽv・ｿｽZ
		int iNextExp = 0;			
		int iNextMaxExp = 0;
		// The same three cases for the level after synthesis, using the base experience plus the
		// gained experience.
		if (iLvNext == 1)
		{
			iNextExp = kBaseWear.experience + iExperienceAdd;
			iNextMaxExp = CMonoSingleton<CTableManager>.Instance.m_MstWearExperience.GetWearExperienceData(kMstBaseWear.experience_type,(iLvNext + 1)).experience;
		}
		else if (iLvNext == iBaseMaxLvCurrent)
		{
			iNextExp = 1;
			iNextMaxExp = 1;
		}
		else
		{
			int iNextExpBase = CMonoSingleton<CTableManager>.Instance.m_MstWearExperience.GetWearExperienceData(kMstBaseWear.experience_type,iLvNext).experience;
			iNextExp = kBaseWear.experience + iExperienceAdd - iNextExpBase;
			iNextMaxExp = CMonoSingleton<CTableManager>.Instance.m_MstWearExperience.GetWearExperienceData(kMstBaseWear.experience_type,(iLvNext + 1)).experience - iNextExpBase;
		}
		
		//Skill
		int iSkillLv = 0;
		int iSkillRate = 0;
		// Full-body wear (part 2) doubles every skill level-up cost.
		int iClassType = 1;
		if( kBaseWear.mst_wear_part_id == 2 )
		{
			iClassType = 2;
		}
		int iSkillLevelupPoint = CMonoSingleton<CTableManager>.Instance.m_MstSkillLevelupPoint.GetSkillLevelupPoint(kBaseWear.mst_wear_rarity_id, kBaseWear.skill_level_1 + 1) * iClassType;
		// A cost of 0 for the next skill level means the table has no such row. The skill is
		// treated as maxed, and iSkillRate -1 marks that case.
		if( iSkillLevelupPoint == 0 )
		{
			// MSTに最大値行が無くなったので最大値のケースは見えるようにしました
			iSkillLv = a_Base.m_Wear.wear_status.level;
			iSkillRate = -1;
		}
		else
		{
			int				setSkillPoint = iSkillSynthesisPointAdd;
			int				setSkillLvUp = 0;
			
			// Spends points on each next skill level while enough remain. Example: 250 points with
			// costs 100 then 200 gives one level and leaves 150.
			while(true)
			{
				iSkillLevelupPoint = CMonoSingleton<CTableManager>.Instance.m_MstSkillLevelupPoint.GetSkillLevelupPoint(kBaseWear.mst_wear_rarity_id, kBaseWear.skill_level_1 + 1 + setSkillLvUp) * iClassType;
				if( iSkillLevelupPoint == 0 )
				{
					break;
				}
		
				//住ｿｽﾄりげゑｿｽ・ｽ・ｽ・ｿｽ・ｽ・ｽl住ｿｽ・ｿｽ・ｽc住ｿｽ鷆ｽ擾ｿｽ彡ｿｽl住ｿｽ。・ｿｽ鷆ｽ
				if (setSkillPoint >= iSkillLevelupPoint)
				{
					setSkillLvUp += 1;
					setSkillPoint -= iSkillLevelupPoint;
				}
				else 
				{
					break;
				}
			}
			
			iSkillLv = kBaseWear.skill_level_1 + setSkillLvUp;
			// Rate is the leftover points as a percent of the next cost, plus 100 per level
			// gained: 150 / 200 gives 75, plus 100 gives 175. When the loop stops at the end of
			// the table, the cost is 0 and the percent part is 0.
			iSkillRate = (iSkillLevelupPoint > 0) ? (int)((float)setSkillPoint / (float)iSkillLevelupPoint * 100) : 0;
			for(int i=0; i<setSkillLvUp; ++i)
			{
				iSkillRate+=100;
			}
		}
		
		// Performance and tension stay 0. Next charm passes iLvNext minus the initial cap as the
		// excess-level count.
		return new CStrengtheningCalcParam()
		{
			m_iPrevExp = iPrevExp,										//住ｿｽ鳴ｾ・ｿｽ・ｿｽ・ｿｽﾍ・ｽﾉの撰ｿｽ・ｿｽu・ｽcMaxXP
			m_iPrevMaxExp = iPrevMaxExp,								//住ｿｽ・ｽ・ｿｽﾍ・ｽﾉの・ｿｽ・ｿｽﾈゑｿｽ・ｿｽ・ｽ
			m_iNextExp = iNextExp,										//住ｿｽﾏ包ｿｽ・ｿｽﾌ撰ｿｽ・ｿｽu・ｽcMaxX
			m_iNextMaxExp = iNextMaxExp,								//住ｿｽﾏ包ｿｽ・ｿｽ・ｽl・ｿｽ・ｿｽﾈゑｿｽ・ｿｽ・ｽ・ｿｽ
			m_iPrevLv = kBaseWear.wear_status.level,					//住ｿｽ鳴ｾ・ｿｽ・ｿｽ・ｿｽﾍ・ｽﾉの撰ｿｽ・ｿｽu・ｿｽ・ｿｽﾛ挨綸ｿｽ・ｿｽOLv
			m_iNextLv = iLvNext,										//住ｿｽﾏ包ｿｽ・ｿｽﾌ撰ｿｽ・ｿｽu・ｿｽ・ｿｽﾛ挨綸ｿｽﾊ難ｿｽLv
			m_iPrevMaxLv = iBaseMaxLvCurrent,							//住ｿｽ鳴ｾ・ｿｽﾌガ擾ｿｽ撰ｿｽ・ｽ撰ｿｽ・ｿｽu・ｽcMaxLv
			m_iNextMaxLv = iLvMaxNext,									//住ｿｽ・ｿｽ様難ｿｽ・ｽ・ｿｽG住ｿｽﾚっとガ攪ｿｽﾌゑｿｽ撰ｿｽ・ｽ撰ｿｽ・ｿｽu・ｽcMaxLv
			m_iPrevGrade = kBaseWear.wear_status.base_up,				//住ｿｽ鳴ｾ・ｿｽ・ｿｽ・ｿｽﾍ・ｽﾉの撰ｿｽﾞ撰ｿｽﾆ玖瑳・ｽ行擾ｿｽ・ｿｽﾊ難ｿｽbase UP（・ｿｽﾚ難ｿｽ・ｽ・ｿｽ・ｿｽ・ｿｽ j
			m_iNextGrade = iBase_upNext,								//住ｿｽﾏ包ｿｽ・ｿｽﾌガ攪ｿｽ
			m_iPrevCharm = kBaseWear.wear_status.charm,					//住ｿｽﾏ包ｿｽOCharRate
			m_iNextCharm = GetNextParam(kMstBaseWear, iLvNext, iLvNext - iBaseMaxLvInit, iBase_upNext),	//住ｿｽﾏ包ｿｽ・ｽ・ｽ・ｿｽ
			m_iCoin =   iCalculationModificationACoin,					//住ｿｽ・ｽ・ｽ像・ｿｽ
			m_iSkillLv = iSkillLv,										//住ｿｽX住ｿｽL住ｿｽ・ｿｽ・ｿｽLV
			m_iSkillRate = iSkillRate,									//住ｿｽX住ｿｽL住ｿｽ・ｿｽﾜの撰ｿｽ・ｽo・ｿｽ・ｿｽﾍ難ｿｽ・ｽ・ｿｽﾔ暦ｿｽ
		};
	}
	
	// 住ｿｽ・ｽﾏ搾ｿｽ・ｽxp住ｿｽﾉ会ｿｽ・ｿｽﾄ搾ｿｽ・ｽﾚ難ｿｽ・ｿｽ・ｽ住ｿｽﾟゑｿｽ
	public int GetNextLevel(int a_iExpType, int a_iNowExp, int a_iAddExp)
	{
		// The level comes from the total experience through the master experience table for that
		// experience type.
		return CMonoSingleton<CTableManager>.Instance.m_MstWearExperience.CalcWearLevelFromExp(a_iExpType, a_iNowExp+a_iAddExp);
	}
	
	// 住ｿｽ・ｽ・ｽﾚ後の暦ｿｽv・ｿｽZ
	public int GetNextParam( CMstWear.CMstWearData a_MstWear, int a_iNextLv, int a_iExcessLv, int a_iBaseUp )
	{
		// Charm is the master base charm plus growth from three tables: normal levels
		// 2..a_iNextLv, excess levels 1..a_iExcessLv, and grades 1..a_iBaseUp.
		int iBaseParam = a_MstWear.charm;
		int iUpParam = 0;
		
		//住ｿｽ・ｿｽﾊの計・ｿｽ・ｽ・ｿｽ	
		//住ｿｽ鰹ｽ・ｽ{・ｿｽ・ｽ・ｿｽ・ｽ・ｿｽešE
		int iCharmID = 0;
		iCharmID = CMonoSingleton<CTableManager>.Instance.m_MstWearGrowthType.GetCharmGrowthID(a_MstWear.levelup_pattern);
		CMstWearGrowth.CMstWearGrowthData kGrowth = null;
		// Level 1 has no growth step, so the loop starts at 2.
		for( int i = 2 ; i <= a_iNextLv ; ++i )
		{
			kGrowth = CMonoSingleton<CTableManager>.Instance.m_MstWearGrowth.GetMstWearGrowth( iCharmID, i );
			// value_type 0 adds a flat value. Type 1 adds a percent of the base charm, cut to int
			// at each step: base 200 with value 5 adds 10. Other types add nothing.
			if( kGrowth.value_type == 0 )
			{
				iUpParam += kGrowth.value;
			}
			else if( kGrowth.value_type == 1 )
			{
				iUpParam += (int)(iBaseParam*( kGrowth.value/100f));
			}
		}
		
		//住ｿｽ鰹ｽ・ｽ・ｿｽAxÅ擾ｿｽ・ｿｽ・ｽﾚ・ｿｽ・ｽoﾅなゑｿｽ・ｽﾈゑｿｽax・ｿｽﾌ会ｿｽ・ｽAmaxレ・ｿｽ・ｽ・ｿｽAxﾌ会ｿｽ・ｿｽ・ｽﾂ搾ｿｽ
		if( a_iExcessLv > 0 )
		{
			// Runs only when the level is past the initial cap, using the excess growth pattern.
			int iExceeCharmID = 0;
			iExceeCharmID = CMonoSingleton<CTableManager>.Instance.m_MstWearGrowthType.GetCharmGrowthID(a_MstWear.excess_growthup_pattern);
			for( int z=1 ; z<=a_iExcessLv ; ++z )
			{
				kGrowth = CMonoSingleton<CTableManager>.Instance.m_MstWearGrowth.GetMstWearGrowth( iExceeCharmID, z );
				if( kGrowth.value_type == 0 )
				{
					iUpParam += kGrowth.value;
				}
				else if( kGrowth.value_type == 1 )
				{
					iUpParam += (int)(iBaseParam*(kGrowth.value/100f));
				}
			}
		}
		
		//住ｿｽx・ｿｽ{・ｿｽﾚ難ｿｽUP住ｿｽ・ｿｽ
		if( a_iBaseUp > 0 )
		{
			// Adds one grade growth step for each grade up to the next grade.
			int iGradeID = 0;
			iGradeID = CMonoSingleton<CTableManager>.Instance.m_MstWearGrowthType.GetCharmGrowthID(a_MstWear.gradeup_pattern);
			for( int z=1; z<=a_iBaseUp; ++z )
			{
				kGrowth = CMonoSingleton<CTableManager>.Instance.m_MstWearGrowth.GetMstWearGrowth( iGradeID, z );
				if( kGrowth.value_type == 0 )
				{
					iUpParam += kGrowth.value;
				}
				else if( kGrowth.value_type == 1 )
				{
					iUpParam += (int)(iBaseParam*(kGrowth.value/100f));
				}
			}
		}
		
		return iBaseParam+iUpParam;
	}
	
	// 住ｿｽ・ｿｽﾌカ空ｿｽ・ｽﾔ・ｿｽ・ｽｿｽz・ｿｽ・ｽDB・ｿｽ・ｿｽ
	// 住ｿｽO・ｿｽF「・ｿｽK・ｿｽ・ｵ形・ｿｽK・ｹ鯉ｿｽT・ｽ・ｽR・ｿｽ・ｽ・ｽﾌ難ｿｽ・ｿｽ・ｿｽ
	public int CalcSellWear( CCostumeIcon a_Icon )
	{
		// Sell price is coin + experience * rarity coefficient, cut to int. Example: coin 100,
		// experience 300, coefficient 0.1 give 130. Returns 0 when the table or the wear is
		// missing.
		if(null == CMonoSingleton<CTableManager>.Instance.m_MstCalculationParameter)
		{
			return 0;
		}
		if( a_Icon == null || a_Icon.m_Wear == null )
		{
			return 0;
		}
		
		float iSellBase = a_Icon.m_Wear.coin;
		float iSellExp = a_Icon.m_Wear.experience;
		
		string kKeyRarity = "SELL_RARE" + a_Icon.m_Wear.mst_wear_rarity_id + "_COEFFICIENT";
		iSellExp *= (float)CMonoSingleton<CTableManager>.Instance.m_MstCalculationParameter.GetCalculationParameter(kKeyRarity);
		
		return (int)(iSellBase + iSellExp);
	}

	//住ｿｽz住ｿｽﾌで取・ｿｽ・ｿｽ・ｽX住ｿｽL住ｿｽ・ｽ・ﾈ擾ｿｽﾔ暦ｿｽ設抵ｿｽ・ｿｽ・ｿｽﾔ暦ｿｽ・ｿｽﾌ会ｿｽ・ｽ・ｿｽ・ｿｽﾄ忙ｿｽ・ｿｽ・ｿｽ
	public int GetActiveSkillID(string a_usr_character_id,int a_set_num)
	{
		// Reads the wear in slot 1 of the idol's coordinate set. Returns the first of its three
		// skills whose type is 1, or 0 if there is none. A skill id of -1 is an empty slot. The
		// idol and the coordinate must exist, because both are used without a null check.
		int iret=0;
		
		CAsGetMyCharacter Param = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolParam(a_usr_character_id);
		CAsCoordinate kCoordinate = GetCoordinate(Param.mst_character_id,a_set_num);
		CAsWear kUpWear=GetCostumeParameter(kCoordinate.usr_wear_id_list[1]);
		for(int i=0; i < 3; i++)
		{
			int skillID = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetSkillID (kUpWear.mst_wear_id, i);
			
			if(skillID != -1)
			{
				// 住ｿｽX住ｿｽL住ｿｽ・ｽ・ｽ・ｿｽ・ｽ・ｽ掾ｷ難ｿｽ・ｽ・ｽ・ｿｽ
				int skillType = CMonoSingleton<CTableManager>.Instance.m_MstSkillCheerDetails.GetMstSkillType(skillID);
				if(skillType == 1)
				{
					iret=skillID;
					break;
				}
			}
		}
		return iret;
	}

	//住ｿｽz住ｿｽﾌで取・ｿｽ・ｿｽ・ｽX住ｿｽL住ｿｽ・ｽ・ﾈ擾ｿｽﾔ暦ｿｽ設抵ｿｽ・ｿｽ・ｿｽLV・ｿｽ・ｿｽ・ｽﾍゑｿｽ
	public int GetActiveSkillLevel(string a_usr_character_id,int a_set_num)
	{
		// Same walk as GetActiveSkillID, but returns the level of the slot holding the first
		// type-1 skill, or 0.
		int iret=0;
		
		CAsGetMyCharacter Param = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolParam(a_usr_character_id);
		CAsCoordinate kCoordinate = GetCoordinate(Param.mst_character_id,a_set_num);
		CAsWear kUpWear=GetCostumeParameter(kCoordinate.usr_wear_id_list[1]);
		for(int i=0; i < 3; i++)
		{
			int skillID = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetSkillID (kUpWear.mst_wear_id, i);
			
			if(skillID != -1)
			{
				// 住ｿｽX住ｿｽL住ｿｽ・ｽ・ｽ・ｿｽ・ｽ・ｽ掾ｷ難ｿｽ・ｽ・ｽ・ｿｽ
				int skillType = CMonoSingleton<CTableManager>.Instance.m_MstSkillCheerDetails.GetMstSkillType(skillID);
				if(skillType == 1)
				{
					// Skill slot 0, 1 or 2 maps to skill_level_1, 2 or 3.
					switch(i)
					{
					case 0:
						iret=kUpWear.skill_level_1;
						break;
					case 1:
						iret=kUpWear.skill_level_2;
						break;
					case 2:
						iret=kUpWear.skill_level_3;
						break;
					}
					break;
				}
			}
		}
		return iret;
	}

	//住ｿｽz住ｿｽﾌで取・ｿｽ・ｿｽ・ｽX住ｿｽL住ｿｽ・ｽ・ﾈ擾ｿｽﾔ暦ｿｽ設抵ｿｽ・ｿｽ・ｿｽﾔ暦ｿｽ・ｿｽID・ｿｽﾌ幄ｿｽ・ｽﾍゑｿｽ
	public int GetActiveSkillMstWearPartId(string a_usr_character_id,int a_set_num)
	{
		// Returns the part id of the wear in slot 1 of the coordinate set.
		int iret=0;
		
		CAsGetMyCharacter Param = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolParam(a_usr_character_id);
		CAsCoordinate kCoordinate = GetCoordinate(Param.mst_character_id,a_set_num);
		CAsWear kUpWear=GetCostumeParameter(kCoordinate.usr_wear_id_list[1]);
		
		iret=kUpWear.mst_wear_part_id;
		return iret;
	}

	//住ｿｽﾌ撰ｿｽﾔ暦ｿｽﾍ趣ｿｽ・ｽs住ｿｽb住ｿｽg・ｿｽ・ｿｽ・ｿｽ・ｿｽ・ｽﾌ会ｿｽ・ｽ・ｽ・ｿｽﾄ忙ｿｽ・ｿｽ・ｿｽ
	public List<int> GetPassiveSkillID(string a_usr_character_id,int a_set_num)
	{
		// Walks coordinate slots 1..6, so usr_wear_id_list needs at least 7 entries. Collects
		// every type-2 skill id, skipping slots with no owned wear and any full-body piece after
		// the first.
		List<int> iret=new List<int>();
		
		CAsGetMyCharacter Param = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolParam(a_usr_character_id);
		CAsCoordinate kCoordinate = GetCoordinate(Param.mst_character_id,a_set_num);
		CAsWear kUpWear=null;
		bool b2suitMod=false;
		for(int i = 1;i < 7;i ++)
		{
			kUpWear=GetCostumeParameter(kCoordinate.usr_wear_id_list[i]);
			if(kUpWear == null)
				continue;
			//2suit modification
			if(kUpWear.mst_wear_part_id == (int)eCOSTUME_PARTS_ID.eFULLBODY)
			{
				if(b2suitMod)	continue;
				b2suitMod = true;
			}
			for(int a=0;a < 3;a ++)
			{
				int skillID = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetSkillID (kUpWear.mst_wear_id, a);
				
				if(skillID != -1)
				{
					// 住ｿｽX住ｿｽL住ｿｽ・ｽ・ｿｽ・ｿｽ・ｽ掾ｷ難ｿｽ・ｽ・ｽ・ｿｽ
					int skillType = CMonoSingleton<CTableManager>.Instance.m_MstSkillCheerDetails.GetMstSkillType(skillID);
					if(skillType == 2)
					{
						iret.Add(skillID);
					}
				}
			}
		}
		return iret;
	}

	//住ｿｽﾌ撰ｿｽﾔ暦ｿｨL・ｿｽ・ﾌ難ｿｽ・ｿｽs住ｿｽb住ｿｽg・ｿｽ・ｿｽ・ｿｽ・ｿｽ・ｽ・ｿｽLV・ｿｽ・ｿｽ・ｿｽ・ｿｽ・ｽ・ｿｽﾌカゑｿｽ・ｿｽﾏゑｿｽ
	public List<int> GetPassiveSkillLevel(string a_usr_character_id,int a_set_num)
	{
		// Levels line up with GetPassiveSkillID's ids, in the same order, because the walk and the
		// skip rules are the same.
		List<int> iret=new List<int>();
		
		CAsGetMyCharacter Param = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolParam(a_usr_character_id);
		CAsCoordinate kCoordinate = GetCoordinate(Param.mst_character_id,a_set_num);
		CAsWear kUpWear=null;
		bool b2suitMod=false;
		for(int i = 1;i < 7;i ++)
		{
			kUpWear=GetCostumeParameter(kCoordinate.usr_wear_id_list[i]);
			if(kUpWear == null)	continue;
			if(kUpWear.mst_wear_part_id == (int)eCOSTUME_PARTS_ID.eFULLBODY) {
				if(b2suitMod)	continue;
				b2suitMod = true;
			}
			for(int a=0;a < 3;a ++)
			{
				int skillID = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetSkillID (kUpWear.mst_wear_id, a);
				
				if(skillID != -1)
				{
					// 住ｿｽX住ｿｽL住ｿｽ・ｽ・ｽ・ｿｽ・ｽ・ｽ掾ｷ難ｿｽ・ｽ・ｽ・ｿｽ
					int skillType = CMonoSingleton<CTableManager>.Instance.m_MstSkillCheerDetails.GetMstSkillType(skillID);
					if(skillType == 2)
					{
						switch(a)
						{
						case 0:
							iret.Add(kUpWear.skill_level_1);
							break;
						case 1:
							iret.Add(kUpWear.skill_level_2);
							break;
						case 2:
							iret.Add(kUpWear.skill_level_3);
							break;
						}
					}
				}
			}
		}
		return iret;
	}

	//住ｿｽﾌで取・ｿｽ・ｿｽ・ｿｽ・ｽﾌ撰ｿｽﾔ暦ｿｽﾚで要趣ｿｽ・ｿｽ・ｯ・ｿｽ・ｿｽ・ｿｽWEARID住ｿｽ・ｿｽ幄ｿｽ・ｽﾍゑｿｽ
	public List<int> GetPassiveSkillMstWearPartId(string a_usr_character_id,int a_set_num)
	{
		// There is no full-body skip here, so a second full body adds its part ids too. The list
		// can therefore be longer than GetPassiveSkillID's.
		List<int> iret=new List<int>();
		
		CAsGetMyCharacter Param = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolParam(a_usr_character_id);
		CAsCoordinate kCoordinate = GetCoordinate(Param.mst_character_id,a_set_num);
		CAsWear kUpWear=null;

		for(int i = 1;i < 7;i ++)
		{
			kUpWear=GetCostumeParameter(kCoordinate.usr_wear_id_list[i]);
			if(kUpWear == null)	continue;
			for(int a=0;a < 3;a ++)
			{
				int skillID = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetSkillID (kUpWear.mst_wear_id, a);

				if(skillID != -1)
				{
					// 住ｿｽX住ｿｽL住ｿｽ・ｽ・ｿｽ住ｿｽ・ｽﾌ撰ｿｽ・ｿｽﾌ会ｿｽ・ｿｽ・ｽ・ｿｽﾈゑｿｽ・ｿｽﾆｪ・ｿｽ・ｽs住ｿｽb住ｿｽg・ｿｽ・ｿｽ・ｿｽﾙ奇ｿｽ・ｿｽ
					int skillType = CMonoSingleton<CTableManager>.Instance.m_MstSkillCheerDetails.GetMstSkillType(skillID);
					if(skillType == 2)
					{
						iret.Add(kUpWear.mst_wear_part_id);
					}
				}
			}
		}
		return iret;
	}

	// ==================================
	// 背景の管理
	// ==================================

	private List<CAsGetPhotoBackground>	m_PhotoBackGround = new List<CAsGetPhotoBackground>();
	//	住ｿｽw・ｽi・ｿｽf住ｿｽ[・ｿｽ^
	public void AddPhotoBackGround(CAsGetPhotoBackground a_Param)
	{
		m_PhotoBackGround.Add(a_Param);
	}
	//	住ｿｽw・ｽi・ｽN・ｿｽ・ｽ・ｿｽA
	public void ClearPhotoBackGround()
	{
		m_PhotoBackGround.Clear();
	}
	
	
	public int GetPhotoBackGroundMax()
	{
		return m_PhotoBackGround.Count;
	}
	public CAsGetPhotoBackground GetPhotoBackGround(int a_Index)
	{
		// The index must lie in 0..GetPhotoBackGroundMax()-1.
		return m_PhotoBackGround[(int)a_Index];
	}
	public CAsGetPhotoBackground GetPhotoBackGroundForID(int a_ID)
	{
		// Returns the first background with that id, or null.
		for (int i=0 ; i<m_PhotoBackGround.Count ; i++)
		{
			if (m_PhotoBackGround[i].id==a_ID)
			{
				return m_PhotoBackGround[i];
			}
		}
		return null;
	}

	//住ｿｽX住ｿｽ^住ｿｽp
	public int GetCatalogNoStrength(string a_sCatalogNo)
	{
		// Letters are tested in the order S, T, B, A. A number containing both "S" and "A" gives
		// 0, and a number with none of them also gives 0. Example: "A-12" gives 3.
		int iRtn = 0;
		
		if(a_sCatalogNo.Contains("S")) {
			iRtn = 0;
		} else if(a_sCatalogNo.Contains("T")) {
			iRtn = 1;
		} else if(a_sCatalogNo.Contains("B")) {
			iRtn = 2;
		} else if(a_sCatalogNo.Contains("A")) {
			iRtn = 3;
		}
		
		return iRtn;
	}
	//住ｿｽﾊ・ｿｽs・ｿｽx
	public string GetCatalogNoPrefix( int a_mst_wear_part_id )
	{
		// Gives the same letters that GetCatalogNoStrength tests. Material, none and unknown parts
		// give an empty string.
		string sRtn = string.Empty;
		switch(a_mst_wear_part_id)
		{
			case (int)eCOSTUME_PARTS_ID.eFULLBODY:
				sRtn = "S-";																							;
			break;

			case (int)eCOSTUME_PARTS_ID.eTOPS:
				sRtn = "T-";																							;
			break;

			case (int)eCOSTUME_PARTS_ID.eBOTTOMS:
				sRtn = "B-";																							;
			break;

			case (int)eCOSTUME_PARTS_ID.eACCESSORY_FULLFACE:
			case (int)eCOSTUME_PARTS_ID.eACCESSORY_HEAD:	
			case (int)eCOSTUME_PARTS_ID.eACCESSORY_FACE:	
			case (int)eCOSTUME_PARTS_ID.eACCESSORY_EAR:	
			case (int)eCOSTUME_PARTS_ID.eACCESSORY_ARM:	
			case (int)eCOSTUME_PARTS_ID.eACCESSORY_BACK:	
			case (int)eCOSTUME_PARTS_ID.eACCESSORY_HIP:	
				sRtn = "A-";																							;
			break;
		}

		return sRtn;
	}


	// Class Strengthening Calc Param
	public class CStrengtheningCalcParam
	{
		// Level
		public int				m_iPrevLv;				// 増婴前の傩ｿｽULv
		public int				m_iNextLv;				// 増婴谀傩ｿｽLv
		public int				m_iPrevMaxLv;			// 増婴前の最大Lv
		public int				m_iNextMaxLv;			// 増婴谀工违最大Lv
		
		// Base up
		public int				m_iPrevGrade;			// 増婴前の衣据长颏违
		public int				m_iNextGrade;			// 増婴谀工违
		
		// Performance
		public int				m_iPrevPerformance;		// 増婴前の楗€ｨ能力
		/// <summary>
		/// CalcStrengtheningParam never sets performance or tension, so both stay 0 in its result.
		/// </summary>
		public int				m_iNextPerformance;		// 増婴谀工违楗€ｨ能力
		
		// Tension
		public int				m_iPrevTension;			// 増婴前の弗去
		public int				m_iNextTension;			// 増婴谀工违弗去		
		
		// CharmRate
		public int				m_iPrevCharm;			// 増婴前のCharm
		public int				m_iNextCharm;			// 増婴谀Charm
		
		// EXP
		public int				m_iPrevExp;				// 増婴前の傩颏蛑
		public int				m_iPrevMaxExp;			// 増婴前の傩厣弦
		public int				m_iNextExp;				// 増婴谀傩颏蛑	
		public int				m_iNextMaxExp;			// 増婴谀傩厣弦
		
		// Coin
		public int				m_iCoin;				// 増婴ｨ
		
		// skill
		public int				m_iSkillLv;				// ス傦违技
		/// <summary>
		/// Percent toward the next skill level plus 100 for each level gained, or -1 when the skill
		/// is already at its top level.
		/// </summary>
		public int				m_iSkillRate;			// 次のス傦违技に必要な害
	}
}
