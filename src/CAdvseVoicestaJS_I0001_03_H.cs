/*==========================================================================================

01	CRINAMEHEADER	CRINAMEHEADER	[CueSheet]CAdvseVoicestaJS_I0001_03_H.awb   
278	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_03_H.h   
69	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_03_H.acf   
67	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_03_H.acb   
43	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_03_H.xls   

13	CUE				CUE				cue						   

0	CUE				1				STAJS_SEI0001_SEI031       
1	CUE				2				STAJS_SEI0001_SEI032       
2	CUE				3				STAJS_SEI0001_SEI033       
3	CUE				4				STAJS_SEI0001_SEI034       
4	CUE				5				STAJS_SEI0001_SEI035       
5	CUE				6				STAJS_SEI0001_SEI036       
6	CUE				7				STAJS_SEI0001_SEI037       
7	CUE				8				STAJS_SEI0001_SEI038       
8	CUE				9				STAJS_SEI0001_SEI039       
9	CUE				10				STAJS_SEI0001_SEI040       
10	CUE				11				STAJS_SEI0001_SEI041       
11	CUE				12				STAJS_SEI0001_SEI042       
12	CUE				13				STAJS_SEI0001_SEI043       

END
==========================================================================================*/

internal static class CAdvseVoicestaJS_I0001_03_H
{
    /// <summary>
    /// Thirteen cues, IDs 1 to 13, running SEI031 to SEI043.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJS_I0001_03_CUENUM   = 13;
    /// <summary>
    /// ID equals the SEI number minus 30, so SEI037 is ID 7.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJS_I0001_03_STAJS_SEI0001_SEI031   = 1;
    public const int CRI_ADVSEVOICESTAJS_I0001_03_STAJS_SEI0001_SEI032   = 2;
    public const int CRI_ADVSEVOICESTAJS_I0001_03_STAJS_SEI0001_SEI033   = 3;
    public const int CRI_ADVSEVOICESTAJS_I0001_03_STAJS_SEI0001_SEI034   = 4;
    public const int CRI_ADVSEVOICESTAJS_I0001_03_STAJS_SEI0001_SEI035   = 5;
    public const int CRI_ADVSEVOICESTAJS_I0001_03_STAJS_SEI0001_SEI036   = 6;
    public const int CRI_ADVSEVOICESTAJS_I0001_03_STAJS_SEI0001_SEI037   = 7;
    public const int CRI_ADVSEVOICESTAJS_I0001_03_STAJS_SEI0001_SEI038   = 8;
    public const int CRI_ADVSEVOICESTAJS_I0001_03_STAJS_SEI0001_SEI039   = 9;
    public const int CRI_ADVSEVOICESTAJS_I0001_03_STAJS_SEI0001_SEI040   = 10;
    public const int CRI_ADVSEVOICESTAJS_I0001_03_STAJS_SEI0001_SEI041   = 11;
    public const int CRI_ADVSEVOICESTAJS_I0001_03_STAJS_SEI0001_SEI042   = 12;
    public const int CRI_ADVSEVOICESTAJS_I0001_03_STAJS_SEI0001_SEI043   = 13;
}
