/*
 * Holds the menu's song list as one inner list per music ID, each inner list holding that song's
 * charts as CMusicData entries that differ by difficulty and style. It also maps the selection
 * stored in the save data's CMusicParameter onto those charts. SetData builds the groups, and
 * GetMusicList returns one chart per song. The other lookups take a song index, which is a
 * position in m_Data in the order each music ID was first added. The selection methods read or
 * write the CMusicParameter that CSaveDataManager holds.
 */
using System.Collections.Generic;

public class CMusicListParam
{
    /// <summary>
    /// Values start at 1, so eEASY to eSPECIAL are 1 to 5 and eMAX is 6. GetMusicParamList sizes
    /// its array to 6 so that a difficulty value indexes it directly and slot 0 stays empty.
    /// </summary>
    public enum eDIFF
    {
        eEASY = 1,
        eNORMAL,
        eHARD,
        eEXPERT,
        eSPECIAL,
        eMAX,
    }

    /// <summary>
    /// 設定確認のライブで使う曲 (楽曲マスタのID)
    /// </summary>
    public enum eMUSIC
    {
        HigeHige_Dandism = 1,
    }

    /// <summary>
    /// ライブスタイル (スタイルマスタのID)
    /// </summary>
    public enum eSTYLE
    {
        MASTER = 1,
    }

    public class CMusicData
    {
        public int          m_MusicID;      //楽曲ID
        public int          m_GenreID;      //カテゴリID
        public string       m_Genre;        //ジャンル名
        public string       m_Title;        //楽曲名
        public int          m_Difficulty;   //難易度(eDIFF)
        public int          m_Level;        //難易度のレベル
        public int          m_Style;        //ライブスタイル
        public int          m_Rank;         //ランク(CUIBGAppGirls.APP_RANK)
        public bool         m_FullCombo;    //フルコン
        public long         m_HiScore;      //ハイスコア
        public int          m_UseGenki;     //必要元気
        public int          m_JacketID;     //楽曲ジャケット
        public string       m_JacketName;   //楽曲ジャケット元ネーム
        public int          m_BGresourceID; //会場ID
        public int          m_BGMotRerouceID;//セットモーション
        public int          m_EffectResourceID;//セット演出
        public int          m_BGMresourceID;    //BGM ResourceID
        public int          m_BGMCueID;         //BGM CueID
        public int          m_Bpm;             //BPM情報 
        public bool         m_Open;             //解禁
    }

    /// <summary>
    /// Holds one inner list per music ID, in first-seen order. SetData creates an inner list only
    /// just before adding to it, so every inner list has at least one element. The [0] lookups in
    /// this class rely on that.
    /// </summary>
    public List<List<CMusicData>> m_Data = new List<List<CMusicData>>();

    public List<CAsGetOpenMusicList> m_MusicOpenList = new List<CAsGetOpenMusicList>();

    public CMusicListParam ()
    {

    }

    public void Initialize ()
    {
        // Empties both lists. Clear, by contrast, removes only the song groups and keeps
        // m_MusicOpenList.
        m_Data.Clear();
        m_MusicOpenList.Clear();
    }

    public void Clear ()
    {
        // Removes every song group, working from the back; m_MusicOpenList is untouched.
        for ( int i = m_Data.Count - 1; i >= 0; i-- ) {
            m_Data.RemoveAt(i);
        }
    }

    /// <summary>
    /// Searches linearly for a group whose first chart has this music ID and appends to it, or
    /// opens a new group at the end. For example, adding IDs 5, 7, 5 gives group 0 = [5, 5] and
    /// group 1 = [7]. Two charts with the same difficulty and style are both kept.
    /// </summary>
    public void SetData (int a_MusicID, CMusicData a_Data)
    {
        int       l_iIndex = -1;

        for ( int i = 0; i < m_Data.Count; i++ ) {
            if ( m_Data[i][0].m_MusicID == a_MusicID ) {
                l_iIndex = i;
                break;
            }
        }

        if ( l_iIndex == -1 ) {
            l_iIndex = m_Data.Count;
            m_Data.Add(new List<CMusicData>());
        }
        m_Data[l_iIndex].Add(a_Data);
    }

    public CMusicData[] GetMusicList ()
    {
        // An empty list gives null, not an empty array.
        if ( m_Data.Count <= 0 ) {
            return null;
        }

        CMusicData[]      l_Data = new CMusicData[m_Data.Count];

        for ( int i = 0; i < m_Data.Count; i++ ) {
            l_Data[i] = null;
        }

        int             l_iDataCount = 0;

        // Each song's first-added chart stands for the song, so position i here matches song index
        // i in the other methods.
        for ( int i = 0; i < m_Data.Count; i++ ) {
            l_Data[l_iDataCount] = m_Data[i][0];
            l_iDataCount++;
        }

        return l_Data;
    }

    /// <summary>
    /// Only checks a_Index against the song count.
    /// </summary>
    public CMusicData[] GetMusicParamList (int a_Index, int a_Style)
    {
        if ( m_Data.Count <= a_Index ) {
            return null;
        }

        CMusicData[]      l_Data = new CMusicData[6];

        for ( int i = 0; i < 6; i++ ) {
            l_Data[i] = null;
        }

        // Returns the song's charts of the given style, placed by their m_Difficulty. A song with
        // EASY (1) and HARD (3) charts in that style gives [null, easy, null, hard, null, null]. A
        // later chart with the same difficulty overwrites an earlier one. A difficulty outside 0
        // to 5 throws IndexOutOfRangeException.
        for ( int i = 0; i < m_Data[a_Index].Count; i++ ) {
            if ( m_Data[a_Index][i].m_Style == a_Style ) {
                l_Data[m_Data[a_Index][i].m_Difficulty] = m_Data[a_Index][i];
            }
        }

        return l_Data;
    }

    public CMusicData GetMusicParam (int a_Index, int a_Diff, int a_Style)
    {
        // Returns the first chart in the song that matches both difficulty and style, or null if
        // none does. a_Index is not range-checked here.
        for ( int i = 0; i < m_Data[a_Index].Count; i++ ) {
            if ( m_Data[a_Index][i].m_Difficulty == a_Diff &&
                m_Data[a_Index][i].m_Style == a_Style ) {
                return m_Data[a_Index][i];
            }
        }

        return null;
    }

    public int GetIndex ()
    {
        CMusicParameter l_musicParameter = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);

        // Turns the saved music ID into a song index. A saved song that is not in the list gives
        // 0, and so does an empty list.
        for ( int i = 0; i < m_Data.Count; i++ ) {
            if ( l_musicParameter.mst_music_id == m_Data[i][0].m_MusicID ) {
                return i;
            }
        }

        return 0;
    }

    public int GetDifficulty ()
    {
        CMusicParameter l_musicParameter = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
        // Returned as saved, without checking it against the loaded charts.
        return l_musicParameter.mst_rhythm_difficulty_id;
    }

    public int GetStyle ()
    {
        CMusicParameter l_musicParameter = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
        return l_musicParameter.mst_style_id;
    }

    public void SetMusicSelectParam (int a_Index, int a_Style, int a_Difficulty )
    {
        CMusicParameter l_musicParameter = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);

        // The index becomes a music ID through the group's first chart. Values go only into the
        // in-memory save-data object; no Save call is made here.
        l_musicParameter.mst_music_id = m_Data[a_Index][0].m_MusicID;
        l_musicParameter.mst_rhythm_difficulty_id = a_Difficulty;
        l_musicParameter.mst_style_id = a_Style;
    }

    public void SetMusicIDSelectParam ( int a_MusicID, int a_Style, int a_Difficulty )
    {
        CMusicParameter l_musicParameter = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );

        // Stores the music ID directly, without checking that it is in m_Data.
        l_musicParameter.mst_music_id = a_MusicID;
        l_musicParameter.mst_rhythm_difficulty_id = a_Difficulty;
        l_musicParameter.mst_style_id = a_Style;
    }

    public CMusicData GetMusicSelectParam ()
    {
        CMusicParameter l_musicParameter = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);

        // Finds the saved song first, then the chart within it. If the saved song is not listed at
        // all, the method returns null.
        for ( int i = 0; i < m_Data.Count; i++ ) {
            if ( m_Data[i][0].m_MusicID == l_musicParameter.mst_music_id ) {
                for ( int j = 0; j < m_Data[i].Count; j++ ) {
                    if ( m_Data[i][j].m_Difficulty == l_musicParameter.mst_rhythm_difficulty_id &&
                        m_Data[i][j].m_Style == l_musicParameter.mst_style_id ) {
                        return m_Data[i][j];
                    }
                }
                // The stage's live saves only the song, so a song with no chart of the saved
                // difficulty and style gives its first chart.
                return m_Data[i][0];
            }
        }

        return null;
    }
}
