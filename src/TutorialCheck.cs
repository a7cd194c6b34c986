using UnityEngine;
using System.Collections;

public class TutorialCheck : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// The tutorial table is resident, which only the title's path requests otherwise.
		CMonoSingleton<CTableManager>.Instance.LoadRequest( CTableManager.eTABLE_TYPE.eTUTORIAL_RESOURCE );
	}
	
	// Update is called once per frame
	void Update () {
		// A new run starts only once the previous tutorial reports it has ended, so runs never
		// overlap.
		if( Input.GetKeyDown( KeyCode.A ) && CMonoSingleton<CTutorialMain>.Instance.IsEnd() ) {
			StartCoroutine(TutorialExec(1));
		}
	}
	
	// テスト
	private IEnumerator TutorialExec( int a_iScene ) {
		
		// ハンドルで管理
		CMonoSingleton<CTutorialMain>.Instance.TutorialLoad( a_iScene, 1 );
		// Loading must finish before TutorialStart, which receives the same scene and 1.
		while( !CMonoSingleton<CTutorialMain>.Instance.IsEnd() ) {
			yield return null;
		}
		CMonoSingleton<CTutorialMain>.Instance.TutorialStart( a_iScene, 1 );
	}
}
