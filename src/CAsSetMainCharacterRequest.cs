/*
 * Sets a character as the main character with a chosen class, then updates the player and idol
 * parameters and the saved append data with the new selection. SetArg stores the idol id and class
 * id that GetRequest sends after the session. Success acts only on a CAsSetMainCharacter reply
 * with code 10000.
 */
using System;
using UnityEngine;
using Ucss;

public class CAsSetMainCharacterRequest : CRequestBase
{
	private string m_sIdolID = null;
	private int m_iClassID = new int();

    public CAsSetMainCharacterRequest() : base()
    {
		
    }
	
	public override AMFRequest GetRequest()
	{
		object[] pParams = new object[]
		{
			GetSession(),
			m_sIdolID,
			m_iClassID,
		};
		
		return new AMFRequest("CharacterService.setMainCharacter", pParams, string.Empty);
 	}
	
	//--------------------------------------------
	// Argment
	//--------------------------------------------
	
	public void SetArg( string a_sIdolID, int a_iClassID )
	{
		m_sIdolID = a_sIdolID;
		m_iClassID = a_iClassID;
	}
	
	//--------------------------------------------
	// Response
	//--------------------------------------------
	
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		CAsSetMainCharacter pAsSetMainCharacter = a_result.value as CAsSetMainCharacter;
		if(pAsSetMainCharacter == null)	return ;
		
		if(a_result.code != 10000)	return ;

        // Any exception from the tracking call is swallowed, so it cannot stop the parameter and
        // save updates that follow.
        try
        {
            CPartyTrack.SendPartyTrack(CPartyTrack.PARTYTRACK_TYPE.IDOL_CLASS_OPEN);
        }
        catch (Exception)
        {
        }
		
        CMonoSingleton<CParamManager>.Instance.m_PlayerParam.SetMainCharacter(pAsSetMainCharacter.usr_character_id);

        // The selected idol's object gets the class id from the reply and is stored back, and that
        // class id then goes into the save data.
        CAsGetMyCharacter param1 = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
        param1.mst_class_id = pAsSetMainCharacter.mst_class_id;
        CMonoSingleton<CParamManager>.Instance.m_IdolParam.SetSelectIdolParam(param1);


        // The append data is loaded from storage before it is read, so the selection written below
        // is applied to the stored copy.
        CMonoSingleton<CSaveDataManager>.Instance.Load<CAppEndParameter>(CSaveDataManager.eDATA_TYPE.eAPPEND_DATA);
        CAppEndParameter objPram = CMonoSingleton<CSaveDataManager>.Instance.GetData<CAppEndParameter>(CSaveDataManager.eDATA_TYPE.eAPPEND_DATA);
        if (objPram == null) {
            objPram = new CAppEndParameter();
        }
        objPram.selectCharaID = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetSelectIdolMstID();
        objPram.selectClassID = param1.mst_class_id;
        CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eAPPEND_DATA);
    }
}
