/*==========================================================================================

01	CRINAMEHEADER	CRINAMEHEADER	[CueSheet]CAdvseVoicestaJC_I0001_01_H.awb  
236	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJC_I0001_01_H.h  
69	CRINAMEHEADER	CRINAMEHEADER	[CueSheet]CAdvseVoicestaJC_I0001_01_H.acf  
67	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJC_I0001_01_H.acb  
41	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJC_I0001_01_H.xls  

14	CUE				CUE				cue									  

0	CUE				1				STAJC_SEI0001_SEI000       
1	CUE				2				STAJC_SEI0001_SEI001       
2	CUE				3				STAJC_SEI0001_SEI002       
3	CUE				4				STAJC_SEI0001_SEI003       
4	CUE				5				STAJC_SEI0001_SEI004       
5	CUE				6				STAJC_SEI0001_SEI005       
6	CUE				7				STAJC_SEI0001_SEI006       
7	CUE				8				STAJC_SEI0001_SEI007       
8	CUE				9				STAJC_SEI0001_SEI008       
9	CUE				10				STAJC_SEI0001_SEI009       
10	CUE				11				STAJC_SEI0001_SEI010       
11	CUE				12				STAJC_SEI0001_SEI011       
12	CUE				13				STAJC_SEI0001_SEI012       
13	CUE				14				STAJC_SEI0001_SEI013       

END
==========================================================================================*/

internal static class CAdvseVoicestaJC_I0001_01_H
{
    /// <summary>
    /// Fourteen cues, IDs 1 to 14, so the count also equals the last ID.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJC_I0001_01_CUENUM   = 14;
    /// <summary>
    /// The SEI suffix and the cue ID differ by one here: SEI000 is ID 1 and SEI013 is ID 14.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJC_I0001_01_STAJC_SEI0001_SEI000   = 1;
    public const int CRI_ADVSEVOICESTAJC_I0001_01_STAJC_SEI0001_SEI001   = 2;
    public const int CRI_ADVSEVOICESTAJC_I0001_01_STAJC_SEI0001_SEI002   = 3;
    public const int CRI_ADVSEVOICESTAJC_I0001_01_STAJC_SEI0001_SEI003   = 4;
    public const int CRI_ADVSEVOICESTAJC_I0001_01_STAJC_SEI0001_SEI004   = 5;
    public const int CRI_ADVSEVOICESTAJC_I0001_01_STAJC_SEI0001_SEI005   = 6;
    public const int CRI_ADVSEVOICESTAJC_I0001_01_STAJC_SEI0001_SEI006   = 7;
    public const int CRI_ADVSEVOICESTAJC_I0001_01_STAJC_SEI0001_SEI007   = 8;
    public const int CRI_ADVSEVOICESTAJC_I0001_01_STAJC_SEI0001_SEI008   = 9;
    public const int CRI_ADVSEVOICESTAJC_I0001_01_STAJC_SEI0001_SEI009   = 10;
    public const int CRI_ADVSEVOICESTAJC_I0001_01_STAJC_SEI0001_SEI010   = 11;
    public const int CRI_ADVSEVOICESTAJC_I0001_01_STAJC_SEI0001_SEI011   = 12;
    public const int CRI_ADVSEVOICESTAJC_I0001_01_STAJC_SEI0001_SEI012   = 13;
    public const int CRI_ADVSEVOICESTAJC_I0001_01_STAJC_SEI0001_SEI013   = 14;
}
