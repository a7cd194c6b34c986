/*
 * Shows the selected idol as a 2D texture rather than a model. Load uses isLoading to keep one
 * load at a time and runs LoadCoroutine. That coroutine reads character resource data through
 * JsonSetup and builds a texture name from the character and class IDs. It then loads that texture
 * into charaTexture and releases the one shown before. Show and Hide fade the texture's alpha.
 */
using UnityEngine;
using System.Collections;

public class CStageSelectCharacter2D : MonoBehaviour {

	public CCharaResource.CDataList m_ChrResource { get; private set; }

	[SerializeField] private UITexture charaTexture;

	bool isLoading = false;

	/// <summary>
	/// Handle of the texture on display; it stays null until the first load finishes.
	/// </summary>
	int? texHandle = null;

	public void Load ( System.Action Callback ) {

		if (isLoading) {
			return;
		}
		
		isLoading = true;
		
		if (Callback == null) {
			
			Callback = () => 
				
			{
				Debug.LogError ("Callback = null");
				return;
			};
		}

		StartCoroutine (LoadCoroutine (Callback));

	}

	IEnumerator LoadCoroutine(System.Action Callback) {
						
		CAsGetMyCharacter currentIdolParam = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam ();

		var charaID = currentIdolParam.mst_character_id;
		var classID = currentIdolParam.mst_class_id;

		// Same lookup as the 3D version: the first matching resource wins, and the result is null
		// if none matches.
		yield return StartCoroutine (JsonSetup (1, (int hRsrc) =>
		{
			string pstData = CMonoSingleton<CResourceManager>.Instance.GetTableData(hRsrc);
			CCharaResource[] mst = CHTLoadResourceManager.GetInstance().Deserialize<CCharaResource[]>( pstData, "(CStageSelectCharacter)CMusicSelectMain::Update()" );
			
			for (int j = 0; j < mst.Length; j++) {
				
				m_ChrResource = mst[j].GetDataList (charaID, classID);
				
				if (m_ChrResource != null) {
					
					break;
				}
			}
			
			
		}));

		// For example, charaID 5 with class 2 gives "04_knk_JC_00"; IDs without a short name or
		// class code leave that part empty.
		string texName = (charaID - 1).ToString ("00") + "_" + GetCharaShortName (charaID) + "_" + GetClassName (classID) + "_" + "00";

		int data_id = CMonoSingleton<CResourceManager> .Instance.FindResourceID( 2, texName );
		int hRes = CMonoSingleton<CResourceManager>.Instance.Load ( 2, data_id );
		while(!CMonoSingleton<CResourceManager>.Instance.IsLoadEnd(hRes))
			yield return null;
		
		charaTexture.mainTexture = CMonoSingleton<CResourceManager>.Instance.GetData( hRes ) as Texture;
		// The old texture is unloaded only after the new one is assigned, so charaTexture never
		// refers to a released texture.
		if (texHandle.HasValue)
			CMonoSingleton<CResourceManager>.Instance.Unload(texHandle.Value);
		texHandle = hRes;
		
		isLoading = false;
		Callback ();

	}


	
	/// <summary>
	/// Maps class IDs 1 to 3 to codes; any other value gives an empty string.
	/// </summary>
	string GetClassName (int mst_class_id) {

		switch (mst_class_id) {
		case 1:return "JS";
		case 2:return "JC";
		case 3:return "JK";
		default:return string.Empty;
		}

	}

	string GetCharaShortName (int mst_character_id) {


		// Only IDs 1, 5, 7, 8 and 9 have short names.
		switch (mst_character_id) {
		case 1:return "kmi";
		case 2:return string.Empty;
		case 3:return string.Empty;
		case 4:return string.Empty;
		case 5:return "knk";
		case 6:return string.Empty;
		case 7:return "sei";
		case 8:return "ktm";
		case 9:return "yka";
		case 10:return string.Empty;
		case 11:return string.Empty;
		case 12:return string.Empty;
		default:return string.Empty;
		}
	}


	/// <summary>
	/// Raises alpha by frame time each frame; the last step can overshoot 1 (0.98 + 0.05 = 1.03),
	/// so alpha is set to exactly 1 after the loop.
	/// </summary>
	public IEnumerator  Show(float time){
		
		var alpha = 0f;
		
		while (alpha < 1f) {
			
			alpha += Time.deltaTime / time;

		 	charaTexture.color = new Color (1f, 1f, 1f, alpha);

			yield return null;
			
		}
		
		charaTexture.color = new Color (1f, 1f, 1f, 1f);
	}
	
	/// <summary>
	/// Mirror of Show: alpha falls to zero or below, then is set to exactly 0.
	/// </summary>
	public IEnumerator  Hide(float time){
		
		var alpha = 1f;
		
		while (alpha > 0f) {
			
			alpha -= Time.deltaTime / time;

			charaTexture.color = new Color (1f, 1f, 1f, alpha);
			
			yield return null;
			
		}
		
		charaTexture.color = new Color (1f, 1f, 1f, 0f);
		
	}
	
	
	/// <summary>
	/// Same load, callback, unload sequence as the 3D version; the handle is released right after
	/// Callback returns.
	/// </summary>
	IEnumerator  JsonSetup ( int dataID, System.Action<int> Callback)
	{
		int hRsrc= CMonoSingleton<CResourceManager>.Instance.Load(11,dataID);
		
		while(!CMonoSingleton<CResourceManager>.Instance.IsLoadEnd(hRsrc))
			yield return null;
		
		Callback (hRsrc);
		
		CMonoSingleton<CResourceManager>.Instance.Unload(hRsrc);
	}
}
