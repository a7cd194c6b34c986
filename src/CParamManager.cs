using UnityEngine;

/// <summary>
/// Single holder for all client-side parameter sets. The fields are built at construction, and
/// their data is reset only by Initialize.
/// </summary>
public class CParamManager : CMonoSingleton<CParamManager>
{
    public	CPlayerParam		m_PlayerParam       = new CPlayerParam();			//プレイヤーパラメータ
    public	CIdolParam			m_IdolParam         = new CIdolParam();				//アイドルパラメータ
    public	CCostumeParam   	m_CostumeParam      = new CCostumeParam();			//衣装パラメータ
    public	CLoginParam			m_LoginParam        = new CLoginParam();			//ログインパラメータ
    public	CPresentParam		m_PresentParam      = new CPresentParam();			//プレゼントパラメータ
    public	CFriendParam		m_FriendParam       = new CFriendParam();			//友達パラメータ
    public	CNoticeParam		m_NoticeParam       = new CNoticeParam();			//お知らせパラメータ
    public	CChallengeParam		m_ChallengeParam    = new CChallengeParam();		//挑戦状パラメータ
    public	CLocalParam			m_LocalParam        = new CLocalParam();			//ローカルパラメータ
    public	COptionParam		m_OptionParam       = new COptionParam();			//オプションパラメータ
    public	CShopParam			m_ShopParam         = new CShopParam();             //ショップパラメータ
    public	CMusicListParam		m_MusicListParam    = new CMusicListParam();        //メニュー楽曲情報
    public	CMusicParam			m_MusicParam        = new CMusicParam();            //楽曲情報
    public	CStoryParam			m_StoryParam        = new CStoryParam();			//ストーリー関連
    public	CGachaParam			m_GachaParam        = new CGachaParam();			//ガチャパラメータ
    public	CEventParam			m_EventParam        = new CEventParam();			//イベント関連
    public	CAreaStageParam		m_AreaStageParam    = new CAreaStageParam();		//エリアステージ関連
    public	CCheerParam			m_CheerParam        = new CCheerParam();			//スローガン関連
    /// <summary>
    /// A separate instance from m_AreaStageParam, so data set in one is not seen through the other.
    /// </summary>
    public	CAreaStageParam		m_AreaParam         = new CAreaStageParam();		//エリアステージ

    public CParamManager()
    {
    }

    /// <summary>
    /// Resets every set in declaration order: on the manager's first use (OnInitialize) and on a
    /// return to the title.
    /// </summary>
    public void Initialize()
    {
        m_PlayerParam.Initialize();
        m_IdolParam.Initialize();
        m_CostumeParam.Initialize();
        m_LoginParam.Initialize();
        m_PresentParam.Initialize();
        m_FriendParam.Initialize();
        m_NoticeParam.Initialize();
        m_ChallengeParam.Initialize();
        m_LocalParam.Initialize();
        m_OptionParam.Initialize();
        m_ShopParam.Initialize();
        m_MusicListParam.Initialize();
        m_MusicParam.Initialize();
        m_StoryParam.Initialize();
        m_GachaParam.Initialize();
        m_EventParam.Initialize();
        m_AreaStageParam.Initialize();
        m_CheerParam.Initialize();
        m_AreaParam.Initialize();
    }

    private void Awake()
    {
    }

    /// <summary>
    /// The first use of the manager starts every set empty, as a return to the title does.
    /// </summary>
    public override void OnInitialize()
    {
        Initialize();
    }
}
