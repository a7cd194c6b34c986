/*
 * Edits an integer tap timing offset, shown on a slider and two labels, with in and out
 * animations. The arrow buttons step it within -10 to 10, SetNow maps it onto the slider and
 * GetNow reads it back. The decision button raises m_bEndFlag for the owner to poll.
 */
using System;
using UnityEngine;

public class CTapTiming : MonoBehaviour
{
		private const int 	kTIMING_MAX = 10;
		private const int 	kTIMING_ALL_MAX = (kTIMING_MAX*2);

		#region filed
		[SerializeField] private Animator 	m_Animator;
		private bool 					m_bPlayInit;
		private bool 					m_bVisible;
		
		public int						m_TimingNum;
		public UILabel						m_TimingNumLabel;
		public UILabel						m_TimingSymbolLabel;
		public UISlider						m_TimingBar;
		#endregion
	
		#region proper
		public bool m_bEndFlag { get; set; }
		#endregion

		#region method
		// Use this for initialization
		void Start ()
		{
				m_bEndFlag = false;
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
	
		public void GetNow ()
		{
				// Adds 0.01 so that a slider value a hair below a step is not truncated one step
				// low; for example, 0.35 gives (int)7.2 - 10 = -3.
				m_TimingNum = (int)((m_TimingBar.value + 0.01) * kTIMING_ALL_MAX) - kTIMING_MAX;
				SetNow ();
				UpdateText ();
		}
	
		public void SetNow ()
		{
				// Maps -10..10 onto 0..1: -10 gives 0, 0 gives 0.5 and 10 gives 1.
				m_TimingBar.value = (m_TimingNum + kTIMING_MAX) / (float)kTIMING_ALL_MAX;
				UpdateText ();
		}
	
		private void UpdateText ()
		{
				//値のチェック
				m_TimingSymbolLabel.text = (m_TimingNum > 0 ? "+" : (m_TimingNum < 0 ? "-" : "±"));
				m_TimingNumLabel.text = Math.Abs (m_TimingNum).ToString ();
		}

		public void PlayAnimation (bool a_bIn)
		{
				// A repeat call for the current state is ignored, so the animation is not
				// restarted.
				if (m_bVisible == a_bIn) {
						return;
				}

				if (m_Animator == null) {
						return;
				}

				if (a_bIn) {
						m_Animator.Play ("TapTimingIn");
				} else {
						m_Animator.Play ("TapTimingOut");
				}
				
				m_bVisible = a_bIn;
				m_bPlayInit = true;
		}

		public bool IsPlayingAnimation ()
		{
				// Reports true before any animation has been played, and otherwise once layer 0
				// reaches normalizedTime 1, meaning it has finished.
				if (m_bPlayInit == false) {
						return true;
				}
				
				bool bEnd = false;		
				if (m_Animator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1.0f) {
						bEnd = true;
				}

				return bEnd;
		}

		// イベントコール
		public void DecisionButtonClick ()
		{
				m_bEndFlag = true;
		}
		public void ArrowLeftButtonClick ()
		{
				if (m_TimingNum > -kTIMING_MAX) {
						m_TimingNum--;
						SetNow ();
				}
		}
		public void ArrowRightButtonClick ()
		{
				if (m_TimingNum < kTIMING_MAX) {
						m_TimingNum++;
						SetNow ();
				}
		}

		public void SetTimingNum (int a_iNum)
		{
				m_TimingNum = a_iNum;
				SetNow ();
		}
		#endregion
}
