using UnityEngine;
using System.Security.Cryptography;

public class CMstCharacter
{
	public CMstCharacterData[]		mst_character;

	/// <summary>
	/// Linear search by id, returning null when nothing matches.
	/// </summary>
	public CMstCharacterData GetMstCharacter( int a_mst_character_id )
	{
		foreach( CMstCharacterData data in mst_character )
		{
			if( data.id == a_mst_character_id )
			{
				return data;
			}
		}

		return null;
	}
	//-----------------------------------------------------------------------
	public class CMstCharacterData
	{
		/// <summary>
		/// Field names match the server's master table keys, so renaming a field breaks loading.
		/// </summary>
		public int		id;					// サーバ上のデータのID
		public string	last_name;			// アイドルのファミリーネーム
		public string	first_name;			// アイドルのファーストネーム
		public int		mst_2d_assetbundle_id;	// 立絵のアセットバンドルID
		public int		fan_num;			// ファン数
		public int		mst_class_id;		// 特技クラスのID
		public int		skill_level;		// 特技レベル
		public int		skill_exp;			// 特技経験値
		public int		mst_wear_id_upper;	// 胴のMstWearのID
		public int		mst_wear_id_lower;	// 足のMstWearのID
		public int		mst_wear_id_head;	// 頭のMstWearのID
		public int		mst_wear_id_acce1;	// アクセサリ1のMstWearのID
		public int		mst_wear_id_acce2;	// アクセサリ2のMstWearのID
		public int		mst_wear_id_acce3;	// アクセサリ3のMstWearのID
		public int		mst_wear_id_acce4;	// アクセサリ4のMstWearのID
		public int		mst_constellation_id;	// 星座のID
		/// <summary>
		/// Read as a flag in integer form; nothing here says which values mean released.
		/// </summary>
		public int		release_flag;		// 解放フラグ
		public string	cv;					// CV ... メニュー画面用
		public string	catch_copy;			// キャッチコピー ... メニュー画面用
		public string	blood_type;			// 血液型 ... メニュー画面用
		public string	birthday;			// 誕生日 ... メニュー画面用
		public string	favorite_things;	// 好きなもの ... メニュー画面用
		public int		experience_type;	// 経験値タイプ
		public int		mst_character_growth_id;	// 成長タイプのID
	}
}
//public class CMstCharacter
