/*
 * Sets up a costume icon whose frame sprite, genre badge and color tint come from the wear master
 * data and the color table.
 */
using UnityEngine;

/// <summary>
/// 衣装のアイコン
/// </summary>
public class CIconCostume : CIconBase
{
    [SerializeField]
    private string m_IconTexBaseName = "tex_31mana_01cosbtnrare_0";

    [SerializeField]
    private UISprite m_ColorSpr;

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
        // Appends the rarity ID to the base name, so rarity 3 gives "tex_31mana_01cosbtnrare_03";
        // the base name can be replaced in the inspector.
        m_BaseData.m_SpriteName = m_IconTexBaseName + a_Data.mst_wear_data.mst_wear_rarity_id;
        m_IconData.m_AtlasID = a_Data.resource_id;
        m_IconData.m_SpriteName = a_Data.sprite_name;

        m_GenreSpr.spriteName = "tex_07common_attS0" + a_Data.mst_wear_data.mst_genre_id;

        Color color = CMonoSingleton<CTableManager>.Instance.m_MstColor.GetColor( a_Data.mst_wear_color_id );
        m_ColorSpr.color = color;

        // A count of 2 or more shows with a "×" prefix, such as "×5", and lower counts hide the
        // label.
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
