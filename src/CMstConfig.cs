/*
 * Holds one configuration object in which each field is a single named setting. Each setting
 * carries a key with both an int value and a string value.
 */
using UnityEngine;
using System.Security.Cryptography;

public class CMstConfig
{
	public CMstConfigData		mst_config;

	public void Setup()
	{
	}

	/// <summary>
	/// Both values are stored for every setting and nothing here chooses between them, so the
	/// caller reading a setting decides which one to use.
	/// </summary>
	public class CConfigKey
	{
		public string	config_key;
		public int		int_value;
		public string	string_value;
	}

	public class CMstConfigData
	{
		/// <summary>
		/// Settings are reached by field name, for example mst_config.COIN_MAX.int_value, not
		/// looked up by config_key.
		/// </summary>
		public CConfigKey CHARACTER_LACK_UP_LIMIT;				// 欠損時の不足分表示の上限
		public CConfigKey CHARACTER_LACK_UP_NUM;				// キャラクター不足時の持ち石消費数
		public CConfigKey CHARACTER_LACK_UP_USE_STONE;			// キャラクター不足時に持ち石で補うか
		public CConfigKey COIN_MAX;								// コインの所持上限
		public CConfigKey ITEM_MAX_NUM;							// アイテムの所持上限
		public CConfigKey LIVE_CONTINUE_REQUIRE_STONE_NUM;		// ライブのコンティニューに必要な石
		public CConfigKey MATERIAL_MAX_NUM;						// 特訓素材の所持上限
		public CConfigKey PRESENTBOX_COUNT_MAX;					// プレゼントボックスの上限
		public CConfigKey SKILL_LEVEL_LIMIT;					// 特訓クラスのレベル上限
		public CConfigKey STAMINA_HEAL_INTERVAL;				// スタミナ回復までの時間
		public CConfigKey STAR_CRYSTAL_CRUMB_NUM;				// 星の欠片の消費数
		public CConfigKey STONE_MAX_NUM;						// 持ち石の上限
		public CConfigKey URL_ANDROID;							// Android用URL
		public CConfigKey URL_IOS;								// iOS用URL
		public CConfigKey WEAR_GRADEUP_LEVEL_UP_NUM;			// 装備レベルアップ時の石消費数
		public CConfigKey COEF_CHEER_CHARM_U_LEVEL;
		public CConfigKey COEF_CHEER_CHARM_MIN;
	}
}
//public class CMstConfig
