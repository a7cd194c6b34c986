/*
 * A list row that stores a file path and index, shows the file name on its label, and on click
 * passes both to the linked CSelectLabel.
 */
using UnityEngine;

public class CFileNameListOriginal : MonoBehaviour 
{
	public CSelectLabel m_SelectLabel = null;
	public UILabel m_OwnLabel = null;

	private string m_FilePath = string.Empty;
	/// <summary>
	/// Stays -1 until SetFileInfo is called.
	/// </summary>
	private int m_Index = -1;

	public void OnClick()
	{
		if( m_SelectLabel != null )
		{
			m_SelectLabel.SetFileInfo( m_FilePath, m_Index );
		}
	}

	public void SetFileInfo( string a_filePath, int a_index )
	{
		m_FilePath = a_filePath;
		m_Index = a_index;
		if( m_OwnLabel != null )
		{
			m_OwnLabel.text = System.IO.Path.GetFileName( m_FilePath );
		}
	}
}
