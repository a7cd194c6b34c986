/*
 * Serializable result of opening an area, holding only an error flag that starts at 0.
 */
using System;

[Serializable]
public class CAsOpenArea
{
	public int error_flg;		// ｴﾗｰﾌﾗｸﾞ

	public CAsOpenArea()
	{
		error_flg = 0;
	}
}
