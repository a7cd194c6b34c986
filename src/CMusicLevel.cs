/*
 * Shows a level as a row of stars. The first a_Level sprites get the yellow star and the rest get
 * the grey one, so level 3 out of 5 shows three yellow stars.
 */
using UnityEngine;

public class CMusicLevel : MonoBehaviour {
	
	[SerializeField] private UISprite[] m_LevelObj;

	public void SetLevel( int a_Level )
	{
		for( int index=0; index < m_LevelObj.Length; ++index )
		{		//黄色星
			if( index<a_Level )
				m_LevelObj[index].spriteName = "tex_07acti_dificon_01";
			//灰色星
			else
				m_LevelObj[index].spriteName = "tex_07acti_dificon_02";
		}
	}
}
