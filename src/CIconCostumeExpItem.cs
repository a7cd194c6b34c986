/*
 * Sets up a costume-style icon with no color tint that shows the genre badge only when the wear's
 * experience is nonzero.
 */
using UnityEngine;

/// <summary>
/// 衣装の合成素材のアイコン
/// </summary>
public class CIconCostumeExpItem : CIconBase
{
    [SerializeField]
    private string m_IconTexBaseName = "tex_31mana_01cosbtnrare_0";

    [SerializeField]
    private UISprite m_GenreSpr;

    [SerializeField]
    private UILabel m_NumLabel;

    /// <summary>
	/// アイコンパーツ情報、ウェア情報のICON_TYPE_WEARをここに送る
	/// ここでほとんどの表示を作る
	/// </summary>
    public void Create( stCreateIconData a_Data ) {
        m_BaseData.m_AtlasID = (int)CIconManager.eICON_ATLAS.COSTUME;
        // The frame sprite is the base name plus the rarity ID, as in the costume icon, so rarity
        // 1 gives a name ending in "_01".
        m_BaseData.m_SpriteName = m_IconTexBaseName + a_Data.mst_wear_data.mst_wear_rarity_id;
        m_IconData.m_AtlasID = a_Data.resource_id;
        m_IconData.m_SpriteName = a_Data.sprite_name;

        // 素材なら空
        if( a_Data.mst_wear_data.experience == 0 ) {
            m_GenreSpr.spriteName = string.Empty;
        }
        else {
            m_GenreSpr.spriteName = "tex_07common_attS0" + a_Data.mst_wear_data.mst_genre_id;
        }

        // Counts of 2 or more show as "×N", and lower counts hide the label.
        if( a_Data.num >= 2 ) {
            m_NumLabel.text = "×" + a_Data.num.ToString();
        }
        else {
            m_NumLabel.gameObject.SetActive( false );
        }

        // 準備完了
        Start();
    }
}
