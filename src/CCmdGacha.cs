/*
 * Script commands that copy gacha-scene data into the script's variable arrays or start a UI
 * animation. Most of them read the scene object kept in m_ScriptParam.m_ADV and do nothing when it
 * is not a CGachaWait. From it they take JSON text, model resource IDs or production data. Results
 * go to m_iVarArray, or to m_sVarArray for one string, at indices the script supplies, and each
 * write is guarded by a check that the index is below the int array's length. Every command
 * returns -1.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// ガシャライブシーン制御用コマンド部分
/// </summary>
internal static class CCmdGacha
{
    private static Dictionary<string,int> m_CommonActionTag;
    /// <summary>
    /// ガシャライブシーンのステータスを取得
    /// </summary>
    public static int CmdGetGachaSceneState(ref CScriptEngine.stCmdParam a_CmdParam,int a_iIntDataIndex)
    {
        // Copies m_ScriptSceneType into the chosen int variable; an index at or past the array
        // length, or a scene object that is not a CGachaWait, leaves the variable unchanged.
        int iState = -1;

        if (a_iIntDataIndex < a_CmdParam.m_iVarArray.Length)
        {
            CGachaWait wait = a_CmdParam.m_ScriptParam.m_ADV as CGachaWait;
            if (wait != null)
            {
                a_CmdParam.m_iVarArray[a_iIntDataIndex] = wait.m_ScriptSceneType;
            }
        }
        return iState;
    }
    /// <summary>
    /// リソースのパラメーターをとる
    /// </summary>
    public static int CmdGetGachaWaitResourceInt(ref CScriptEngine.stCmdParam a_CmdParam, int a_iIntDataIndex, string a_sTag)
    {
        int iState = -1;

        if (a_iIntDataIndex < a_CmdParam.m_iVarArray.Length)
        {
            CGachaWait wait = a_CmdParam.m_ScriptParam.m_ADV as CGachaWait;
            if (wait != null)
            {
                // The object JSON is parsed again on every call into a string-keyed dictionary.
                // (int) is an unboxing cast, so the value under a_sTag must be stored as a boxed
                // int, and the dictionary indexer throws KeyNotFoundException for a tag that is
                // absent.
                var l_tdata = CHTLoadResourceManager.GetInstance().Deserialize<object>(wait.m_sObjJson, "CCmdGacha::CmdGetGachaWaitResourceInt()") as Dictionary<string, object>;
                a_CmdParam.m_iVarArray[a_iIntDataIndex] = (int)l_tdata[a_sTag];
            }
        }
        return iState;
    }
    /// <summary>
    /// リソースのオブジェクトのパラメーターを取る
    /// </summary>
    public static int CmdGetGachaWaitResourceObject(ref CScriptEngine.stCmdParam a_CmdParam,int a_ObjIndex, int a_iIntDataIndex, int a_iStrDataIndex)
    {
        int iState = -1;
        if (a_iIntDataIndex < a_CmdParam.m_iVarArray.Length)
        {
            CGachaWait wait = a_CmdParam.m_ScriptParam.m_ADV as CGachaWait;
            if (wait != null)
            {
                // Reads the same JSON, this time typed as CGachaWaitResource. Entry a_ObjIndex of
                // ObjList gives its ID to the int variable and its Attach string to the string
                // variable.
                var l_tdata = CHTLoadResourceManager.GetInstance().Deserialize<CGachaWaitResource>(wait.m_sObjJson, "CCmdGacha::CmdGetGachaWaitResourceObject()");
                a_CmdParam.m_iVarArray[a_iIntDataIndex] = l_tdata.ObjList[a_ObjIndex].ID;
                a_CmdParam.m_sVarArray[a_iStrDataIndex] = l_tdata.ObjList[a_ObjIndex].Attach;
            }
        }
        return iState;
    }
    /// <summary>
    /// キャラクター用リソースを取る
    /// </summary>
    public static int CmdGetCharaResourceInt(ref CScriptEngine.stCmdParam a_CmdParam, int a_iIntDataIndex,string a_sTag)
    {
        int iState = -1;

        if (a_iIntDataIndex < a_CmdParam.m_iVarArray.Length)
        {
            CGachaWait wait = a_CmdParam.m_ScriptParam.m_ADV as CGachaWait;
            int l_iResID = 0;
            if (wait != null)
            {
                // Maps the part tag to a slot of m_iModelResID: Head 0, Body 1, Foot 2, Acc1 3,
                // Acc2 4. For example, Foot writes m_iModelResID[2]; any other tag matches no case
                // and writes 0.
                switch (a_sTag)
                {
                    case "Head":
                        l_iResID = wait.m_iModelResID[0];
                        break;
                    case "Body":
                        l_iResID = wait.m_iModelResID[1];
                        break;
                    case "Foot":
                        l_iResID = wait.m_iModelResID[2];
                        break;
                    case "Acc1":
                        l_iResID = wait.m_iModelResID[3];
                        break;
                    case "Acc2":
                        l_iResID = wait.m_iModelResID[4];
                        break;
                }
                a_CmdParam.m_iVarArray[a_iIntDataIndex] = l_iResID;
            }
        }
        return iState;
    }
    /// <summary>
    /// メッセージリソースを取る
    /// </summary>
    public static int CmdGetGachaWaitMsgResourceInt(ref CScriptEngine.stCmdParam a_CmdParam, int a_iMsgIndex,int a_iVoiceCueIndex, int a_iSpeakerIndex, int a_iVoiceFileIndex, int a_iLipFileIndex)
    {
        int iState = -1;

        // All five target indices must fit the int array before anything is written.
        if (a_iMsgIndex < a_CmdParam.m_iVarArray.Length 
            && a_iVoiceCueIndex < a_CmdParam.m_iVarArray.Length
            && a_iSpeakerIndex < a_CmdParam.m_iVarArray.Length 
            && a_iVoiceFileIndex < a_CmdParam.m_iVarArray.Length
            && a_iLipFileIndex < a_CmdParam.m_iVarArray.Length)
        {
            CGachaWait wait = a_CmdParam.m_ScriptParam.m_ADV as CGachaWait;
            if (wait != null)
            {
                // The speaker ID is taken from the message resource as a whole, while the other
                // four values come from one entry of MsgList.
                CGachaWaitMsgResource l_MsgResource = CHTLoadResourceManager.GetInstance().Deserialize<CGachaWaitMsgResource>(wait.m_sMsgJson, "CCmdGacha::CmdGetGachaWaitMsgResourceInt()");
                a_CmdParam.m_iVarArray[a_iSpeakerIndex] = l_MsgResource.SpeakerID;
                int l_iLength = l_MsgResource.MsgList.Length;
                // Random.Range with int arguments excludes the upper bound, so with three messages
                // the index is 0, 1 or 2; MsgList needs at least one entry. The message, voice
                // cue, voice file and lip file all come from this one entry, so they stay matched.
                int l_iRandomNum = Random.Range(0, l_iLength);
                a_CmdParam.m_iVarArray[a_iMsgIndex] = l_MsgResource.MsgList[l_iRandomNum].MsgID;
                // The voice cue is stored one lower than in the data; for example, a VoiceCueID of
                // 5 is written as 4.
                a_CmdParam.m_iVarArray[a_iVoiceCueIndex] = l_MsgResource.MsgList[l_iRandomNum].VoiceCueID-1;
                a_CmdParam.m_iVarArray[a_iVoiceFileIndex] = l_MsgResource.MsgList[l_iRandomNum].VoiceFileID;
                a_CmdParam.m_iVarArray[a_iLipFileIndex] = l_MsgResource.MsgList[l_iRandomNum].LipFileID;
            }
        }
        return iState;
    }
    /// <summary>
    /// 現時点のPの取っているIDを取る
    /// </summary>
    public static int CmdGetCharaClassInt(ref CScriptEngine.stCmdParam a_CmdParam,int a_iCharaIDIndex,int a_iClassIDIndex)
    {
        int iState = -1;

        if (a_iCharaIDIndex < a_CmdParam.m_iVarArray.Length
            && a_iClassIDIndex < a_CmdParam.m_iVarArray.Length)
        {
            // Reads the currently selected idol from CParamManager, not from m_ADV, so this
            // command does not depend on the scene object.
            a_CmdParam.m_iVarArray[a_iCharaIDIndex] = CParamManager.Instance.m_IdolParam.GetSelectIdolParam().mst_character_id;
            a_CmdParam.m_iVarArray[a_iClassIDIndex] = CParamManager.Instance.m_IdolParam.GetSelectIdolParam().mst_class_id;
        }
        return iState;
    }
    /// <summary>
    /// ガシャライブキャラクターモーションを取る
    /// </summary>
    public static int CmdGetGachaCharaMotionInt(ref CScriptEngine.stCmdParam a_CmdParam,int a_iCharaID, int a_iClassID, int a_iMotIDIndex)
    {
        int iState = -1;

        if (a_iMotIDIndex < a_CmdParam.m_iVarArray.Length )
        {
            CGachaWait wait = a_CmdParam.m_ScriptParam.m_ADV as CGachaWait;
            if (wait != null)
            {
                // Production data is looked up by both character and class ID; a null result
                // leaves the variable unchanged.
                CGachaProductionResource.CCommonDataList.CGachaCharaDataList l_CommonData = wait.m_ProductionJson.GetCharaDataList(a_iCharaID,a_iClassID);
                if (l_CommonData != null)
                {
                    a_CmdParam.m_iVarArray[a_iMotIDIndex] = l_CommonData.Motion;
                }
            }
        }
        return iState;
    }
    /// <summary>
    /// ガシャUIのインアニメーションを再生する
    /// </summary>
    public static int CmdPlayGachaInAnim(ref CScriptEngine.stCmdParam a_CmdParam)
    {
        int iState = -1;
        CGachaWait wait = a_CmdParam.m_ScriptParam.m_ADV as CGachaWait;
        if (wait != null)
        {
            // Starts the gacha in-animation on the scene object and returns at once; nothing here
            // waits for it to finish.
            wait.StartGachaInUIAnimation();
        }
        return iState;
    }
    /// <summary>
    /// ガシャライブキャラクターカメラモーションを取る
    /// </summary>
    public static int CmdGetGachaCameraMotionInt(ref CScriptEngine.stCmdParam a_CmdParam, int a_iCharaID, int a_iClassID, int a_iMotIDIndex)
    {
        int iState = -1;

        if (a_iMotIDIndex < a_CmdParam.m_iVarArray.Length)
        {
            CGachaWait wait = a_CmdParam.m_ScriptParam.m_ADV as CGachaWait;
            if (wait != null && wait.m_ObjJsonList != null)
            {
                // Scans m_ObjJsonList in order and takes the camera motion of the first entry
                // whose ClassID matches; when no entry matches, the variable stays unchanged.
                for (int i = 0; i < wait.m_ObjJsonList.Length; i++)
                {
                    if (wait.m_ObjJsonList[i].ClassID == a_iClassID)
                    {
                        a_CmdParam.m_iVarArray[a_iMotIDIndex] = wait.m_ObjJsonList[i].CamMotID;
                        break;
                    }
                }
            }
        }
        return iState;
    }
    /// <summary>
    /// ガシャライブキャラクターモーフを取る
    /// </summary>
    public static int CmdGetGachaCharaMorphInt(ref CScriptEngine.stCmdParam a_CmdParam, int a_iCharaID, int a_iClassID, int a_iMorphIDIndex)
    {
        int iState = -1;

        if (a_iMorphIDIndex < a_CmdParam.m_iVarArray.Length)
        {
            CGachaWait wait = a_CmdParam.m_ScriptParam.m_ADV as CGachaWait;
            if (wait != null)
            {
                // Same lookup as CmdGetGachaCharaMotionInt, writing Morph instead of Motion.
                CGachaProductionResource.CCommonDataList.CGachaCharaDataList l_CommonData = wait.m_ProductionJson.GetCharaDataList(a_iCharaID, a_iClassID);
                if (l_CommonData != null)
                {
                    a_CmdParam.m_iVarArray[a_iMorphIDIndex] = l_CommonData.Morph;
                }
            }
        }
        return iState;
    }
}
