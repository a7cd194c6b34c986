// Stand-in for NGUI's UIAtlas: keeps its texture and list of sprites and finds a sprite by name.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public Texture texture;
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	/// <summary>The sprite of that name, or null; a blank atlas (StandInHost.BlankArt) holds, blank, each sprite asked
	/// for and a texture without pixels.</summary>
	public UISpriteData GetSprite( string a_name )
	{
		if( string.IsNullOrEmpty( a_name ) ) return null;
		for( int i = 0; i < spriteList.Count; i++ )
		{
			if( spriteList[i] != null && spriteList[i].name == a_name ) return spriteList[i];
		}
		if( !StandInHost.IsBlank( this ) ) return null;
		if( texture == null ) texture = new Texture2D( 2, 2 );
		spriteList.Add( new UISpriteData { name = a_name } );
		return spriteList[spriteList.Count - 1];
	}
}
