// Stand-in for NGUI's UITexture: keeps its texture and UV rectangle; draws nothing.
using UnityEngine;

public class UITexture : UIWidget
{
	public Texture mainTexture;
	public Rect uvRect = new Rect( 0f, 0f, 1f, 1f );

	public override void MakePixelPerfect()
	{
		if( mainTexture == null ) return;
		width = Mathf.RoundToInt( mainTexture.width * uvRect.width );
		height = Mathf.RoundToInt( mainTexture.height * uvRect.height );
	}
}
