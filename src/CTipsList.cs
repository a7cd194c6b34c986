using UnityEngine;

/// <summary>
/// Tipsデータリスト
/// </summary>
public class CTipsList
{
    //登録データ
    public CTipsData[] TipsList;

    /// <summary>
    /// Tipsデータ
    /// </summary>
    public class CTipsData
    {
        public int ID;			    //登録ID
        public int CategoryID;	    //カテゴリID
        public string Text;		    //テキスト
    }
}
