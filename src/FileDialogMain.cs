/*
 * Builds a clickable file list and holds the chosen path. Awake finds the ListPanel/UIGrid child
 * and calls RefreshList. RefreshList clears the grid and, for each .bytes file under
 * m_DataDirectory and its subfolders, clones the CopyFileNameLabel template. Each clone shows the
 * file name without its extension and gets the full path through FileNameLabel. A clicked label
 * calls SetSelectFile, and CScriptViewer polls GetSelectFile.
 */
using UnityEngine;

public class FileDialogMain : MonoBehaviour 
{
	public string m_DataDirectory;
	public string m_EditorDataDirectory;

	GameObject m_UIGrid;
	string m_SelectFilePath = string.Empty;

	// Use this for initialization
	void Awake() 
	{
		Transform fileListPanelTransform = gameObject.transform.Find( "ListPanel");
		if( fileListPanelTransform == null )
		{
			Debug.LogError( "ListPanel Not Found!" );
			// Returning here skips RefreshList and leaves m_UIGrid null.
			return;
		}
		Transform gridTransform = fileListPanelTransform.Find( "UIGrid" );
		if( gridTransform == null )
		{
			Debug.LogError( "UIGrid Not Found!" );
			return;
		}
		m_UIGrid = gridTransform.gameObject;

		RefreshList();
	}

	//更新
	void RefreshList()
	{
		// Goes in reverse order and detaches each child first, because Destroy only takes effect
		// at the end of the frame.
		for( int i = m_UIGrid.transform.childCount - 1; i >= 0; --i )
		{
			var child = m_UIGrid.transform.GetChild( i );
			child.parent = null;
			Destroy( child.gameObject );
		}

		//Resourceのパス，パラメータファイルパスはバンドル前の状態を仮定する。
		string strDir = m_DataDirectory;

		//ファイルリスト取得
		string[] files = System.IO.Directory.GetFiles( strDir, "*.bytes", System.IO.SearchOption.AllDirectories );

		{
			for( int i = 0; i < files.Length; i++ )
			{
				//_lang_をディレクトリ名とファイル名に含むパスを排除
				if( System.Text.RegularExpressions.Regex.IsMatch( files[i], "_lang_" ) )continue;

				{
					// The template is found through a global search for ListPanel, not through the
					// transform found in Awake.
					var clone = GameObject.Instantiate( GameObject.Find("ListPanel").transform.FindChild( "CopyFileNameLabel" ).gameObject ) as GameObject;

					UILabel UIlabel = clone.GetComponent<UILabel>();
					UIlabel.text = System.IO.Path.GetFileNameWithoutExtension( files[i] );

					FileNameLabel fileLabel = clone.GetComponent<FileNameLabel>();
					fileLabel.SetPath( files[i] );

					clone.transform.parent = m_UIGrid.transform;
					clone.transform.localPosition = Vector3.zero;
					clone.transform.localRotation = Quaternion.identity;
					clone.transform.localScale = Vector3.one;
					clone.SetActive( true );
				}
			}
		}

		// Lays out the grid once, after all clones are added.
		m_UIGrid.GetComponent<UIGrid>().Reposition();
	}
	//ファイル名設定
	public void SetSelectFile( string a_path )
	{
		m_SelectFilePath = a_path;
	}
	//ファイル名取得
	public string GetSelectFile()
	{
		return m_SelectFilePath;
	}

}
