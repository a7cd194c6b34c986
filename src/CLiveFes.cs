/*
 * Rebuilds the festival panel's icons from the shared event list, cloning a template icon for each
 * event and stacking the copies downward.
 */
using UnityEngine;

/// <summary>
/// ライブフェス
/// </summary>
public class CLiveFes : CWindowBase
{
	[SerializeField]
	private GameObject m_IconRoot;
	[SerializeField]
	private GameObject m_Icon;
    [SerializeField]
    private GameObject m_NoneEventWindow;	// 開催中のイベントがないとき

	public void Setup()
	{
        // Walks the children backwards and keeps the template m_Icon; detaching each child lets
        // childCount shrink at once, because Destroy takes effect later.
        for( int i = m_IconRoot.transform.childCount - 1; i >= 0 ; --i )
        {
            Transform nowChild = m_IconRoot.transform.GetChild(i);
            if( !nowChild.gameObject.Equals ( m_Icon ) ) { 
                nowChild.parent = null; // リストの後ろから消すため、親子関係から切る
                Destroy( nowChild.gameObject );
            }
        }

		CEventParam EventParam = CMonoSingleton<CParamManager>.Instance.m_EventParam;
        if ( EventParam.m_EventList.Count == 0 ) { 
            m_NoneEventWindow.SetActive( true );    // 開催中のイベントがない場合
            return; 
        }

		for( int i = 0; i < EventParam.m_EventList.Count; ++i )
		{
			GameObject obj = Instantiate(m_Icon) as GameObject;
			obj.GetComponent<CEventIcon>().Setup( EventParam.m_EventList[i] );

			Transform tra = obj.GetComponent<Transform>();
			tra.parent = m_IconRoot.transform;
			tra.localPosition = Vector3.zero;
			tra.localRotation = Quaternion.identity;
			tra.localScale = Vector3.one;
			obj.SetActive(true);
			Vector3 pos = new Vector3();
			pos.x = 55;
			// The icons are 125 units apart starting at y=115: index 0 is at 115, 1 at -10 and 2
			// at -135.
			pos.y = 115 - 125 * i;
			pos.z = 0;
			tra.localPosition = pos;
		}
	}
}
