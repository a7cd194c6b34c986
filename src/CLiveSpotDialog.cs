using UnityEngine;

/// <summary>
/// ライブスポットに行くか確認
/// </summary>
public class CLiveSpotDialog : CWindowBase
{
	// スポット選択に戻る
	public void OnCancelClick()
	{
		PlayAnimation ( false );
	}
}
