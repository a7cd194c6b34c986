/*
 * Serializable icon reference: a resource ID and a sprite name.
 */
using System;

[Serializable]
public class CAsWearIcon
{
	public int		resource_id;	// ﾘｿｰｽID
	public string	sprite_name;	// スプライト名

	public CAsWearIcon()
	{
		resource_id = 0;
		sprite_name = string.Empty;
	}
}
