/*
 * Shows the player's title, name, level, stars and coins in a compact frame and in an expanded
 * view, both driven by one Animator. SetNow fills every label and the experience bar. Update
 * rewrites the level and experience labels every frame, and the star and coin labels only when
 * their cached values change. Click handlers open or close the expanded view. They ignore input
 * during a scene change, before the previous animation has reached its end, and while CIdolStatus
 * reports click. Whether the panel is slid in is kept in the shared LocalParam, so Start picks the
 * matching wait pose.
 */
using UnityEngine;
using System.Collections.Generic;
public class CPlayerStatus : CMonoSingleton<CPlayerStatus> {
				[HeaderAttribute("小さいステータス")]
				public UILabel m_MinNameLabel;
				public UILabel m_MinStarLabel;
				public UILabel m_MinLvLabel;
				public UILabel m_MinCoinLabel;

				[HeaderAttribute("大きいステータス")]
				public UILabel m_TitleLabel;
				public UILabel m_NameLabel;
				public UILabel m_StarLabel;
				public UILabel m_CoinLabel;
				public UILabel m_LvLabel;
				public UILabel m_NextLvExpLabel;
				public UIProgressBar m_ProgressBar;

				[SerializeField] private BoxCollider2D m_Collider;

				[SerializeField]
				private GameObject m_NonUseObj;//このオブジェクトが表示されたいる間は押下しない

				[HeaderAttribute("その他")]
				public List<EventDelegate> m_Event = new List<EventDelegate>();
				private string m_Title = string.Empty;
				private string m_PlayerName = string.Empty;
				/// <summary>
				/// -1 differs from any real count, so the first Update writes the labels even if
				/// SetNow found no data.
				/// </summary>
				private int m_CoinNum = -1;
				private int m_StarNum = -1;
        private Animator m_Anim;
        /// <summary>
        /// True while only the compact frame shows; false while the expanded view is open.
        /// </summary>
        private bool m_bFrame = true;
        /// <summary>
        /// Stays false until the first in or out animation, so IsPlayingAnimation accepts input
        /// before then.
        /// </summary>
        private bool m_bAnimInit;
        private bool m_bClick = true;
        private bool m_bChangeScene;
        /// <summary>
        /// Set by PlayViewAnimation and cleared when PlayerStatusAllOut plays; read in the same way
        /// that OnFrameClick reads CIdolStatus.click.
        /// </summary>
        [HideInInspector]
        public bool click;

        void Start () {
            m_Anim = GetComponent<Animator>();
				SetNow();

				if(CMonoSingleton<CParamManager>.Instance.m_LocalParam.PlayerStatusIn){
						m_Anim.Play("PlayerStatusInWait");
				}else{
						m_Anim.Play("PlayerStatusOutWait");
				}
		}

		// Update is called once per frame
		void Update () {
				// While a scene change is flagged, the view is snapped closed and input is blocked
				// every frame; m_bChangeScene makes input come back exactly once after the flag
				// clears.
				if (CMonoSingleton<CSceneManager>.Instance.GetChangeSceneFlag()) {
						PlayWaitAnim();
						SetClickActive (false);
						m_bChangeScene = true;
				} else {
						if (m_bChangeScene) {
								SetClickActive (true);
								m_bChangeScene = false;
						}
				}

				CPlayerParam player_param = CMonoSingleton<CParamManager>.Instance.m_PlayerParam;
				CAsGetNowPlayerStatusAll get_player_param = player_param.GetPlayerParam();
				if (get_player_param == null) {
						return;
				}
				m_MinLvLabel.text = get_player_param.level.ToString("D2");
				m_LvLabel.text = get_player_param.level.ToString("D2");
				m_NextLvExpLabel.text = get_player_param.next_level_experience.ToString();

				// The star total is compared with the cached count so the labels are rewritten
				// only when it changes.
				if (m_StarNum != player_param.GetAllStarStoneNum()){
						m_StarNum = player_param.GetAllStarStoneNum();
						m_StarLabel.text = m_StarNum.ToString();
						m_MinStarLabel.text = m_StarNum.ToString();
				}
				if (m_CoinNum != get_player_param.coin_num){
						m_CoinNum = get_player_param.coin_num;
						m_CoinLabel.text=m_CoinNum.ToString();
						m_MinCoinLabel.text=m_CoinNum.ToString();
				}
		}
		
		public  void PlayWaitAnim()
		{
				AnimatorStateInfo state_info = m_Anim.GetCurrentAnimatorStateInfo(0);
				// Any state other than these four counts as open, so it is snapped back to the
				// frame pose and m_bFrame is reset to match.
				if(!state_info.IsName("PlayerStatusInWait") &&
				   !state_info.IsName("PlayerStatusOut")    &&
				   !state_info.IsName("PlayerStatusAllOut") &&
				   !state_info.IsName("PlayerStatusOutWait")){
						m_Anim.Play("PlayerStatusInWait");
						m_bFrame = true;
				}
		}

		//カレントの値をステータスに反映
		public void SetNow()
		{
				CAsGetNowPlayerStatusAll param = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();
				if (param == null) {
						return;
				}
				m_Title = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetStreetName();
				m_PlayerName =param.name;
				m_CoinNum = param.coin_num;
				m_StarNum = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetAllStarStoneNum();
				m_TitleLabel.text =m_Title;
				m_NameLabel.text =m_PlayerName;
				m_StarLabel.text =m_StarNum.ToString();
				m_CoinLabel.text =m_CoinNum.ToString();
				m_MinNameLabel.text =m_PlayerName;
				m_MinStarLabel.text = m_StarNum.ToString();
				m_MinCoinLabel.text = m_CoinNum.ToString();

				// The bar shows the experience gained within the current level. For experience
				// 150, a level start of 120 and next_level_experience 70, the fill is 30 / (70 +
				// 30) = 0.3. At max level both values are 1, so the bar is full.
				int max_level = CMonoSingleton<CTableManager>.Instance.m_MstPlayerExperience.GetMaxLevel();
				int exp_value=0;
				int max_exp_value=0;
				if (param.level == max_level) {
					exp_value = 1;
					max_exp_value = 1;
				} else {
						exp_value = (param.experience - CMonoSingleton<CTableManager>.Instance.m_MstPlayerExperience.GetInitExpValue (param.level));
						max_exp_value = param.next_level_experience + exp_value;
				}
				m_ProgressBar.value = ((float)exp_value) / max_exp_value;
		}
		
		//クリックの有効状態を設定する
		public void SetClickActive(bool a_Active)
		{
				// The collider is toggled only when m_NonUseObj is assigned.
				m_bClick = a_Active;
				if(m_NonUseObj != null){
					m_NonUseObj.SetActive (!m_bClick);
					m_Collider.enabled = a_Active;
				}
		}
		
		/// <summary>
		/// Opens the expanded view from the compact frame and blocks the back button.
		/// </summary>
		public void OnFrameClick(){
				if(!m_bClick){
						return;
				}

				if(!IsPlayingAnimation()){
						return;
				}

				if(CMonoSingleton<CIdolStatus>.Instance!=null &&
				   CMonoSingleton<CIdolStatus>.Instance.click){
						return;
				}

				if (m_bFrame) {
						if (m_Anim == null) {
								return;
						}
						Debug.Log ("OnFrameClick");
						PlayViewAnimation (true, false);
						CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = true;
				} 
        }
		
		/// <summary>
		/// Closes the expanded view and plays a sound effect.
		/// </summary>
		public void OnViewClick(){
				if(!m_bClick){
						return;
				}

				if(!IsPlayingAnimation()){
						return;
				}

				if (!m_bFrame) {
						if (m_Anim == null) {
								return;
						}
						CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE, 8, 13, false, 0, false, 0 );
						PlayViewAnimation (false, false);
						
						//全画面ステータスで出しているだけの場合にバックボタンを許す
						if(!CMonoSingleton<CCommonStatus>.Instance.GetUseAllStatusView()){
								CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = false;   
						}
				}
        }

	public void OnProfileClick() {
		if (!m_bClick) {
			return;
		}

		if (!IsPlayingAnimation()) {
			return;
		}

				if (m_Event.Count > 0) {
						// The first parameter's object is set to this component before the
						// handlers run, so m_Event[0] must have at least one parameter.
						EventDelegate.Parameter param = m_Event [0].parameters [0];
						param.obj = this;
						EventDelegate.Execute (m_Event);
						CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = false;
				} else {
						Debug.LogError ("Not Set PlayerStatus EventDelegate!");
				}
	}

		public void PlayViewAnimation(bool a_bIn ,bool a_bForce=false)
		{
				if (m_Anim == null) {
						return;
				}
				if(!IsPlayingAnimation()){
						return;
				}
				// click and m_bFrame are kept in step with the view that is played.
				click=a_bIn;
				if (!a_bForce) {
						if (!IsPlayingAnimation ()) {
								return;
						}
				}
		
				if (a_bIn) {       
						m_Anim.Play ("PlayerStatusViewIn");
						m_bFrame = false;
				}else{
						m_Anim.Play ("PlayerStatusViewOut");
						m_bFrame = true;
				}
		}

		/// <summary>
		/// Sliding in plays only when the panel is not already in. Sliding out plays
		/// PlayerStatusAllOut when the expanded view is open and PlayerStatusOut otherwise. Either
		/// way it leaves the state at frame-only and out.
		/// </summary>
		public void PlayAnimation(bool a_bIn ,bool a_bForce=false)
		{
				if (m_Anim == null) {
						return;
				}
				if (!a_bForce) {
						if (!IsPlayingAnimation ()) {
								return;
						}
				}
		
				if (a_bIn) {       
						if (!CMonoSingleton<CParamManager>.Instance.m_LocalParam.PlayerStatusIn) {
								m_Anim.Play ("PlayerStatusIn");
								CMonoSingleton<CParamManager>.Instance.m_LocalParam.PlayerStatusIn = true;
								m_bAnimInit=true;
						}
		
						return;
				}

				if (CMonoSingleton<CParamManager>.Instance.m_LocalParam.PlayerStatusIn) {
						if (m_bFrame) {
								m_Anim.Play ("PlayerStatusOut");
						} else {
								m_Anim.Play ("PlayerStatusAllOut");
								click = false;
						}
				}
				m_bFrame = true;
				CMonoSingleton<CParamManager>.Instance.m_LocalParam.PlayerStatusIn = false;
				m_bAnimInit=true;
		}
            
		/// <summary>
		/// Returns true when layer 0's current state has played to its end (normalizedTime &gt;=
		/// 1), or when no in or out animation has been played yet. Every click handler requires
		/// true.
		/// </summary>
		public  bool IsPlayingAnimation(){
				if (m_bAnimInit == false) {
						return true;
				}

				bool flag = false;
				if (m_Anim != null) {
						if (m_Anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1) {
								flag = true;
						}
				} else {
						Debug.LogError ("[CPlayerStatus::IsPlayingAnimation] m_Anim null Error");
						flag=true;
				}
				return flag;
		}
}
