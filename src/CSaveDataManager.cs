/*
 * Singleton that owns one save slot per eDATA_TYPE and stores each slot as an encrypted JSON file.
 * OnInitialize must run before any other member, because it creates the slot array with default
 * objects. Save serialises a slot, encrypts it with CComposite and writes it under
 * GetPersistentDataPath. Load reverses these steps and swaps in the deserialised object, keeping
 * the default when the file is missing. Read and write failures are logged and swallowed, so Save
 * and Load never pass an exception to their callers.
 */
using UnityEngine;

using System;
using System.IO;

public class CSaveDataManager : CMonoSingleton<CSaveDataManager>
{
    /// <summary>
    /// Values index both m_Data and m_FileNameList. The aliases after eTYPE_MAX reuse existing
    /// values, so the arrays still have six slots.
    /// </summary>
    public enum eDATA_TYPE
    {
        eUSER_DATA = 0,
        eMUSIC_DATA,
        eRESOURCE_DATA,
        ePARTYTRACK_DATA,
        eAPPEND_DATA,
		eTUTORIAL_DATA,
        eTYPE_MAX,

        // 別名(タイトルの削除処理が使う)
        ePARTY_DATA = ePARTYTRACK_DATA,
        eTUTORIAL_STATE_DATA = eTUTORIAL_DATA,
    }

    private CSaveDataBase[] m_Data;

    /// <summary>
    /// One fixed file name per type, in enum order.
    /// </summary>
    private string[] m_FileNameList = {
        "6f6af23ygz5cagsr6_wwbabbgd5tmsh7.enc",
        "yicugr8tgetf5titt29hh25i_axu8fjk.enc",
        "dz2pr3ka4b3n93hw53d5jrwy_irsc9xh.enc",
        "pkpxme9iieczw2trpdkngf9h8gc4kiek.enc",
        "gdrpwny4m6cnb34fm2kf3ritgj758hxf.enc",
        "f2u5m3ihx8ay2b8ye28zbijr339bxd6k.enc"
    };

    private CComposite m_Composite = new CComposite();
    public override void OnInitialize() {
        m_Data = new CSaveDataBase[(int)eDATA_TYPE.eTYPE_MAX];

        m_Data[(int)eDATA_TYPE.eUSER_DATA] = new CSaveData<CUserParameter>(m_FileNameList[(int)eDATA_TYPE.eUSER_DATA], new CUserParameter());
        m_Data[(int)eDATA_TYPE.eMUSIC_DATA] = new CSaveData<CMusicParameter>(m_FileNameList[(int)eDATA_TYPE.eMUSIC_DATA], new CMusicParameter());
        m_Data[(int)eDATA_TYPE.eRESOURCE_DATA] = new CSaveData<CResourceParameter>(m_FileNameList[(int)eDATA_TYPE.eRESOURCE_DATA], new CResourceParameter());
        m_Data[(int)eDATA_TYPE.ePARTYTRACK_DATA] = new CSaveData<CPartyTrackResource>(m_FileNameList[(int)eDATA_TYPE.ePARTYTRACK_DATA], new CPartyTrackResource());
        m_Data[(int)eDATA_TYPE.eAPPEND_DATA] = new CSaveData<CAppEndParameter>(m_FileNameList[(int)eDATA_TYPE.eAPPEND_DATA], new CAppEndParameter());
		m_Data[(int)eDATA_TYPE.eTUTORIAL_DATA] = new CSaveData<CSaveTutorialData>(m_FileNameList[(int)eDATA_TYPE.eTUTORIAL_DATA], new CSaveTutorialData());
    }

    public void CreateData()
    {
        Load<CUserParameter>(eDATA_TYPE.eUSER_DATA);
        Load<CMusicParameter>(eDATA_TYPE.eMUSIC_DATA);
        Load<CResourceParameter>(eDATA_TYPE.eRESOURCE_DATA);
		Load<CSaveTutorialData>(eDATA_TYPE.eTUTORIAL_DATA);
        // On a first run no music file exists and the fresh object's version is null. This call
        // then only logs the missing file, and the Save below writes the defaults stamped "1.0.0".
        VerCheckDelete(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA, "1.0.0");

        Save(eDATA_TYPE.eUSER_DATA);
        Save(eDATA_TYPE.eMUSIC_DATA);
        Save(eDATA_TYPE.eRESOURCE_DATA);
		Save(eDATA_TYPE.eTUTORIAL_DATA);

        CMonoSingleton<CParamManager>.Instance.m_OptionParam.LoadFile();    //必ずこのタイミングでロードすること
    }

    public void Save(eDATA_TYPE a_Type)
    {
        Write(m_Data[(int)a_Type]);
    }

    public void Load<T>(eDATA_TYPE a_Type) where T : CSaveParameter
    {
        Read<T>(m_Data[(int)a_Type]);
    }

    public T GetData<T>(eDATA_TYPE a_Type) where T : CSaveParameter
    {
        T data = null;
        // The cast throws InvalidCastException if T does not match the type stored in the slot.
        data = (T)m_Data[(int)a_Type].GetData();
        return data;
    }

    public void Delete(eDATA_TYPE a_Type)
    {
        try {
            String filePath = GetPersistentDataPath();
            filePath += m_FileNameList[(int)a_Type];
            // Only the file is removed; the slot in m_Data keeps its current object.
            if ( CHTLoadResourceManager.GetInstance().FileExists( filePath, "CSaveDataManager::Delete()" ) ) {
                File.Delete(filePath);
            } else {
                Debug.Log("Not Found File:" + filePath);
            }
        } catch (Exception e) {
            Debug.LogError(e);
        }
    }

    public void VerCheckDelete(eDATA_TYPE a_Type, string a_version)
    {
        string saveDataVer = m_Data[(int)a_Type].GetData().version;
        // Any version other than exactly a_version, including null or empty, deletes the file.
        if(String.IsNullOrEmpty(saveDataVer) || saveDataVer != a_version){
            Delete(a_Type);
        }
    }

    private bool Write(CSaveDataBase a_Data)
    {
        try {
            string filePath = GetPersistentDataPath() + a_Data.GetFileName();
            string jsonData = a_Data.GetJsonData ();
            byte[] enc_data = m_Composite.Encrypt (jsonData, true);
            CHTLoadResourceManager.GetInstance().FileWriteAllBytes (filePath, enc_data, "CSaveDataManager::Write()");

            return true;
        } catch (Exception e) {
            Debug.LogError(e);
            return false;
        }
    }

    private bool Read<T>(CSaveDataBase a_Data) where T : CSaveParameter
    {
        bool result = false;
        try {
                string filePath = GetPersistentDataPath() + a_Data.GetFileName();
                // Without a file, the slot keeps its object and false is returned, though Load
                // discards the result.
                if ( CHTLoadResourceManager.GetInstance().FileExists( filePath, "CSaveDataManager::Read()" ) ) {
                byte[] readBinary = CHTLoadResourceManager.GetInstance().FileReadAllBytes( filePath, "CSaveDataManager::Read()" );
                string jsonData = m_Composite.Decrypt (readBinary, true);
                a_Data.SetJsonData<T> (jsonData);
                result = true;
            } else {
                Debug.Log("Not Found File:" + filePath);
                result = false;
            }
        } catch (Exception e) {
            Debug.LogError(e);
            return false;
        }

        return result;
    }

	public string GetPersistentDataPath()
	{
        var config = ConfigManager.GetEnvironmentTypeStatic();
        // A non-prod environment gets its own subfolder named after its EnvType; p is empty and
        // adds nothing.
        string env = config == ConfigManager.EnvType.prod ? string.Empty : config.ToString() + "/";
        string p = string.Empty;

        var path = Application.persistentDataPath + "/" + p + env;
		
        // The path ends in "/", so GetDirectoryName yields the folder itself, for example
        // persistentDataPath/T for a non-prod type T, and that folder is created if missing.
        // Callers append file names directly to the result.
        if ( !CHTLoadResourceManager.GetInstance().DirectoryExists( Path.GetDirectoryName( path ), "CSaveDataManager::Read()" ) ) {
			CHTLoadResourceManager.GetInstance().DirectoryCreateDirectory ( Path.GetDirectoryName( path ), "CSaveDataManager::Read()" );
		}
		
		return path;
	}

    void OnApplicationQuit()
	{
        // The append slot is saved when the application quits.
        Save(eDATA_TYPE.eAPPEND_DATA);
	}
}
