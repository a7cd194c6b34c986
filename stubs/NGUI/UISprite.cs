// Stand-in for NGUI's UISprite: keeps its atlas and sprite name; size and border come from the
// atlas's sprite data; draws nothing.
using UnityEngine;

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;

	UISpriteData GetAtlasSprite()
	{
		return atlas != null ? atlas.GetSprite( spriteName ) : null;
	}

	/// <summary>The sprite's border: x left, y bottom, z right, w top; zero without sprite data.</summary>
	public Vector4 border
	{
		get
		{
			UISpriteData sp = GetAtlasSprite();
			return sp == null ? Vector4.zero : new Vector4( sp.borderLeft, sp.borderBottom, sp.borderRight, sp.borderTop );
		}
	}

	public override void MakePixelPerfect()
	{
		UISpriteData sp = GetAtlasSprite();
		if( sp == null ) return;
		width = sp.width + sp.paddingLeft + sp.paddingRight;
		height = sp.height + sp.paddingTop + sp.paddingBottom;
	}
}
