/*
 * Declares fixed integer IDs for fourteen named entries plus their count, all as constants with no
 * behaviour. IDs are 1 to 14 in declaration order with no gaps, so the count is also the highest
 * valid ID.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_SEI0001_10_H
{
	/// <summary>
	/// Being const, this value is copied into calling code at build time, so a change here needs
	/// those callers rebuilt to take effect.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_SEI0001_10_CUENUM                               = 14;
	/// <summary>
	/// SEI098 takes 1, so in this group the name suffix minus 97 gives the ID, up to SEI111 at 14.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_SEI0001_10_STAJK_SEI0001_SEI098                 =  1;
	public const int CRI_ADVVOICESTAJK_SEI0001_10_STAJK_SEI0001_SEI099                 =  2;
	public const int CRI_ADVVOICESTAJK_SEI0001_10_STAJK_SEI0001_SEI100                 =  3;
	public const int CRI_ADVVOICESTAJK_SEI0001_10_STAJK_SEI0001_SEI101                 =  4;
	public const int CRI_ADVVOICESTAJK_SEI0001_10_STAJK_SEI0001_SEI102                 =  5;
	public const int CRI_ADVVOICESTAJK_SEI0001_10_STAJK_SEI0001_SEI103                 =  6;
	public const int CRI_ADVVOICESTAJK_SEI0001_10_STAJK_SEI0001_SEI104                 =  7;
	public const int CRI_ADVVOICESTAJK_SEI0001_10_STAJK_SEI0001_SEI105                 =  8;
	public const int CRI_ADVVOICESTAJK_SEI0001_10_STAJK_SEI0001_SEI106                 =  9;
	public const int CRI_ADVVOICESTAJK_SEI0001_10_STAJK_SEI0001_SEI107                 = 10;
	public const int CRI_ADVVOICESTAJK_SEI0001_10_STAJK_SEI0001_SEI108                 = 11;
	public const int CRI_ADVVOICESTAJK_SEI0001_10_STAJK_SEI0001_SEI109                 = 12;
	public const int CRI_ADVVOICESTAJK_SEI0001_10_STAJK_SEI0001_SEI110                 = 13;
	public const int CRI_ADVVOICESTAJK_SEI0001_10_STAJK_SEI0001_SEI111                 = 14;
}
