/*
 * Binds one save file name to the parameter object that CSaveDataManager reads into and writes
 * from.
 */
using UnityEngine;

using System;

/// <summary>
/// セーブデータ
/// </summary>
public class CSaveData<T> : CSaveDataBase where T : CSaveParameter
{
    public CSaveData(String a_FileName, T a_Data) {
        m_FileName = a_FileName;
        m_Data = a_Data;
    }
}
