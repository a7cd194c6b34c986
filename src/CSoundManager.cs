/*
 * Central sound player that sends BGM, SE and voice requests to one of three channel objects by
 * eSoundType. Before anything plays, the file ID is turned into a path through the resource
 * manager, and that path's cue sheet is registered with CriAtom once and tracked for later
 * removal. Changing BGM is a coroutine: the old line fades out over 10 frames, the code waits for
 * it to stop, and then the new cue plays on the same line. Volumes given to the channels are
 * scaled by the user's option setting. Fades are per-frame coroutines that work in unscaled units.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// サウンドマネージャ.
/// </summary>
public class CSoundManager : CMonoSingleton<CSoundManager>
{
	/// <summary>
	/// One channel object per eSoundType; GetSound picks among these three.
	/// </summary>
	private CSoundBGM m_Bgm = new CSoundBGM();
	private CSoundSE m_Se = new CSoundSE();
	private CSoundVoice m_Voice = new CSoundVoice();

	public GameObject m_SoundPrefab;

	/// <summary>
	/// Found in Start, so no method that touches cue sheets may run before Start.
	/// </summary>
	private CriAtom m_CriAtom = null;
	private GameObject m_SoundAnchor;
	/// <summary>
	/// Set by RequestCategoryList; it picks which category GetFilePath reads paths from.
	/// </summary>
	private bool m_IsUseExternalSoundList = false;

    /// <summary>
    /// Category 16 is always requested; category 3 is used only when its load request returns true.
    /// </summary>
    private int m_iSoundCategory = 3;
    private int m_iFixedSoundCategory = 16;
	/// <summary>
	/// Paths registered by EntryCueSheet, kept so DeleteAllCueSheet can remove every sheet this
	/// manager added.
	/// </summary>
	List<string> m_EntrySheetFileName = new List<string>();

	//---------------------------------------------------
	// 音分類.
	//---------------------------------------------------
	public enum eSoundType
	{
		eST_BGM = 0,
		eST_SE,
		eST_VOICE,
		eST_MAX,
		eMax = eST_MAX,
	}

	//---------------------------------------------------
	// サウンドのファイルID・キューID(呼び出し側の呼び名).
	//---------------------------------------------------
	public enum eSoundResourceType
	{
		/// <summary>
		/// File and cue IDs for callers to pass to Play as a_FileID or a_CueID.
		/// </summary>
		eSR_CUE = 8,			// 共通SEのファイル
		eSR_MUSIC = 1,			// BGMのファイル
	}
	public enum eSourceBaseID
	{
		eSB_MUSIC = 7,			// ライブSEのファイル
	}
	public enum eSoundSESE
	{
		eSB_GACHA = 9,			// ガチャSEのファイル
	}
	public enum eSoundBGM
	{
		eSB_RESULT = 5,			// リザルトBGMのファイル
	}
	public enum eBgmID
	{
		eBI_GACHA = 6,			// ガチャBGMのファイル
	}
	public enum eSE
	{
		eSE_CANCEL = 2,			// キャンセル(共通SEのキュー)
	}
	public enum eResultBGM
	{
		eRB_RESULT = 1,			// リザルトBGMのキュー
	}
	public enum eSoundOutType
	{
		eOT_BGM_CROSS_FADE = 1,	// クロスフェードで流すBGMのキュー
	}
	public enum eGachaSE
	{
		/// <summary>
		/// Numbered from 1 upward: OK 1, GOOD 2, NICE 3, PARTY 4.
		/// </summary>
		eGS_OK = 1,
		eGS_GOOD,
		eGS_NICE,
		eGS_PARTY,
	}

	//---------------------------------------------------
	// 初期化.
	//---------------------------------------------------
	void Start()
	{
		// Both child objects, "CRIWARE" and "Sound", must exist under this transform, or Start
		// fails here.
		m_CriAtom = (CriAtom)transform.FindChild("CRIWARE").GetComponent<CriAtom>();
		m_CriAtom.dontRemoveExistsCueSheet = true;

		m_SoundAnchor = (GameObject)transform.FindChild("Sound").gameObject;

		// All three channels build their players under the "Sound" child from the same prefab.
		m_Bgm.Create(m_SoundPrefab, m_SoundAnchor.transform);
		m_Se.Create(m_SoundPrefab, m_SoundAnchor.transform);
		m_Voice.Create(m_SoundPrefab, m_SoundAnchor.transform);

    	// Sets the first category choice, and GetFilePath repeats this call on every path lookup.
    	RequestCategoryList();
	}

	//---------------------------------------------------
	// 解放.
	//---------------------------------------------------
	public void Release()
	{
		m_Bgm.Release();
		m_Se.Release();
		m_Voice.Release();
		// Cue sheets go after the channels are released.
		DeleteAllCueSheet();
	}

    /// <summary>
    /// カテゴリリストを読み込む
    /// </summary>
    public void RequestCategoryList()
    {
        CResourceManager mgr = CResourceManager.Instance;

        mgr.RequestLoadCategoryList(m_iFixedSoundCategory);

        // Only this second result matters; the fixed category load result is ignored.
        bool isDownloaded = mgr.RequestLoadCategoryList(m_iSoundCategory);

        if (isDownloaded)
        {
            m_IsUseExternalSoundList = true;
        }
        else
        {
            m_IsUseExternalSoundList = false;
        }
    }

  	//---------------------------------------------------
	// 再生.
	//---------------------------------------------------
	public int Play( eSoundType a_type, int a_FileID, int a_CueID, bool a_Loop = false, int a_StartTime = 0, bool a_isLowLatency = false, int a_BgmLine = 0 )
	{
		int iRet = -1;
		CSoundBase pSB = GetSound(a_type);
		// BGM is keyed by line: a_BgmLine is returned as the handle right away, even though the
		// switch happens over later frames.
		if (a_type == eSoundType.eST_BGM)
			{
				// すでに同じ曲が再生中の場合は何もしない
				if ( pSB.IsSame(a_BgmLine, a_FileID, a_CueID) == false )
				{
					Debug.Log("<color=blue>CSoundManager::Play()  Stop BEGIN.</color>");
					// Not awaited, so the new BGM starts frames after Play returns. Calling again
					// with the same cue during that time starts a second switch, since IsSame
					// still sees the old cue.
					StartCoroutine(EnumStopPlay(a_type, a_BgmLine, a_FileID, a_CueID, a_Loop, a_StartTime));

                    Debug.Log("<color=blue>CSoundManager::Play() Stop END.</color>");
				}
				iRet = a_BgmLine;
			}else{
				// SE and voice register their cue sheet and play at once, returning the channel's
				// handle and passing -1 where the BGM path passes its line.
				Debug.Log("<color=blue>CSoundManager::Play()  Play BEGIN.</color>");
				// Entry
		    	EntryCueSheet(a_FileID);

				// Play
				iRet = pSB.Play(a_FileID, a_CueID, GetFilePath(a_FileID), GetVolumeSetting(a_type), a_Loop, a_StartTime, -1, a_isLowLatency );
				Debug.Log("<color=blue>CSoundManager::Play() Play END.</color>");
			}
		return iRet;
	}
	//---------------------------------------------------
	// 停止して、再生.
	//	assetBundle対策が入っちゃってコルーチンでの処理が必要になったので
	// a_PlayFileID :	再生するファイルID
	//---------------------------------------------------
	private IEnumerator EnumStopPlay( eSoundType a_type, int a_StopHandle, int a_PlayFileID, int a_PlayCueID, bool a_PlayLoop = false, int a_StartTime = 0, bool a_isLowLatency =false )
	{
		// Stop
		if ( IsPlaying(a_type, a_StopHandle) == true )
		{
	    	// A 10-frame fade to 0 that stops the line when it ends, which lets the wait loop
	    	// below finish.
	    	VolumeFadeOut(a_type, a_StopHandle, 10f, 0f, true);
		}

		// Waits a frame at a time, so a line that never stops keeps this coroutine waiting
		// forever.
		while ( IsPlaying(a_type, a_StopHandle) == true )
		{
	    	yield return null;
		}

		// Entry
	    EntryCueSheet(a_PlayFileID);

	    // Play
		CSoundBase pSB = GetSound(a_type);
		// The old line number is passed to the channel along with the new cue.
		int iRet = pSB.Play(a_PlayFileID, a_PlayCueID, GetFilePath( a_PlayFileID ), GetVolumeSetting(a_type), a_PlayLoop, a_StartTime, a_StopHandle, a_isLowLatency );
	}

	//---------------------------------------------------
	// 再生問い合わせ.
	//---------------------------------------------------
	public bool IsPlaying( eSoundType a_type, int a_Handle )
	{
		CSoundBase pSB = GetSound(a_type);
		return pSB.IsPlaying(a_Handle);
	}

	//---------------------------------------------------
	// 種別のどれかが再生中か.
	//---------------------------------------------------
	public bool IsPlaying( eSoundType a_type )
	{
		// True as soon as the channel reports at least one playing handle.
		return GetSound(a_type).GetPlayingHandle().Count > 0;
	}

	//---------------------------------------------------
	// 再生終了問い合わせ.
	//---------------------------------------------------
	public bool IsPlayEnd( eSoundType a_type, int a_Handle )
	{
		CSoundBase pSB = GetSound(a_type);
		return pSB.IsPlayEnd(a_Handle);
	}

	//---------------------------------------------------
	// 停止問い合わせ.
	//---------------------------------------------------
	public bool IsStop( eSoundType a_type, int a_Handle )
	{
		CSoundBase pSB = GetSound(a_type);
		return pSB.IsStop(a_Handle);
	}

	//---------------------------------------------------
	// データの再生時間取得.
	//---------------------------------------------------
	public long GetTime( eSoundType a_type, int a_Handle )
	{
		CSoundBase pSB = GetSound(a_type);
		return pSB.GetTime(a_Handle);
	}

	//---------------------------------------------------
	// 停止.
	//---------------------------------------------------
	public void Stop( eSoundType a_type, int a_Handle )
	{
		// Unpauses before stopping.
		Pause( a_type, a_Handle, false );

		CSoundBase pSB = GetSound(a_type);
		pSB.Stop(a_Handle);
	}

	//---------------------------------------------------
	// 種別の全停止.
	//---------------------------------------------------
	public void Stop( eSoundType a_type )
	{
		// Stops each handle that the channel reports as playing.
		foreach ( int handle in GetSound(a_type).GetPlayingHandle() )
		{
			Stop( a_type, handle );
		}
	}

	//---------------------------------------------------
	// 停止.
	//---------------------------------------------------
	public void Stop( eSoundType a_type, int a_FileID, int a_CueID )
	{
		CSoundBase pSB = GetSound(a_type);
		pSB.Stop( a_FileID, a_CueID );
	}

	//---------------------------------------------------
	// ポーズ.
	//---------------------------------------------------
	public void Pause( eSoundType a_type, int a_Handle, bool a_bPause )
	{
		CSoundBase pSB = GetSound(a_type);
		pSB.Pause( a_Handle, a_bPause );
	}

	//---------------------------------------------------
	// ポーズ.
	//---------------------------------------------------
	public void Pause( eSoundType a_type, int a_Handle )
	{
		CSoundBase pSB = GetSound(a_type);
		pSB.Pause( a_Handle );
	}

	//---------------------------------------------------
	// ポーズ問い合わせ.
	//---------------------------------------------------
	public bool IsPause( eSoundType a_type, int a_Handle )
	{
		CSoundBase pSB = GetSound(a_type);
		return pSB.IsPause( a_Handle );
	}

	//---------------------------------------------------
	// ボリュームセット.
	//---------------------------------------------------
	public void SetVolume( eSoundType a_type, int a_Handle, float a_fVol, bool a_isRefOption = true )
	{
		// With the option on, the value is scaled by the option volume: 0.5 at a setting of 6
		// becomes 0.3.
		if(a_isRefOption){
			float optionVol = GetVolumeSetting(a_type);
			a_fVol *= optionVol;
		}

		CSoundBase pSB = GetSound(a_type);
		pSB.SetVolume( a_Handle, a_fVol );
	}

	//---------------------------------------------------
	// ボリュームセット.
	//---------------------------------------------------
	public void SetVolume( eSoundType a_type, int a_FileID, int a_CueID, float a_fVol, bool a_isRefOption = true )
	{
		if(a_isRefOption){
			float optionVol = GetVolumeSetting(a_type);
			a_fVol *= optionVol;
		}

		CSoundBase pSB = GetSound(a_type);
		pSB.SetVolume( a_FileID, a_CueID, a_fVol );
	}

	//---------------------------------------------------
	// ボリューム取得.
	//---------------------------------------------------
	public float GetVolume( eSoundType a_type, int a_Handle, bool a_isRefOption = true )
	{
		CSoundBase pSB = GetSound(a_type);
		float vol = pSB.GetVolume( a_Handle );
		// With the option off, the option scaling is removed, so 0.3 at a setting of 6 reads back
		// as 0.5. A setting of 0 gives 0 instead of dividing by zero.
		if(!a_isRefOption){
			float optionVol = GetVolumeSetting(a_type);
			if(optionVol <= 0){
				vol = 0f;
			} else {
				vol /= optionVol;
			}
		}
		return vol;
	}

	//---------------------------------------------------
	// ボリューム取得.
	//---------------------------------------------------
	public float GetVolume( eSoundType a_type, int a_FileID, int a_CueID, bool a_isRefOption = true )
	{
		CSoundBase pSB = GetSound(a_type);
		float vol = pSB.GetVolume( a_FileID, a_CueID );
		if(!a_isRefOption){
			float optionVol = GetVolumeSetting(a_type);
			if(optionVol <= 0){
				vol = 0f;
			} else {
				vol /= optionVol;
			}
		}
		return vol;
	}

	//---------------------------------------------------
	// サウンドタイプから当該CSoundBase派生物を取得する.
	//---------------------------------------------------
	private CSoundBase GetSound( eSoundType a_type )
	{
		// Returns null for any other value, such as eST_MAX; IsSame checks for that, but the other
		// callers use the result directly.
		CSoundBase pRet = null;
		switch ( a_type )
		{
		case eSoundType.eST_BGM:
			pRet = m_Bgm;
		break;
		case eSoundType.eST_SE:
			pRet = m_Se;
		break;
		case eSoundType.eST_VOICE:
			pRet = m_Voice;
		break;
		}
		return pRet;
	}

	//---------------------------------------------------
	// エントリ済みかチェック.
	//---------------------------------------------------
	private bool IsEntryCueSheet(int a_FileID)
	{
		string path = GetFilePath( a_FileID );
		// A sheet counts as registered when CriAtom returns a sheet for the resolved path.
		return ( ( m_CriAtom.GetCueSheetInternal( path )  != null)? true : false ); 
	}

	//---------------------------------------------------
	// cue削除.
	//---------------------------------------------------
	public void DeleteCueSheet(int a_FileID)
	{
		// The path is resolved again here, so if the category choice has changed since the sheet
		// was added, a different path may be looked up.
		if (IsEntryCueSheet(a_FileID) == true)
		{
			string path = GetFilePath(a_FileID);
			m_CriAtom.RemoveCueSheetInternal(path);
			m_EntrySheetFileName.Remove(path);
		}
	}

	//---------------------------------------------------
	// cue全削除.
	//---------------------------------------------------
	public void DeleteAllCueSheet()
	{
		// Removes only sheets added through EntryCueSheet, then empties the list.
		foreach (var sheetName in m_EntrySheetFileName)
		{
			m_CriAtom.RemoveCueSheetInternal(sheetName);
		}
		m_EntrySheetFileName.Clear();
	}

	//---------------------------------------------------
	// cue登録.
	//---------------------------------------------------
	private void EntryCueSheet(int a_FileID)
	{
		// Registering twice is skipped, so the path list holds each sheet once.
		if ( IsEntryCueSheet( a_FileID ) == false )
		{
			string path = GetFilePath( a_FileID );

			// Both data files share the base path, for example "x" gives "x.acb" and "x.awb".
			string acbFileName = path + ".acb";
			string awbFileName = path + ".awb";

			m_CriAtom.AddCueSheetInternal( path, acbFileName, awbFileName, null );
			m_EntrySheetFileName.Add(path);
		}
	}



    //---------------------------------------------------
    // ファイルパス取得
    //---------------------------------------------------
    private string GetFilePath(int a_iFileID)
    {
        // リソースマネージャからファイルパスを取得
        CResourceManager mgr = CResourceManager.Instance;

        // ファイルパスチェックを行う
        RequestCategoryList();

        // リソースマネージャにファイルパスを要求
        int nCategoryType = m_IsUseExternalSoundList ? m_iSoundCategory : m_iFixedSoundCategory;

        // RequestCategoryList ran just before this, so each lookup reloads both categories and may
        // switch the category between calls.
        string strPath = mgr.GetFilePath(nCategoryType, a_iFileID);

        // Only asset-bundle entries are expanded to a full resource path; other entries keep the
        // path the resource manager returns.
        if (mgr.IsAssetBundleData(nCategoryType, a_iFileID))
        {
            strPath = CResourceManager.GetResourceFullPath(strPath);
        }

        return strPath;
	}

	//---------------------------------------------------
	// ボリュームフェード
	//---------------------------------------------------
	// フェードイン
	public void VolumeFadeIn(eSoundType a_type, int a_Handle, float a_frame, float a_volume = 1.0f, bool a_bEndStop = false)
	{
		float nowVol = GetVolume(a_type, a_Handle, false);
		// Zero frames is treated as one, so the fade finishes on its first step instead of
		// dividing by zero.
		if(a_frame == 0){
			a_frame = 1.0f;
		}

		// The per-frame step in unscaled volume. For example, going from 0.2 to 1.0 over 4 frames
		// gives 0.2 per frame.
		float addVol = (a_volume - nowVol) / a_frame;

		fadeEndFunc func = null;
		if(a_bEndStop){
			func = delegate(){
				Stop(a_type, a_Handle);
			};
		}

		// Started as a coroutine, so this returns before the fade ends. A second fade on the same
		// handle runs alongside the first.
		StartCoroutine( EnumVolumeFade(a_type, a_Handle, addVol, a_volume, func) );
	}

    // フェードイン
    public void VolumeFadeInFromID(eSoundType a_type, int a_FileID, int a_CueID, float a_frame, float a_volume = 1.0f, bool a_bEndStop = false)
    {
        float nowVol = GetVolume(a_type, a_FileID, a_CueID, false);
        if (a_frame == 0)
        {
            a_frame = 1.0f;
        }

        float addVol = (a_volume - nowVol) / a_frame;

        fadeEndFunc func = null;
        if (a_bEndStop)
        {
            func = delegate () {
                Stop(a_type, a_FileID, a_CueID);
            };
        }

        StartCoroutine(EnumVolumeFade(a_type, a_FileID, a_CueID, addVol, a_volume, func));
    }

    // フェードアウト
    public void VolumeFadeOut(eSoundType a_type, int a_Handle, float a_frame, float a_volume = 0.0f, bool a_bEndStop = false)
	{
		float nowVol = GetVolume(a_type, a_Handle, false);
		if(a_frame == 0){
			a_frame = 1.0f;
		}

		float addVol = (a_volume - nowVol) / a_frame;

		fadeEndFunc func = null;
		if(a_bEndStop){
			func = delegate(){
				Stop(a_type, a_Handle);
			};
		}

		StartCoroutine( EnumVolumeFade(a_type, a_Handle, addVol, a_volume, func) );
	}

    // フェードアウト
    public void VolumeFadeOutFromID(eSoundType a_type, int a_FileID, int a_CueID, float a_frame, float a_volume = 0.0f, bool a_bEndStop = false)
    {
        // Reads the option-scaled volume, while the fade coroutine works in unscaled units.
        float nowVol = GetVolume(a_type, a_FileID, a_CueID, true);
        if (a_frame == 0)
        {
            a_frame = 1.0f;
        }

        float addVol = (a_volume - nowVol) / a_frame;

        fadeEndFunc func = null;
        if (a_bEndStop)
        {
            func = delegate () {
                Stop(a_type, a_FileID, a_CueID);
            };
        }

        StartCoroutine(EnumVolumeFade(a_type, a_FileID, a_CueID, addVol, a_volume, func));
    }

    //全体フェードアウト
    public void VolumeFadeOutAll(eSoundType a_type, float a_frame, float a_volume = 0.0f, bool a_bEndStop = false)
	{
		// Starts a separate fade coroutine for each handle that is playing when this is called.
		CSoundBase pSB = GetSound(a_type);
		ArrayList handleList = pSB.GetPlayingHandle();

		for(int i=0; i < handleList.Count; i++){
			VolumeFadeOut(a_type, (int)handleList[i], a_frame, a_volume, a_bEndStop);
		}
	}

	delegate void fadeEndFunc ();

	/// <summary>
	/// Each frame it reads the unscaled volume, adds the step, clamps to the target in the
	/// direction of the step, and writes the value back with the option scaling. For example, 0.8
	/// with a step of -0.08 reaches 0 on the tenth frame, then runs a_func and ends.
	/// </summary>
	IEnumerator EnumVolumeFade(eSoundType a_type, int a_Handle, float a_addVol, float a_endVol, fadeEndFunc a_func){
		while(true){
			// Reading unscaled and writing with scaling keeps the fade in option-independent
			// units, so the step does not shrink or grow with the user's setting.
			float vol = GetVolume(a_type, a_Handle, false);
			vol += a_addVol;
			if(a_addVol < 0){
				if(vol <= a_endVol){
					vol = a_endVol;
				}
			} else {
				if(vol >= a_endVol){
					vol = a_endVol;
				}
			}
			SetVolume(a_type, a_Handle, vol, true);
			// The clamp makes this exact equality reachable. A step of 0, from equal start and
			// target volumes, also ends on the first frame, because the clamp on the upward branch
			// sets vol to the target.
			if(vol == a_endVol){
				if(a_func != null){
					a_func();
				}
				yield break;
			}
			yield return null;
		}
	}
//IDを使った版
    IEnumerator EnumVolumeFade(eSoundType a_type,  int a_FileID, int a_CueID, float a_addVol, float a_endVol, fadeEndFunc a_func)
    {
        while (true)
        {
            float vol = GetVolume(a_type,  a_FileID, a_CueID, false);
            vol += a_addVol;
            if (a_addVol < 0)
            {
                if (vol <= a_endVol)
                {
                    vol = a_endVol;
                }
            }
            else
            {
                if (vol >= a_endVol)
                {
                    vol = a_endVol;
                }
            }
            SetVolume(a_type, a_FileID, a_CueID, vol, true);
            if (vol == a_endVol)
            {
                if (a_func != null)
                {
                    a_func();
                }
                yield break;
            }
            yield return null;
        }
    }
    //---------------------------------------------------
    // 遅延計測
    //---------------------------------------------------
    public void DelayCheckStart()
	{
		// The flag keeps the estimator from being initialized twice; DelayCheckEnd clears it.
		if(!is_initialized){
			CriAtomExLatencyEstimator.InitializeModule();
			is_initialized = true;
		}
	}
	
	public void DelayCheckEnd ()
	{
		if(is_initialized){
			CriAtomExLatencyEstimator.FinalizeModule();
			is_initialized = false;
		}
	}

	public bool IsDelayStatus()
	{
		// True only once the estimator reports Done; GetDelaymSec should be read after that.
		CriAtomExLatencyEstimator.Info info = CriAtomExLatencyEstimator.GetCurrentInfo();
		if(info.status == CriAtomExLatencyEstimator.Status.Done){
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns the estimator's current estimated latency.
	/// </summary>
	public uint GetDelaymSec()
	{
		var info = CriAtomExLatencyEstimator.GetCurrentInfo();
		return info.estimated_latency;
	}



	/// <summary>
	/// Shared by DelayCheckStart and DelayCheckEnd.
	/// </summary>
	private bool is_initialized = false;


  	// ボリューム設定取得 : 0 ~ 1.0f
	float GetVolumeSetting( eSoundType a_type )
	{
		float vol = 1.0f;
		switch ( a_type )
		{
		case eSoundType.eST_BGM:
			// Options are divided by 10, so a BGM setting of 7 gives 0.7. Any other type keeps
			// 1.0.
			vol = CParamManager.Instance.m_OptionParam.VolumeBGM / 10f;
			break;
		case eSoundType.eST_SE:
			vol = CParamManager.Instance.m_OptionParam.VolumeSe / 10f;
			break;
		case eSoundType.eST_VOICE:
			vol = CParamManager.Instance.m_OptionParam.VolumeVoice / 10f;
			break;
		}
		return vol;
	}


	//---------------------------------------------------
	// BGM再生中ハンドル設定時、ボリューム設定,ピッチ設定をセットで安全に行うために、
	// 再生中かチェックを行うのに用意
	//---------------------------------------------------
	public bool IsSame( eSoundType a_type, int a_FileID, int a_CueID, int a_BgmLine = 0 )
	{
		// False when the type maps to no channel.
		bool bRet = false;
		CSoundBase pSB = GetSound(a_type);
		if(pSB != null){
			if(pSB.IsSame(a_BgmLine, a_FileID, a_CueID)){
				bRet = true;
			}
		}
		return bRet;
	}
}
