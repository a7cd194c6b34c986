// Stand-in for NGUI's UILabel: keeps text, font, size, effect and gradient settings; draws nothing.
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, Outline8 }

	public string text = "";
	public int fontSize = 16;
	public UIFont bitmapFont;
	public Font trueTypeFont;
	public Effect effectStyle = Effect.None;
	public Color effectColor = Color.black;
	public Vector2 effectDistance = Vector2.one;
	public Color gradientTop = Color.white;
	public Color gradientBottom = new Color( 0.7f, 0.7f, 0.7f );
}
