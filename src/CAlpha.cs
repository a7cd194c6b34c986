/*
 * Each LateUpdate, sets the alpha of every UISprite cached from this object and its children to
 * m_Alpha.
 */
using UnityEngine;

public class CAlpha : MonoBehaviour {
	public float m_Alpha;
	private UISprite[] m_SpriteList;
	// Use this for initialization
	void Start () 
	{
		UpdateUISpriteList();
	}


	/// <summary>
	/// The list is only read at Start, so sprites added later keep their own alpha until this is
	/// called again.
	/// </summary>
	public void UpdateUISpriteList()
	{
		m_SpriteList = gameObject.GetComponentsInChildren<UISprite>();
	}
	
	void LateUpdate()
	{
		if(m_SpriteList != null)
		{
			for( int i = 0; i < m_SpriteList.Length; ++i)
			{
				m_SpriteList[i].alpha = m_Alpha;
			}
		}
	}

}
