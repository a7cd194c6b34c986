/*
 * Holds a file path and, on click, passes it as the selected file to the FileDialogMain on
 * m_FileDialog.
 */
using UnityEngine;

public class FileNameLabel : MonoBehaviour 
{
	public GameObject m_FileDialog = null;
	/// <summary>
	/// Stays null until SetPath is called.
	/// </summary>
	private string m_path = null;

	public void SetPath( string a_path )
	{
		m_path = a_path;

	}

	public void OnClick()
	{
		if( m_FileDialog != null )
		{
			FileDialogMain fileDialog = m_FileDialog.GetComponent< FileDialogMain >();
			if( fileDialog != null )
			{
				fileDialog.SetSelectFile( m_path );
			}
		}
	}
}
