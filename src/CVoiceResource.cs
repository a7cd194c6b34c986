/*
 * Holds voice data for one character as a list of entries keyed by class ID, each carrying voice
 * pack and cue ID arrays.
 */
using UnityEngine;

public class CVoiceResource
{
    public int IdoleID;	                    // アイドルID
    public CDataList[] DataList;            // リストデータ

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CVoiceResource()
    {
        
    }

    /// <summary>
    /// Returns the first entry whose ClassID matches, but only when the character ID equals
    /// IdoleID. A different character, a null list or no match gives null.
    /// </summary>
    public CDataList GetDataList(int a_CharaID, int a_ClassID)
    {
        CDataList Result = null;
        if (IdoleID == a_CharaID && DataList != null)
        {
            for (int i = 0; i < DataList.Length; i++)
            {
                if (DataList[i].ClassID == a_ClassID)
                {
                    Result = DataList[i];
                    break;
                }
            }
        }

        return Result;
    }

    public class CDataList
    {
        public int ClassID;                 // id種類
        public int[] VoicePackID;           // ボイスパック
        public int[] VoiceCueID;            // 再生cueID
    }
}
