/*
 * Serializable pairing of a user character ID with a class ID.
 */
using System;

[Serializable]
public class CAsSetMainCharacter
{
	public string usr_character_id;
	public int mst_class_id;

	public CAsSetMainCharacter()
	{
		usr_character_id = string.Empty;
		mst_class_id = 0;
	}
}
