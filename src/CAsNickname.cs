/*
 * Serializable user nickname: a string ID and its display text, both starting empty.
 */
using System;

[Serializable]
public class CAsNickname
{
	public string usr_nickname_id;	// ﾏｲﾆｯｸﾈｰﾑID
	public string nickname;			// ﾏｲﾆｯｸﾈｰﾑ名称

	public CAsNickname()
	{
		usr_nickname_id = string.Empty;
		nickname = string.Empty;
	}
}
