/// <summary>
/// Wraps one COptionParamData and exposes its auto-voice-download flag and three volumes as
/// properties. It moves these values to and from the CUserParameter held by CSaveDataManager.
/// LoadFile loads the user data and copies all four values in. SaveFile writes only the flag back
/// and saves it. Initialize swaps in fresh data: volumes of 10 and the flag off.
/// </summary>
public class COptionParam
{
    private COptionParamData m_OptionParam = new COptionParamData();

    public COptionParam()
    {
    }

    public void Initialize()
    {
        m_OptionParam = new COptionParamData();
    }

    public bool AutoVoiceDownload
    {
        get
        {
            return m_OptionParam.m_bAutoVoiceDownload;
        }
        set
        {
            m_OptionParam.m_bAutoVoiceDownload = value;
        }
    }

    public int VolumeBGM
    {
        get
        {
            return m_OptionParam.m_iVolumeBgm;
        }
        set
        {
            m_OptionParam.m_iVolumeBgm = value;
        }
    }

    public int VolumeVoice
    {
        get
        {
            return m_OptionParam.m_iVolumeVoice;
        }
        set
        {
            m_OptionParam.m_iVolumeVoice = value;
        }
    }

    public int VolumeSe
    {
        get
        {
            return m_OptionParam.m_iVolumeSe;
        }
        set
        {
            m_OptionParam.m_iVolumeSe = value;
        }
    }

    public bool SaveFile()
    {
        // Returns false and saves nothing when no user data is held. Only the flag is written, as
        // 1 or 0. Volumes changed through the properties stay in memory.
        bool bResult = false;

        CUserParameter l_userParameter = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);

        if (l_userParameter != null)
        {
            l_userParameter.autoVoiceDownload = AutoVoiceDownload ? 1 : 0;
            CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
            bResult = true;
        }

        return bResult;
    }

    public bool LoadFile()
    {
        bool bResult = false;

        // Load runs before GetData so the copy below reads the freshly loaded values. If the user
        // data is still null, the options keep their current values and the result is false.
        CMonoSingleton<CSaveDataManager>.Instance.Load<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);

        CUserParameter l_userParameter = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);

        if (l_userParameter != null)
        {
            // Only a stored 1 counts as on; any other value reads as off.
            AutoVoiceDownload = l_userParameter.autoVoiceDownload == 1;
            VolumeBGM = l_userParameter.musicVolume;
            VolumeVoice = l_userParameter.voiceVolume;
            VolumeSe = l_userParameter.seVolume;
            bResult = true;
        }

        return bResult;
    }

    //============================================================================
    /** 
     * オプションパラメータデータ
    */
    public class COptionParamData
    {
        public bool m_bAutoVoiceDownload;           //ボイス自動DL
        /// <summary>
        /// These defaults of 10 hold after construction or Initialize, until LoadFile copies in the
        /// saved volumes.
        /// </summary>
        public int	m_iVolumeBgm		= 10;		//音量(BGM) ゲーム側で使わないように
        public int	m_iVolumeVoice		= 10;		//音量(声)
        public int	m_iVolumeSe			= 10;		//音量(SE)
    };
}
