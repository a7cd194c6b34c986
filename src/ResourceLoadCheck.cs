/*
 * Stress test for the resource manager, driven by m_step one step per frame. It loads a resource,
 * polls until it is loaded, logs its table data and repeats. After the load loop it calls Unload
 * on the last handle repeatedly. OnGUI shows the current step and handle.
 */
using UnityEngine;

public class ResourceLoadCheck : MonoBehaviour {
	
	private int		m_step		= 0;
	private int		m_handle	= 0;
	private string 	m_str		= null;
	private int m_LoadCount		= 0;
	
	void Update() {
		
		switch( m_step ) {
			case 0:
				m_handle = CMonoSingleton<CResourceManager>.Instance.Load( 12, 6 );
				Debug.Log( "handle:" + m_handle );
				
				m_step++; break;
			
			case 1:
				if( CMonoSingleton<CResourceManager>.Instance.IsLoadEnd( m_handle ) ) {
					m_step++;
				}
				break;
			
			case 2:
				m_str = CMonoSingleton<CResourceManager>.Instance.GetTableData( m_handle );
				Debug.Log( m_str );
				m_step++;
				break;
			
			case 3:
				// m_LoadCount runs from 0 to 10 here, so the load, wait and log cycle runs 11
				// times before moving on.
				if( m_LoadCount < 10 ) {
					m_LoadCount++;
					m_step = 0;
				} else {
					Debug.Log( "Read End!!" );
					m_LoadCount = 0;
					m_step++;
				}
				break;
			
			case 4:
				// The count was reset to 0 above, so <= 10 makes this step call Unload 11 times;
				// case 5 then adds one more.
				if( m_LoadCount <= 10 ) {
					m_LoadCount++;
					CMonoSingleton<CResourceManager>.Instance.Unload( m_handle );
				} else {
					m_step++;
				}
				break;
			
			case 5:
				CMonoSingleton<CResourceManager>.Instance.Unload( m_handle );
				m_step++;
				break;
				
		}
		
	}
	
	void OnGUI() {
		GUI.Label( new Rect( 10, 100, 200, 100 ), m_step.ToString() );
		GUI.Label( new Rect( 10, 120, 200, 100 ), m_handle.ToString() );
	}
}
