/*
 * Sets up a coin icon on a fixed green-coin frame sprite and shows its count labels only for
 * quantities of two or more.
 */
using UnityEngine;

/// <summary>
/// コインのアイコン
/// </summary>
public class CIconCoin : CIconBase
{
    [SerializeField]
    UILabel m_MultiplyLabel;

    [SerializeField]
    UILabel m_NumLabel;

    /// <summary>
	/// アイコンパーツ情報、オブジェクト情報のICON_TYPE_ARTICLEをここに送る
	/// ここでほとんどの表示を作る
	/// </summary>
    public void Create( stCreateIconData a_Data ) {
        m_BaseData.m_AtlasID = (int)CIconManager.eICON_ATLAS.COIN_GREEN;
        m_BaseData.m_SpriteName = "tex_11gr_item_02";
        m_IconData.m_AtlasID = a_Data.resource_id;
        m_IconData.m_SpriteName = a_Data.sprite_name;

        // A count of 3 shows "3" beside the multiply label, while a count of 0 or 1 hides both
        // labels.
        if( a_Data.num >= 2 ) {
            m_NumLabel.text = a_Data.num.ToString();
        }
        else {
            m_MultiplyLabel.gameObject.SetActive( false );
            m_NumLabel.gameObject.SetActive( false );
        }

        // 準備完了
        Start();
    }
}
