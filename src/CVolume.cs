using UnityEngine;

public class CVolume : MonoBehaviour {

	// ($)ボリューム調整用
	public UISlider m_MusicBar;
	public UISlider m_VoiceBar;
	public UISlider m_SeBar;
	
	public int m_MusicVol = 10;
	public int m_VoiceVol = 10;
	public int m_SeVol = 10;
	
	// $追加
	private int m_iSeHandle = -1;
	private int m_iVoiceHandle = -1;
	
	// アタッチ
	void Start () {
		
	}
		
	//ボリューム調整
	public void GetNow() {
		// Old values are kept so settings are saved and samples played only when a step actually
		// changes, not on every slider event.
		int MusicVolOld = this.m_MusicVol;
		int SeVolOld    = this.m_SeVol;
		int VoiceVolOld = this.m_VoiceVol;
		
		// Slider values map to steps 0–10; the 0.01 offset keeps float error from dropping a step,
		// e.g. 0.7 read as 0.6999 gives (int)7.099 = 7, not 6.
		this.m_MusicVol  = ( (int)( ( this.m_MusicBar.value +0.01 )*10 ) );
		this.m_VoiceVol  = ( (int)( ( this.m_VoiceBar.value +0.01 )*10 ) );
		this.m_SeVol     = ( (int)( ( this.m_SeBar.value    +0.01 )*10 ) );
		
		//音量が変化した場合のみそれぞれの音量調整をする
		if ( MusicVolOld != this.m_MusicVol ) {
			//オプションパラメータのセット
			CMonoSingleton<CParamManager>.Instance.m_OptionParam.VolumeBGM = this.m_MusicVol;
			// BGM needs no sample; only the output level is refreshed after the saved option
			// changes.
			CMonoSingleton<CSoundManager>.Instance.SetVolume( CSoundManager.eSoundType.eST_BGM, 0, 1.0f, true );
		}
		if ( VoiceVolOld != this.m_VoiceVol ) {
			//オプションパラメータのセット
			CMonoSingleton<CParamManager>.Instance.m_OptionParam.VolumeVoice = this.m_VoiceVol;
			//再生中のボイスがあれば止める
			if (this.m_iVoiceHandle != -1) {
				// Stopping the previous voice first keeps rapid slider moves from stacking
				// samples.
				CMonoSingleton<CSoundManager>.Instance.Stop( CSoundManager.eSoundType.eST_VOICE, this.m_iVoiceHandle );
			}
			// 選択しているアイドルからボイスIDやカウントを取得
			CAsGetMyCharacter idolparam = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
			// When the selected idol has no sample entry, the voice level is still saved but
			// nothing plays.
			if( CMonoSingleton<CTableManager>.Instance.m_SettingVoiceSample.GetSettingVoiceSample(idolparam.mst_character_id) != null)
			{
				int iVoiceID = CMonoSingleton<CTableManager>.Instance.m_SettingVoiceSample.GetSettingVoiceSample(idolparam.mst_character_id).Pack;
				int iVoiceCnt = 0;
				// Class ids other than 1, 2 or 3 leave the count at 0.
				if (idolparam.mst_class_id == 1) 
				{
					iVoiceCnt = CMonoSingleton<CTableManager>.Instance.m_SettingVoiceSample.GetSettingVoiceSample(idolparam.mst_character_id).ClassS;
				} 
				else if (idolparam.mst_class_id == 2) 
				{
					iVoiceCnt = CMonoSingleton<CTableManager>.Instance.m_SettingVoiceSample.GetSettingVoiceSample(idolparam.mst_character_id).ClassC;
				} 
				else if (idolparam.mst_class_id == 3) 
				{
					iVoiceCnt = CMonoSingleton<CTableManager>.Instance.m_SettingVoiceSample.GetSettingVoiceSample(idolparam.mst_character_id).ClassK;
				}
				//ボイス再生
				this.m_iVoiceHandle = CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_VOICE, iVoiceID, iVoiceCnt, false );
			}
		}
		if ( SeVolOld != this.m_SeVol ) {
			//オプションパラメータのセット
			CMonoSingleton<CParamManager>.Instance.m_OptionParam.VolumeSe = this.m_SeVol;  
			//再生中のSEがあれば止める
			if (this.m_iSeHandle != -1) {
				CMonoSingleton<CSoundManager>.Instance.Stop( CSoundManager.eSoundType.eST_SE, this.m_iSeHandle );
			}
			// The previous handle is replaced, so only the latest effect sample can be stopped
			// later.
			this.m_iSeHandle = CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE, 8, 3, false ); //ボタン確定音
		}
	}
	
	public void SetNow() {
		// Inverse of the mapping in GetNow, e.g. 7 becomes 0.7.
		this.m_MusicBar.value = this.m_MusicVol / 10.0f;
		this.m_VoiceBar.value = this.m_VoiceVol / 10.0f;
		this.m_SeBar.value    = this.m_SeVol    / 10.0f;
	}

	/// <summary>
	/// Handles are reset to -1 so a second call does not stop the same sound again.
	/// </summary>
	public void Release() {
		//再生中のボイスがあれば止める
		if (this.m_iVoiceHandle != -1) {
			CMonoSingleton<CSoundManager>.Instance.Stop( CSoundManager.eSoundType.eST_VOICE, this.m_iVoiceHandle );
			this.m_iVoiceHandle = -1;
		}
		
		if (this.m_iSeHandle != -1) {
			CMonoSingleton<CSoundManager>.Instance.Stop( CSoundManager.eSoundType.eST_SE, this.m_iSeHandle );
			this.m_iSeHandle = -1;
		}
	}
}
