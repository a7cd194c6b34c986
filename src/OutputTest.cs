/*
 * Keyboard test for user save data: A saves and S loads. W raises musicVolume on the data
 * currently held. OnGUI draws playerID and musicVolume whenever the save manager returns user
 * data.
 */
using UnityEngine;

public class OutputTest : MonoBehaviour {
	
	void Update () {
		if( Input.GetKeyUp(KeyCode.A) ) {
			CMonoSingleton<CSaveDataManager>.Instance.Save( CSaveDataManager.eDATA_TYPE.eUSER_DATA );
		}
		
		if( Input.GetKeyUp(KeyCode.S) ) {
			CMonoSingleton<CSaveDataManager>.Instance.Load<CUserParameter>( CSaveDataManager.eDATA_TYPE.eUSER_DATA );
		}
		
		CUserParameter user = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>( CSaveDataManager.eDATA_TYPE.eUSER_DATA );
		
		if( Input.GetKeyUp(KeyCode.Q) ) {
			Debug.Log ("aaa");
		}
		
		// W is ignored while GetData returns null, so no key press acts on missing data.
		if( Input.GetKeyUp(KeyCode.W) && user != null ) {
			user.musicVolume++;
		}
	}
	
	void OnGUI () {
		CUserParameter user = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>( CSaveDataManager.eDATA_TYPE.eUSER_DATA );
		
		if( user != null ) {
			// A new style is built on each OnGUI call, giving both labels large white text.
			GUIStyle g = new GUIStyle ();
			g.fontSize = 60;
			g.normal.textColor = Color.white;
			GUI.Label( new Rect( 10, 250, 300, 500 ), user.playerID.ToString(), g );
			GUI.Label( new Rect( 10, 300, 300, 500 ), user.musicVolume.ToString(), g );
		}
		
	}
}
