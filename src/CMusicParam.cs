/// <summary>
/// Holds the server responses for one live (start, last-live attack and end) along with the
/// m_LiveSpotBonus value. Initialize drops the three responses but leaves m_LiveSpotBonus as it is.
/// DummyInit fills all three responses with fixed literal values instead. SetParameter replaces
/// only the end response.
/// </summary>
public class CMusicParam
{
    public long                     m_LiveSpotBonus;        //ライブスポット特典
    public CAsStartLive             m_StartLive;            //ライブ開始レスポンス
    public CAsLastLive              m_LastLive;             //ラスライブアタックレスポンス
    public CAsEndLive               m_EndLive;              //ライブ終了レスポンス

    public CMusicParam ()
    {

    }

    public void Initialize ()
    {
        m_StartLive = null;
        m_LastLive = null;
        m_EndLive = null;
    }

    /// <summary>
    /// Builds all three responses from literals, with no server data. before_experience is set
    /// twice and ends at 1000, the later of the two values. The array fields are set to empty
    /// arrays rather than null.
    /// </summary>
    public void DummyInit ()
    {
        m_StartLive = new CAsStartLive();
        m_StartLive.log_live_id = "0";
        m_StartLive.ss_place_id = 51;

        m_LastLive = new CAsLastLive();
        m_LastLive.twinkle_gauge_change = 5;
        m_LastLive.twinkle_gauge_magnify = 7;
        m_LastLive.twinkle_gauge_max = 200;
        m_LastLive.twinkle_gauge_min = -50;
        m_LastLive.ss_place_id = 51;

        m_EndLive = new CAsEndLive();
        m_EndLive.before_fan_num = 0;
        m_EndLive.after_fan_num = 100;
        m_EndLive.before_experience = 0;
        m_EndLive.before_experience = 1000;
        m_EndLive.event_get_item = null;
        m_EndLive.event_get_point = 0;
        m_EndLive.event_next_item = null;
        m_EndLive.event_open_flag = 0;
        m_EndLive.event_point = 0;
        m_EndLive.event_wear_bonus = 0;
        m_EndLive.mst_event_id = 0;
        m_EndLive.full_combo = 100;
        m_EndLive.max_combo = 100;
        m_EndLive.perfect_count = 0;
        m_EndLive.great_count = 0;
        m_EndLive.good_count = 0;
        m_EndLive.miss_count = 0;
        m_EndLive.new_record = 0;
        m_EndLive.score = 1000;
        m_EndLive.play_rank = 1;
        m_EndLive.mst_story_ids = new int[0];
        m_EndLive.get_item_list = new CAsLiveGetItem[0];
        m_EndLive.mst_wear_ids = new int[0];
        m_EndLive.wear_move = 0;
        m_EndLive.twinkle_gauge = 0;
        m_EndLive.twinkle_gauge_max = 10;
        m_EndLive.twinkle_gauge_min = 0;
        m_EndLive.level = 1;
        m_EndLive.log_live_id = "0";
        m_EndLive.live_spot_bonus = 10;
    }

    public void SetParameter (CAsEndLive a_Data)
    {
        // Stores the given reference as is; the start and last-live responses are unchanged.
        m_EndLive = a_Data;
    }
}
