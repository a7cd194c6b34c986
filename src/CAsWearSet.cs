/*
 * Serializable user wear set: set and idol IDs, a number, a name, a favourite flag, and the user
 * wear IDs it holds, which start null rather than empty.
 */
using System;

[Serializable]
public class CAsWearSet
{
	public string	usr_wear_set_id;	// ﾕｰｻﾞ服ｾｯﾄID
	public string	usr_character_id;	// ﾕｰｻﾞｱｲﾄﾞﾙID
	public int		num;				// 番号
	public string	name;				// 服ｾｯﾄ名称
	public int		favorite_state;		// お気に入り状態  0:お気に入りではない 1:お気に入り
	public string[]	usr_wear_id_list;	// 服ID一覧
	
	public CAsWearSet()
	{
		usr_wear_set_id = string.Empty;
		usr_character_id = string.Empty;
		num = 0;
		name = string.Empty;
		favorite_state = 0;
		usr_wear_id_list = null;
	}
}
