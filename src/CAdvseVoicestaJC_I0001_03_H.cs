/*==========================================================================================

01	CRINAMEHEADER	CRINAMEHEADER	[CueSheet]CAdvseVoicestaJC_I0001_03_H.awb 
260	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJC_I0001_03_H.h   
69	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJC_I0001_03_H.acf 
67	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJC_I0001_03_H.acb 
41	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJC_I0001_03_H.xls 

13	CUE				CUE				cue						  

0	CUE				1				STAJC_SEI0001_SEI034       
1	CUE				2				STAJC_SEI0001_SEI035       
2	CUE				3				STAJC_SEI0001_SEI036       
3	CUE				4				STAJC_SEI0001_SEI037       
4	CUE				5				STAJC_SEI0001_SEI038       
5	CUE				6				STAJC_SEI0001_SEI039       
6	CUE				7				STAJC_SEI0001_SEI040       
7	CUE				8				STAJC_SEI0001_SEI041       
8	CUE				9				STAJC_SEI0001_SEI042       
9	CUE				10				STAJC_SEI0001_SEI043       
10	CUE				11				STAJC_SEI0001_SEI044       
11	CUE				12				STAJC_SEI0001_SEI045       
12	CUE				13				STAJC_SEI0001_SEI046       

END
==========================================================================================*/

internal static class CAdvseVoicestaJC_I0001_03_H
{
    /// <summary>
    /// Thirteen cues, IDs 1 to 13, covering SEI034 to SEI046 in order.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJC_I0001_03_CUENUM   = 13;
    /// <summary>
    /// ID equals the SEI number minus 33, so SEI040 is ID 7.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJC_I0001_03_STAJC_SEI0001_SEI034   = 1;
    public const int CRI_ADVSEVOICESTAJC_I0001_03_STAJC_SEI0001_SEI035   = 2;
    public const int CRI_ADVSEVOICESTAJC_I0001_03_STAJC_SEI0001_SEI036   = 3;
    public const int CRI_ADVSEVOICESTAJC_I0001_03_STAJC_SEI0001_SEI037   = 4;
    public const int CRI_ADVSEVOICESTAJC_I0001_03_STAJC_SEI0001_SEI038   = 5;
    public const int CRI_ADVSEVOICESTAJC_I0001_03_STAJC_SEI0001_SEI039   = 6;
    public const int CRI_ADVSEVOICESTAJC_I0001_03_STAJC_SEI0001_SEI040   = 7;
    public const int CRI_ADVSEVOICESTAJC_I0001_03_STAJC_SEI0001_SEI041   = 8;
    public const int CRI_ADVSEVOICESTAJC_I0001_03_STAJC_SEI0001_SEI042   = 9;
    public const int CRI_ADVSEVOICESTAJC_I0001_03_STAJC_SEI0001_SEI043   = 10;
    public const int CRI_ADVSEVOICESTAJC_I0001_03_STAJC_SEI0001_SEI044   = 11;
    public const int CRI_ADVSEVOICESTAJC_I0001_03_STAJC_SEI0001_SEI045   = 12;
    public const int CRI_ADVSEVOICESTAJC_I0001_03_STAJC_SEI0001_SEI046   = 13;
}
