/*
 * Keeps the owned and new idol lists and works out which owned idol is selected, then reads that
 * idol's current outfit through the costume parameters. The selected idol comes from the player's
 * main character ID first and falls back to the ID stored by SetSelectIdolParam only when the
 * player status or its main ID is missing. Every outfit query goes through GetWear, which finds
 * the coordinate for the idol's set number and maps a slot index to one wear. Lookups that find
 * nothing give null, an empty string or a zero-filled array, so callers always get a value even
 * before data arrives.
 */
using UnityEngine;
using System.Collections.Generic;

//==============================================================
/**
 * アイドルパラメータクラス
 * 所持アイドル・新規アイドルの一覧と、選択中(メイン)のアイドルを持ちます
*/
public class CIdolParam
{
	//==============================================================
	private List<CAsGetMyCharacter>		m_IdolList		= new List<CAsGetMyCharacter>();		// 所持アイドル
	private List<CAsGetNewCharacter>	m_NewIdolList	= new List<CAsGetNewCharacter>();		// 新規アイドル
	/// <summary>
	/// Only read when the player status is missing or has no main ID, so setting it does not
	/// override a main idol the player already has.
	/// </summary>
	private string						m_sSelectIdolID	= null;									// 選択中のアイドル(未設定ならプレイヤーのメイン)

	//==============================================================
	/// <summary>
	/// 初期化
	/// </summary>
	public void Initialize()
	{
		m_IdolList.Clear();
		m_NewIdolList.Clear();
		m_sSelectIdolID = null;
	}

	//--------------------------------------------------------------
	// 所持アイドル
	//--------------------------------------------------------------
	public void AddIdolParam( CAsGetMyCharacter a_Param )
	{
		m_IdolList.Add( a_Param );
	}

	public void IdolParamClear()
	{
		m_IdolList.Clear();
	}

	public int GetIdolMax()
	{
		return m_IdolList.Count;
	}

	/// <summary>
	/// 番号で取得(範囲外は null)
	/// </summary>
	public CAsGetMyCharacter GetIdolParam( int a_Index )
	{
		// Out-of-range indices give null instead of throwing; with 3 idols, index 3 or -1 returns
		// null.
		return ( a_Index >= 0 && a_Index < m_IdolList.Count ) ? m_IdolList[a_Index] : null;
	}

	/// <summary>
	/// ユーザーアイドルIDで取得(無ければ null)
	/// </summary>
	public CAsGetMyCharacter GetIdolParam( string a_usr_character_id )
	{
		// Linear scan that returns the first match, so if two entries share an ID only the earlier
		// one is ever found.
		foreach ( CAsGetMyCharacter idol in m_IdolList ) {
			if ( idol.usr_character_id == a_usr_character_id ) {
				return idol;
			}
		}
		return null;
	}

	/// <summary>
	/// キャラクターマスタIDで取得(無ければ null)
	/// </summary>
	public CAsGetMyCharacter GetIdolParamFromMstID( int a_mst_character_id )
	{
		foreach ( CAsGetMyCharacter idol in m_IdolList ) {
			if ( idol.mst_character_id == a_mst_character_id ) {
				return idol;
			}
		}
		return null;
	}

	/// <summary>
	/// ユーザーアイドルIDのアイドルを置き換える(無ければ追加)
	/// </summary>
	public void SetIdolParam( string a_usr_character_id, CAsGetMyCharacter a_Param )
	{
		// Replaces in place so list order and indices stay the same; an unknown ID is appended, so
		// with 2 idols and a new ID the count becomes 3.
		for ( int i = 0; i < m_IdolList.Count; i++ ) {
			if ( m_IdolList[i].usr_character_id == a_usr_character_id ) {
				m_IdolList[i] = a_Param;
				return;
			}
		}
		m_IdolList.Add( a_Param );
	}

	/// <summary>
	/// クローゼット拡張の結果を反映
	/// </summary>
	public void SetExpandClosetData( string a_usr_character_id, CAsExpandCloset a_Data )
	{
		CAsGetMyCharacter idol = GetIdolParam( a_usr_character_id );
		// The closet size is only written when the idol is owned, but the stone counts below are
		// updated either way.
		if ( idol != null ) {
			idol.max_closet = a_Data.max_closet;
		}
		// 拡張に使った石の残り(CPlayerParam.SetExpandCommonClosetData と同じ)
		CAsGetNowPlayerStatusAll player = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();
		if ( player != null ) {
			player.stone_num = a_Data.stone_num;
			player.free_stone_num = a_Data.free_stone_num;
		}
	}

	//--------------------------------------------------------------
	// 選択中のアイドル
	//--------------------------------------------------------------
	/// <summary>
	/// 選択中のアイドル: プレイヤーのメインアイドル(setMainCharacter が変える。プレイヤー情報が無ければ設定したもの、どちらも無ければ null)
	/// </summary>
	public CAsGetMyCharacter GetSelectIdolParam()
	{
		CAsGetNowPlayerStatusAll player = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();
		// With a main ID of "A" on the player and "B" stored here, the result is the idol "A"; "B"
		// is used only when the player has no main ID.
		string id = ( player != null && player.usr_character_id_main != null ) ? player.usr_character_id_main : m_sSelectIdolID;
		return ( id != null ) ? GetIdolParam( id ) : null;
	}

	public void SetSelectIdolParam( CAsGetMyCharacter a_Param )
	{
		// Also stores the object in the owned list so GetSelectIdolParam, which looks up by ID,
		// finds this exact entry.
		m_sSelectIdolID = a_Param.usr_character_id;
		SetIdolParam( a_Param.usr_character_id, a_Param );
	}

	public string GetSelectIdolName( bool a_bFullName )
	{
		CAsGetMyCharacter idol = GetSelectIdolParam();
		return ( idol != null ) ? GetName( idol, a_bFullName ) : string.Empty;
	}

	/// <summary>
	/// 選択中のアイドルが今のセットで着ている部位の服
	/// </summary>
	public CAsWear GetSelectIdolCostume( CCharacterBase.CSetupParameter.eResourceType a_eType )
	{
		CAsGetMyCharacter idol = GetSelectIdolParam();
		// Passes the idol's current set number, so this reads the outfit being worn now rather
		// than a chosen set.
		return ( idol != null ) ? GetIdolCostume( a_eType, idol.wear_set_num ) : null;
	}

	/// <summary>
	/// 選択中のアイドルが指定のセットで着ている部位の服(コーディネートの服リストは部位の順)
	/// </summary>
	public CAsWear GetIdolCostume( CCharacterBase.CSetupParameter.eResourceType a_eType, int a_iSetNum )
	{
		CAsGetMyCharacter idol = GetSelectIdolParam();
		// The part enum value is used directly as the slot index in the coordinate's wear list.
		return ( idol != null ) ? GetWear( idol, a_iSetNum, (int)a_eType ) : null;
	}

	/// <summary>
	/// 選択中のアイドルの部位ごとのモデルリソースID(服が無い部位は 0)
	/// </summary>
	public int[] GetSelectIdolResourceID()
	{
		// Sized to the part count and left at 0 for any part with no wear or no selected idol.
		int[] ids = new int[(int)CCharacterBase.CSetupParameter.eResourceType.eRT_PARTS_MAX];
		CAsGetMyCharacter idol = GetSelectIdolParam();
		if ( idol == null ) {
			return ids;
		}
		CCostumeParam costume = CMonoSingleton<CParamManager>.Instance.m_CostumeParam;
		for ( int i = 0; i < ids.Length; i++ ) {
			CAsWear wear = GetWear( idol, idol.wear_set_num, i );
			if ( wear != null ) {
				// The model resource depends on character, wear, class and colour together, so the
				// same wear can give different IDs on different idols.
				ids[i] = costume.GetResourceID( idol.mst_character_id, wear.mst_wear_id, idol.mst_class_id, wear.mst_wear_color_id );
			}
		}
		return ids;
	}

	/// <summary>
	/// 選択中のアイドルが付けているアクセサリの部位ID(4つ、無ければ 0)
	/// </summary>
	public int[] GetSelectIdolEquipAccessoryPartID()
	{
		int[] ids = new int[(int)CCharacterBase.eACCESSORY_DATA.eMAX];
		CAsGetMyCharacter idol = GetSelectIdolParam();
		if ( idol == null ) {
			return ids;
		}
		for ( int i = 0; i < ids.Length; i++ ) {
			// Accessory slots follow eRT_ACC_START in the wear list, so accessory i reads slot
			// eRT_ACC_START + i.
			CAsWear wear = GetWear( idol, idol.wear_set_num, (int)CCharacterBase.CSetupParameter.eResourceType.eRT_ACC_START + i );
			if ( wear != null ) {
				ids[i] = wear.mst_wear_part_id;
			}
		}
		return ids;
	}

	public int[] GetSelectIdolWearColorID()
	{
		CAsGetMyCharacter idol = GetSelectIdolParam();
		return ( idol != null ) ? GetIdolWearColorID( idol.usr_character_id, idol.mst_class_id ) : GetIdolWearColorID( null, 0 );
	}

	/// <summary>
	/// アイドルが今のセットで着ている部位ごとの服の色ID(服が無い部位は 0)
	/// </summary>
	public int[] GetIdolWearColorID( string a_usr_character_id, int a_mst_class_id )
	{
		int[] ids = new int[(int)CCharacterBase.CSetupParameter.eResourceType.eRT_PARTS_MAX];
		CAsGetMyCharacter idol = GetIdolParam( a_usr_character_id );
		if ( idol == null ) {
			return ids;
		}
		for ( int i = 0; i < ids.Length; i++ ) {
			// Reads the idol's current set, the same way GetSelectIdolResourceID does, so colours
			// line up with the resource IDs by part.
			CAsWear wear = GetWear( idol, idol.wear_set_num, i );
			if ( wear != null ) {
				ids[i] = wear.mst_wear_color_id;
			}
		}
		return ids;
	}

	//--------------------------------------------------------------
	// 名前
	//--------------------------------------------------------------
	/// <summary>
	/// アイドル名(a_bFullName なら姓名、そうでなければ名のみ)
	/// </summary>
	public string GetIdolName( string a_usr_character_id, bool a_bFullName )
	{
		CAsGetMyCharacter idol = GetIdolParam( a_usr_character_id );
		return ( idol != null ) ? GetName( idol, a_bFullName ) : string.Empty;
	}

	public string GetIdolNameFromMstID( int a_mst_character_id, bool a_bFullName )
	{
		CAsGetMyCharacter idol = GetIdolParamFromMstID( a_mst_character_id );
		return ( idol != null ) ? GetName( idol, a_bFullName ) : string.Empty;
	}

	//--------------------------------------------------------------
	// 新規アイドル
	//--------------------------------------------------------------
	public void AddNewIdolParam( CAsGetNewCharacter a_Param )
	{
		m_NewIdolList.Add( a_Param );
	}

	public void NewIdolParamClear()
	{
		m_NewIdolList.Clear();
	}

	public int GetNewIdolMax()
	{
		return m_NewIdolList.Count;
	}

	public CAsGetNewCharacter GetNewIdolParam( int a_Index )
	{
		return ( a_Index >= 0 && a_Index < m_NewIdolList.Count ) ? m_NewIdolList[a_Index] : null;
	}

	//==============================================================
	private string GetName( CAsGetMyCharacter a_Idol, bool a_bFullName )
	{
		// The full name is last name then first name with no separator; last "X" and first "Y"
		// give "XY".
		return a_bFullName ? ( a_Idol.last_name + a_Idol.first_name ) : a_Idol.first_name;
	}

	/// <summary>
	/// アイドルのセット番号のコーディネートで、服リストの a_iSlot 番目の服(無ければ null)
	/// </summary>
	private CAsWear GetWear( CAsGetMyCharacter a_Idol, int a_iSetNum, int a_iSlot )
	{
		CCostumeParam costume = CMonoSingleton<CParamManager>.Instance.m_CostumeParam;
		CAsCoordinate coordinate = costume.GetCoordinate( a_Idol.mst_character_id, a_iSetNum );
		// No coordinate, no list, or a slot past the end of the list all mean that slot is empty.
		if ( coordinate == null || coordinate.usr_wear_id_list == null || a_iSlot >= coordinate.usr_wear_id_list.Length ) {
			return null;
		}
		string usr_wear_id = coordinate.usr_wear_id_list[a_iSlot];
		// An empty wear ID also marks an empty slot, so no costume lookup is made for it.
		return string.IsNullOrEmpty( usr_wear_id ) ? null : costume.GetCostumeParameter( usr_wear_id );
	}
}
