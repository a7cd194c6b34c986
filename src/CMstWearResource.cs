/*
 * Regroups flat wear resource rows into per-wear nested tables in the shared costume parameter
 * store. Setup collects each distinct mst_wear_id in first-seen order and clears the store. For
 * every wear it then builds one entry per distinct character and, inside each, one entry per
 * distinct color used by that wear, holding resource ids sorted by mst_class_id. Setup must run
 * after mst_wear_resource is filled, and a rerun replaces earlier results because of the clear.
 */
using System.Collections.Generic;

/// <summary>
/// ウェアリソースマスター定義
/// </summary>
public class CMstWearResource
{
	/// <summary>
	/// ウェアリソースデータ
	/// </summary>
	public class CMstWearResourceData
	{
		public int	id;
		public int	mst_wear_id;
		public int	mst_character_id;
		public int	mst_wear_color_id;
		public int 	mst_class_id;
		public int	resource_id;
	}
	public CMstWearResourceData[] mst_wear_resource;


	//-----------------------------------------------------------------------
	public void Setup()
	{
		List<int> MstWearIDList = new List<int>();
		foreach (CMstWearResourceData data in mst_wear_resource)
		{
			if (false == MstWearIDList.Contains(data.mst_wear_id))
			{
				MstWearIDList.Add(data.mst_wear_id);
			}
		}

		CMonoSingleton<CParamManager>.Instance.m_CostumeParam.ClearMstWearResource();
		foreach (int MstWearID in MstWearIDList)
		{
			CCostumeParam.stMstWearResource data = new CCostumeParam.stMstWearResource();

			CMstWearResourceData[] targetData = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(mst_wear_resource, a =>
			                                                                               a.mst_wear_id == MstWearID));
			List<int> ColorList = new List<int>();
			List<int> CharaList = new List<int>();

			foreach (var d in targetData)
			{
				if (false == ColorList.Contains(d.mst_wear_color_id))
				{
					ColorList.Add(d.mst_wear_color_id);
				}

				if (false == CharaList.Contains(d.mst_character_id))
				{
					CharaList.Add(d.mst_character_id);
				}
			}

			data.mst_wear_id = MstWearID;
			data.wear_resource_list = new CAsMstWearResource[CharaList.Count];

			for (int i = 0; i < CharaList.Count; i++)
			{
				int iCharaID = CharaList[i];
				data.wear_resource_list[i] = new CAsMstWearResource();
				data.wear_resource_list[i].mst_character_id = iCharaID;

				CMstWearResourceData[] DataPerChara = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(targetData, a =>
				                                                                    a.mst_character_id == iCharaID));

				// Every character gets a slot for every color used by the wear, even colors it has
				// no rows for, and those slots get an empty resource_id array. E.g. rows (chara 1,
				// color 5) and (chara 2, color 6) give chara 1 an empty color-6 list and chara 2
				// an empty color-5 list.
				data.wear_resource_list[i].wear_color_resource = new CAsMstWearColorResource[ColorList.Count];
				for (int j = 0; j < ColorList.Count; j++)
				{
					data.wear_resource_list[i].wear_color_resource[j] = new CAsMstWearColorResource();

					// ToArray runs the filter at once, while j still holds this iteration's value.
					CMstWearResourceData[] DataPerColor = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(DataPerChara, a =>
					                                                                                      a.mst_wear_color_id == ColorList[j]));

					System.Array.Sort(DataPerColor, (a, b) =>
					{
						return a.mst_class_id - b.mst_class_id;
					});

					data.wear_resource_list[i].wear_color_resource[j].mst_wear_color_id = ColorList[j];
					data.wear_resource_list[i].wear_color_resource[j].resource_id = new int[DataPerColor.Length];
					for (int k = 0; k < DataPerColor.Length; k++)
					{
						data.wear_resource_list[i].wear_color_resource[j].resource_id[k] = DataPerColor[k].resource_id;
					}
				}
			}

			CMonoSingleton<CParamManager>.Instance.m_CostumeParam.AddMstWearResource(data);
		}
	}
}
