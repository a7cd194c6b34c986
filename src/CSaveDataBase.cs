/*
 * Base for one save slot: a file name plus its parameter object, converted to and from JSON
 * through CHTLoadResourceManager.
 */
using UnityEngine;

public abstract class CSaveDataBase {
    protected string m_FileName;
    protected CSaveParameter m_Data;

    public string GetFileName() {
        return m_FileName;
    }
    public CSaveParameter GetData() {
        return m_Data;
    }
    public string GetJsonData() {
        // Stamps every written object with "1.0.0", the value that CreateData's version check
        // expects.
        m_Data.version = "1.0.0";
        return CHTLoadResourceManager.GetInstance().Serialize(m_Data, "CSaveDataBase::GetJsonData()");
    }
    public void SetJsonData<T>(string a_Json) where T : CSaveParameter {
        // Replaces the held object instead of filling it, so any reference taken earlier from
        // GetData goes stale.
        m_Data = CHTLoadResourceManager.GetInstance().Deserialize<T>(a_Json, "CSaveDataBase::SetJsonData()");
    }
}
