/*
 * A serialized table of which texture resource ID each character uses for each material and color.
 * An entry with character ID 0 holds shared data. GetShareMaterialData finds a character's
 * material list and falls back to the shared entry. GetTexResourceID builds a map from material
 * name to texture ID: first from the character's own colors, then from the shared entry's matching
 * color, then from its color 1, for materials whose ID is still negative.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// モンスターテクスチャ共有情報.
/// 共有しているモンスターの場合、色毎のリソースIDが変わる対処用
/// リソースビルダーにてチェックの厳密化を行った為、
/// サイズ・マスク等は無いと解釈
/// </summary>
public class CTexShareObject : ScriptableObject 
{
	/// <summary>
	/// Serializable so the nested lists are saved in the asset.
	/// </summary>
	[System.Serializable]
	public class CShareData
	{
		public int	m_mst_character_id;
		public List<CShareMaterialData> m_MaterialDataList = new List<CShareMaterialData>();
	}

	[System.Serializable]
	public class CShareMaterialData
	{
		public string m_MaterialName;	//マテリアル名( アルファ有、無、半無等)
		public List<CShareColorData> m_ColorData = new List< CShareColorData >();
	}

	[System.Serializable]
	public class CShareColorData
	{
		public int  m_mst_color_id;
		public int  m_TexResourceID;
	}

	/// <summary>
	/// Entries are searched in order; the first matching character ID wins.
	/// </summary>
	public List<CShareData> m_MaterialTable = new List<CShareData>();

	//キャラクタIDにリソースされているマテリアルリストを取得する
	public List<CShareMaterialData> GetShareMaterialData( int a_mst_character_id )
	{
		// モンスターを検索
		bool NotFIndFlg = true;
		List<CShareMaterialData> MaterialList = null;

		// A character's own entry is used when present, even if its material list is empty.
		foreach (CShareData cd in m_MaterialTable)
		{
			if (cd.m_mst_character_id == a_mst_character_id)
			{
				MaterialList = cd.m_MaterialDataList;
				NotFIndFlg = false;
				break;
			}
		}

		// リソースされているかを検索(リソースされていない場合は共有テクスチャテーブルを探す) 
		if (NotFIndFlg == true)
		{
			// When the character is missing, the first entry with ID 0 is used. If there is none,
			// the result is null.
			foreach (CShareData cd in m_MaterialTable)
			{
				if (cd.m_mst_character_id == 0)
				{
					MaterialList = cd.m_MaterialDataList;
					break;
				}
			}
		}

		return MaterialList;
	}
	//キャラクタIDと色IDから、テクスチャリソースIDを特定する
	//Key - マテリアル名 / value - テクスチャ名
	public Dictionary<string,int> GetTexResourceID( int a_mst_character_id, int a_mst_color_id)
	{
		Dictionary<string,int> TexID = new Dictionary<string, int>();
		List<CShareMaterialData> MaterialList = null;
		bool NotFIndFlg = false;
		MaterialList = GetShareMaterialData( a_mst_character_id );
		// For each material, only the first color entry matching a_mst_color_id is used. When two
		// materials share a name, the first one added is kept.
		foreach( CShareMaterialData Material in MaterialList )
		{
			foreach( CShareColorData ColorData in Material.m_ColorData )
			{
				if( ColorData.m_mst_color_id == a_mst_color_id )
				{
					if( !TexID.ContainsKey( Material.m_MaterialName ) )
					{
						TexID.Add( Material.m_MaterialName, ColorData.m_TexResourceID );
					}
					break;
				}
			}
		}

		// NotFIndFlg stays false, so the shared-entry pass always runs.
		if( !NotFIndFlg )
		{
			MaterialList = GetShareMaterialData( 0 );	//共有テクスチャ用検索
			foreach( CShareMaterialData Material in MaterialList )
			{
				foreach( CShareColorData ColorData in Material.m_ColorData )
				{
					if( ColorData.m_mst_color_id == a_mst_color_id )
					{
						// The shared pass only replaces materials already in the map whose ID is
						// negative; it never adds a new material name.
						if( TexID.ContainsKey( Material.m_MaterialName ) )
						{
							if( TexID[ Material.m_MaterialName ] < 0 )
							{
								TexID[ Material.m_MaterialName ] = ColorData.m_TexResourceID;
							}
						}
						break;
					}
				}
				// After the exact-color check, color 1 from the shared entry fills any negative ID
				// that remains. For example, a material stored as -1 for color 3, with no color 3
				// in the shared entry but color 1 set to 12, ends up as 12.
				foreach( CShareColorData ColorData in Material.m_ColorData )
				{
					if( ColorData.m_mst_color_id == 1 )
					{
						if( TexID.ContainsKey( Material.m_MaterialName ) )
						{
							if( TexID[ Material.m_MaterialName ] < 0 )
							{
								TexID[ Material.m_MaterialName ] = ColorData.m_TexResourceID;
							}
						}
						break;
					}
				}
			}
		}
		return TexID;
	}
}
