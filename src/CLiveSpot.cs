/*
 * Opens the spot confirmation dialog when the overwrite button is clicked.
 */
using UnityEngine;

/// <summary>
/// ライブスポット
/// </summary>
public class CLiveSpot : CWindowBase
{
	[SerializeField]
	CLiveSpotDialog m_SpotDialog;

	// スポットダイアログを表示;
	public void OnOverWriteClick()
	{
		m_SpotDialog.PlayAnimation ( true );
	}
}
