/*
 * Builds a 3D model of the currently selected idol under a parent transform and poses it for the
 * stage-select screen. Load starts LoadCoroutine, which reads two tables through JsonSetup and
 * fills a CCharacter.CSetupParameter. It then attaches the character through CActorManager and
 * waits for it to finish loading. After that it applies face, hand and motion and aims the camera
 * and the eyes. The isLoading flag keeps only one load in flight, and Show and Hide just toggle
 * the parent after a delay.
 */
using UnityEngine;
using System.Collections;

public class CStageSelectCharacter : MonoBehaviour {

	/// <summary>
	/// Attach point for the model: its name becomes the attach node name, and its first child is
	/// destroyed on each Load.
	/// </summary>
	[SerializeField] private Transform parent;
	[SerializeField] private GameObject camera;
	bool m_bRenderingStart = false;
	private CActorBase[] m_BackupRenTexObj;
	public CCharaResource.CDataList m_ChrResource { get; private set; }

	/// <summary>
	/// Set in Load and cleared at the end of LoadCoroutine; while it is true, further Load calls
	/// return at once and their callbacks never run.
	/// </summary>
	bool isLoading = false;

	/// <summary>表示するアイドルのID</summary>
	public int m_IdolID { get; private set; }

	/// <summary>アイドルのUIファイル名</summary>
	public string m_FileName { get; private set; }

	/// <summary>
	/// 表示するアイドルを決めてモデルを読む
	/// </summary>
	public void Setup( int a_IdolID, string a_FileName ) {

		// These two values are only stored; the loading below reads the selected idol from
		// CParamManager instead.
		m_IdolID = a_IdolID;
		m_FileName = a_FileName;
		Load( delegate { } );
	}

	public void  Load ( System.Action Callback) {

		if (isLoading) {
			return;
		}

		isLoading = true;
		
		if (Callback == null) {
			
			// A null callback is swapped for one that logs an error, so the final Callback() in
			// LoadCoroutine never calls null.
			Callback = () => 
				
			{
				Debug.LogError ("Callback = null");
				return;
			};
		}

		if (parent.childCount > 0) {

			// Only the first child is removed, and Destroy takes effect after the current frame's
			// update.
			Destroy (parent.GetChild (0).gameObject);

		}

		StartCoroutine (LoadCoroutine (Callback));





	}

	IEnumerator LoadCoroutine(System.Action Callback) {
						
		CAsGetMyCharacter currentIdolParam = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam ();

		// The first CCharaResource whose GetDataList matches the character and class wins; if none
		// matches, m_ChrResource ends up null.
		yield return StartCoroutine (JsonSetup (1, (int hRsrc) =>
		{
		string pstData = CMonoSingleton<CResourceManager>.Instance.GetTableData(hRsrc);
		CCharaResource[] mst = CHTLoadResourceManager.GetInstance().Deserialize<CCharaResource[]>( pstData, "(CStageSelectCharacter)CMusicSelectMain::Update()" );
				
		for (int j = 0; j < mst.Length; j++) {

			m_ChrResource = mst[j].GetDataList (currentIdolParam.mst_character_id, currentIdolParam.mst_class_id);
					
			if (m_ChrResource != null) {
						
				break;
			}
		}


}));

		CHomeActionList.CActionList currentIdolActionList = null;
		// currentIdolActionList becomes the first entry whose IdolID equals the master character
		// ID.
		yield return StartCoroutine (JsonSetup (4, (int hRsrc) =>
				{
				string pstData = CMonoSingleton<CResourceManager>.Instance.GetTableData(hRsrc);
				CHomeActionList mst = CHTLoadResourceManager.GetInstance().Deserialize<CHomeActionList>( pstData, "(CStageSelectCharacter)CHome::JsonSetup()" );

				foreach (CHomeActionList.CActionList action in mst.HomeActionList) {

					if (action.IdolID == currentIdolParam.mst_character_id) {
						
						currentIdolActionList = action;

						break;
					}

				}

}));

		CActorManager ActorManager = CMonoSingleton<CActorManager>.Instance;
		
		CCharacter ActorChara = ActorManager.CreateActorComponent<CCharacter>();
		
		int[] iSelectIdolResourceID = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolResourceID();
		int[] iColorList			= CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolWearColorID( currentIdolParam.usr_character_id, currentIdolParam.mst_class_id );
		
		CCharacter.CSetupParameter setup_param = new CCharacter.CSetupParameter();
		setup_param.Create();
		// Class IDs start at one while ClassData is indexed from zero, so mst_class_id 3 reads
		// ClassData[2]; the same zero-based value goes into m_uiClassNum.
		int classID =  currentIdolParam.mst_class_id - 1;

		for ( int i = 0; i < iSelectIdolResourceID.Length; i ++ ) {
			setup_param.m_iModelIDList[i] = iSelectIdolResourceID[i];
		}

		// The loop is bounded by the setup list's length, so iColorList must hold at least that
		// many entries.
		for ( int i = 0; i < setup_param.m_iColorIDList.Length; i ++ ) {
			setup_param.m_iColorIDList[i] = iColorList[i];
		}

		setup_param.m_iCategory 			= 1;
		setup_param.m_iMstIdolID			= currentIdolParam.mst_character_id;
		setup_param.m_iVoiceID				= currentIdolActionList.VoicePackID;
		setup_param.m_iLipID				= currentIdolActionList.ClassData[ classID ].LipPackID;
		setup_param.m_iMorphID				= currentIdolActionList.ClassData[classID].MorphPackID;
		setup_param.m_uiClassNum			= (uint)classID;
		setup_param.m_iMusicMotionID		= currentIdolActionList.ClassData[ classID ].MotCtrlID;
		
		// アタッチノードの設定.
		setup_param.m_sAttachNodeName = this.parent.name;
		
		// アクセサリー設定.
		ActorChara.SetAccPartsID( CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolEquipAccessoryPartID() );
		
		// キャラクターアタッチ.
		ActorManager.AttachMainCharacter( ActorChara, setup_param );
		
		
		// 最後にセットアップが終わるまで待つ.
		CCharacter Character = ActorManager.GetMainCharacter<CCharacter>();

		// The morphs and motion below need the loaded model, so this polls once per frame until
		// loading ends.
		while ( Character.IsLoadEnd() == false  ) {
			yield return null;
		}

		int iMotionID   = currentIdolActionList.ClassData[ classID ].DefActionData.MotionID;
		int iFaceID 	= currentIdolActionList.ClassData[ classID ].DefActionData.FaceID;
		int iLeftHandID = currentIdolActionList.ClassData[ classID ].DefActionData.LeftHandID;
		int iRightHandID= currentIdolActionList.ClassData[ classID ].DefActionData.RightHandID;
		
		Character.m_MorphFace.Set( iFaceID, 0.2f );
		Character.m_MorphHand.Set( iLeftHandID, iRightHandID, 0.5f );

		var mot = Character.GetMusicMotion();

		if (mot != null) {
			mot.ChangeMotion( iMotionID, 0.5f );
		}



		Character.SetActive ( true );

		if (mot != null) {
			mot.PlayMotion();
		}


		
		// Places the camera at head height less a fixed offset, and the eyes then follow the
		// camera, so the idol looks toward it.
		Vector3 VecPos   = camera.transform.position;
		VecPos.y = CMonoSingleton<CActorManager>.Instance.GetMainCharacter<CCharacter>().GetHeadPos().y - 0.00336995f;
		camera.transform.position = VecPos;
		
		Character.m_EyeController.FollowObject( camera, 0.0f, 0, true );
		
		Character.SetActiveAutoBlink( true );

		// Cleared before the callback runs, so the callback may start a new Load.
		isLoading = false;
		Callback ();

	}


	
	/// <summary>
	/// Loads a table, waits for it, passes the handle to Callback and then unloads it, so Callback
	/// must read the data before returning; both table reads in LoadCoroutine rely on this.
	/// </summary>
	IEnumerator  JsonSetup ( int dataID, System.Action<int> Callback)
	{
		int hRsrc= CMonoSingleton<CResourceManager>.Instance.Load(11,dataID);
		
		while(!CMonoSingleton<CResourceManager>.Instance.IsLoadEnd(hRsrc))
			yield return null;
		
		Callback (hRsrc);

		CMonoSingleton<CResourceManager>.Instance.Unload(hRsrc);
	}

	/// <summary>
	/// Waits about time seconds by counting alpha up by frame time (time 0.5 at 60 fps is about 30
	/// frames), then activates the parent; alpha drives nothing else.
	/// </summary>
	public IEnumerator  Show(float time){
	
		var alpha = 0f;

		while (alpha < 1f) {

			alpha += Time.deltaTime / time;

			yield return null;

		}

		parent.gameObject.SetActive (true);
	}

	/// <summary>
	/// Same counted wait in reverse, then the parent is deactivated.
	/// </summary>
	public IEnumerator  Hide(float time){
		
		var alpha = 1f;
			
		while (alpha > 0f) {
			
			alpha -= Time.deltaTime / time;

			yield return null;
				
		}

		parent.gameObject.SetActive (false);

	}
}
