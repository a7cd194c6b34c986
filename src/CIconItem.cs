/*
 * Sets up an item icon on the same green-coin frame atlas as coins, but with a different fixed
 * frame sprite.
 */
using UnityEngine;

/// <summary>
/// アイテムのアイコン
/// </summary>
public class CIconItem : CIconBase
{
    [SerializeField]
    UILabel m_NumLabel;

    /// <summary>
	/// アイコンパーツ情報、アイテム情報のICON_TYPE_ITEMをここに送る
	/// ここでほとんどの表示を作る
	/// </summary>
    public void Create( stCreateIconData a_Data ) {
        m_BaseData.m_AtlasID = (int)CIconManager.eICON_ATLAS.COIN_GREEN;
        m_BaseData.m_SpriteName = "tex_11gr_item_03";
        m_IconData.m_AtlasID = a_Data.resource_id;
        m_IconData.m_SpriteName = a_Data.sprite_name;

        // Only counts of 2 or more are shown, as "×N"; otherwise the label is hidden.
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
