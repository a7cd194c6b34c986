// Stand-in for NGUI's UIWidget: keeps colour, alpha, depth, size and pivot; draws nothing.
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;
	public int depth;
	public int width = 100;
	public int height = 100;

	public override float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}

	public Vector2 localSize { get { return new Vector2( width, height ); } }

	public bool hasBoxCollider { get { return GetComponent<BoxCollider>() != null; } }

	/// <summary>Fits the box collider to the widget's size.</summary>
	public void ResizeCollider()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		if( box != null ) box.size = new Vector3( width, height, box.size.z );
	}

	/// <summary>Sets the size from the widget's own content; a plain widget has none.</summary>
	public virtual void MakePixelPerfect() { }

	/// <summary>Visible when enabled with some alpha; the arguments only matter to a renderer.</summary>
	public bool UpdateVisibility( bool a_visibleByAlpha, bool a_visibleByPanel )
	{
		return enabled && gameObject.activeInHierarchy && color.a > 0f;
	}
}
