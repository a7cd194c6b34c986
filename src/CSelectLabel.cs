/*
 * Stores the file path and index set by a clicked CFileNameListOriginal row, shows the file name,
 * and gives the index to CSoundPlayerMain.
 */
using UnityEngine;

public class CSelectLabel : MonoBehaviour 
{
	public UILabel m_OwnLabel;

	private string m_FilePath = string.Empty;
	/// <summary>
	/// -1 until a row is clicked.
	/// </summary>
	private int m_Index = -1;

	//!< ファイルパスとインデクスを設定
	public void SetFileInfo( string a_filePath, int a_index )
	{
		m_FilePath = a_filePath;
		m_Index = a_index;
		if( m_OwnLabel != null )
		{
			m_OwnLabel.text = System.IO.Path.GetFileName( m_FilePath );
		}
	}

	//!< インデクス取得
	public int GetIndex()
	{
		return m_Index;
	}
}
