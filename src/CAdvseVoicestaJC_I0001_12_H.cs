/*==========================================================================================

01	CRINAMEHEADER	CRINAMEHEADER	[CueSheet]CAdvseVoicestaJC_I0001_12_H.awb
282	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJC_I0001_12_H.h 
84	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJC_I0001_12_H.acf 
82	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJC_I0001_12_H.acb 
41	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJC_I0001_12_H.xls 

13	CUE				CUE				cue						   

0	CUE				1				STAJC_SEI0001_SEI116       
1	CUE				2				STAJC_SEI0001_SEI117       
2	CUE				3				STAJC_SEI0001_SEI118       
3	CUE				4				STAJC_SEI0001_SEI119       
4	CUE				5				STAJC_SEI0001_SEI120       
5	CUE				6				STAJC_SEI0001_SEI121       
6	CUE				7				STAJC_SEI0001_SEI122       
7	CUE				8				STAJC_SEI0001_SEI123       
8	CUE				9				STAJC_SEI0001_SEI124       
9	CUE				10				STAJC_SEI0001_SEI125       
10	CUE				11				STAJC_SEI0001_SEI126       
11	CUE				12				STAJC_SEI0001_SEI127       
12	CUE				13				STAJC_SEI0001_SEI128       

END
==========================================================================================*/

internal static class CAdvseVoicestaJC_I0001_12_H
{
    /// <summary>
    /// Thirteen cues, IDs 1 to 13, running SEI116 to SEI128.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJC_I0001_12_CUENUM   = 13;
    /// <summary>
    /// ID equals the SEI number minus 115, so SEI120 is ID 5; it is valid only within this sheet.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJC_I0001_12_STAJC_SEI0001_SEI116   = 1;
    public const int CRI_ADVSEVOICESTAJC_I0001_12_STAJC_SEI0001_SEI117   = 2;
    public const int CRI_ADVSEVOICESTAJC_I0001_12_STAJC_SEI0001_SEI118   = 3;
    public const int CRI_ADVSEVOICESTAJC_I0001_12_STAJC_SEI0001_SEI119   = 4;
    public const int CRI_ADVSEVOICESTAJC_I0001_12_STAJC_SEI0001_SEI120   = 5;
    public const int CRI_ADVSEVOICESTAJC_I0001_12_STAJC_SEI0001_SEI121   = 6;
    public const int CRI_ADVSEVOICESTAJC_I0001_12_STAJC_SEI0001_SEI122   = 7;
    public const int CRI_ADVSEVOICESTAJC_I0001_12_STAJC_SEI0001_SEI123   = 8;
    public const int CRI_ADVSEVOICESTAJC_I0001_12_STAJC_SEI0001_SEI124   = 9;
    public const int CRI_ADVSEVOICESTAJC_I0001_12_STAJC_SEI0001_SEI125   = 10;
    public const int CRI_ADVSEVOICESTAJC_I0001_12_STAJC_SEI0001_SEI126   = 11;
    public const int CRI_ADVSEVOICESTAJC_I0001_12_STAJC_SEI0001_SEI127   = 12;
    public const int CRI_ADVSEVOICESTAJC_I0001_12_STAJC_SEI0001_SEI128   = 13;
}
