using UnityEngine;

/// <summary>
/// トレーニング
/// </summary>
public class CTraining : CWindowBase
{
	/// <summary>
	/// Closes the training panel by itself; mode in CActivityMain is left unchanged.
	/// </summary>
	public void OnCancelClick()
	{
		PlayAnimation ( false );
	}
}
