// Stand-in for NGUI's UIPanel: keeps alpha, depth and its clip region with offset; draws nothing.
using UnityEngine;

public class UIPanel : UIRect
{
	[SerializeField] float mAlpha = 1f;

	public int depth;
	public Vector2 clipOffset = Vector2.zero;
	/// <summary>Clip region: x, y centre and z, w size.</summary>
	public Vector4 baseClipRegion = Vector4.zero;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01( value ); }
	}

	/// <summary>The clip region moved by the clip offset.</summary>
	public Vector4 finalClipRegion
	{
		get { return new Vector4( baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w ); }
	}
}
