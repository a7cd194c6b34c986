/*
 * Adds component T to each active object in its own hierarchy, itself included, whose name matches
 * KeyName plus at least one more character. Objects that already have a T are skipped. Start runs
 * this once, so KeyName must be set before then.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class CKeyNameAttachComponent<T> : MonoBehaviour
{
	protected string m_KeyName = string.Empty;

    public string KeyName
	{
		get{ return m_KeyName; }
		set{ m_KeyName = value; }
	}

    private void Start()
	{
		AddComponent();
	}

	private void Update()
	{

	}

	public void AddComponent()
	{
		if( m_KeyName.Length == 0 )
			return;
		
		Transform[] transforms = GetComponentsInChildren<Transform>();
		foreach( Transform transform in transforms )
		{
			// KeyName is an unanchored regular expression, so "Btn" matches "Btn01" and "MyBtnA"
			// but not "Btn".
			if( Regex.IsMatch( transform.name, m_KeyName + ".+" ) == true )
			{
				if( transform.gameObject.GetComponent( typeof( T ) ) == null )
					transform.gameObject.AddComponent( typeof( T ) );
			}
		}
	}
}
