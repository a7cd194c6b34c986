/// <summary>
/// Gathers a full player snapshot: name, level and experience, stamina with its heal timer,
/// nickname choices and lists, comment, currency and ticket counts, main character id, friend and
/// closet limits, invitation data, prefecture and landmark id arrays, tutorial flag,
/// remain_cute_num and coin boxes.
/// </summary>
public class CAsGetNowPlayerStatusAll
{
    public string name;

    public int level;

    public int experience;

    public int next_level_experience;

    public int stamina;

    public int max_stamina;

    public int next_heal_seconds;

    /// <summary>
    /// The chosen nickname ids are strings here, unlike the int nickname_id_first and
    /// nickname_id_last fields in CAsGetMyFriend and CAsGetNearPlayer.
    /// </summary>
    public string usr_nickname_id_first;

    public string usr_nickname_id_last;

    public CAsNickname[] nickname_first_list;

    public CAsNickname[] nickname_last_list;

    public string comment;

    public int stone_num;

    public int free_stone_num;

    public int coin_num;

    public int wear_ticket_gold_num;

    public int acce_ticket_num;

    public int drink_num;

    public string usr_character_id_main;

    public int max_friend;

    public string invitation_code;

    public int invitee;

    public int max_common_closet;

    /// <summary>
    /// mst_prefecture_id and mst_landmark_id are int arrays despite their singular names, and both
    /// start null.
    /// </summary>
    public int[] mst_prefecture_id;

    public int[] mst_landmark_id;

    public int tutorial_flag;

    //チュートリアルフラグ

    public int remain_cute_num;

    /// <summary>
    /// coinbox_list starts null; each CAsCoinbox in it carries its own amount and last time.
    /// </summary>
    public CAsCoinbox[] coinbox_list;

    public CAsGetNowPlayerStatusAll()
    {
        this.name = string.Empty;
        this.level = 0;
        this.experience = 0;
        this.next_level_experience = 0;
        this.stamina = 0;
        this.max_stamina = 0;
        this.next_heal_seconds = 0;
        this.usr_nickname_id_first = string.Empty;
        this.usr_nickname_id_last = string.Empty;
        this.nickname_first_list = null;
        this.nickname_last_list = null;
        this.comment = string.Empty;
        this.stone_num = 0;
        this.free_stone_num = 0;
        this.coin_num = 0;
        this.wear_ticket_gold_num = 0;
        this.acce_ticket_num = 0;
        this.drink_num = 0;
        this.usr_character_id_main = string.Empty;
        this.max_friend = 0;
        this.invitation_code = string.Empty;
        this.invitee = 0;
        this.max_common_closet = 0;
        this.mst_prefecture_id = null;
        this.mst_landmark_id = null;
        this.tutorial_flag = 0;
        this.remain_cute_num = 0;
        this.coinbox_list = null;
    }
}
