/*==========================================================================================

01	CRINAMEHEADER	CRINAMEHEADER	[CueSheet]CAdvseVoicestaJS_I0001_05_H.awb   
257	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_05_H.h   
69	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_05_H.acf   
67	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_05_H.acb   
43	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_05_H.xls   

12	CUE				CUE				cue						   

0	CUE				1				STAJS_SEI0001_SEI044       
1	CUE				2				STAJS_SEI0001_SEI045       
2	CUE				3				STAJS_SEI0001_SEI046       
3	CUE				4				STAJS_SEI0001_SEI047       
4	CUE				5				STAJS_SEI0001_SEI048       
5	CUE				6				STAJS_SEI0001_SEI049       
6	CUE				7				STAJS_SEI0001_SEI050       
7	CUE				8				STAJS_SEI0001_SEI051       
8	CUE				9				STAJS_SEI0001_SEI052       
9	CUE				10				STAJS_SEI0001_SEI053       
10	CUE				11				STAJS_SEI0001_SEI054       
11	CUE				12				STAJS_SEI0001_SEI055       

END
==========================================================================================*/

internal static class CAdvseVoicestaJS_I0001_05_H
{
    /// <summary>
    /// Twelve cues, IDs 1 to 12, running SEI044 to SEI055.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJS_I0001_05_CUENUM   = 12;
    /// <summary>
    /// ID equals the SEI number minus 43, so SEI050 is ID 7.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJS_I0001_05_STAJS_SEI0001_SEI044   = 1;
    public const int CRI_ADVSEVOICESTAJS_I0001_05_STAJS_SEI0001_SEI045   = 2;
    public const int CRI_ADVSEVOICESTAJS_I0001_05_STAJS_SEI0001_SEI046   = 3;
    public const int CRI_ADVSEVOICESTAJS_I0001_05_STAJS_SEI0001_SEI047   = 4;
    public const int CRI_ADVSEVOICESTAJS_I0001_05_STAJS_SEI0001_SEI048   = 5;
    public const int CRI_ADVSEVOICESTAJS_I0001_05_STAJS_SEI0001_SEI049   = 6;
    public const int CRI_ADVSEVOICESTAJS_I0001_05_STAJS_SEI0001_SEI050   = 7;
    public const int CRI_ADVSEVOICESTAJS_I0001_05_STAJS_SEI0001_SEI051   = 8;
    public const int CRI_ADVSEVOICESTAJS_I0001_05_STAJS_SEI0001_SEI052   = 9;
    public const int CRI_ADVSEVOICESTAJS_I0001_05_STAJS_SEI0001_SEI053   = 10;
    public const int CRI_ADVSEVOICESTAJS_I0001_05_STAJS_SEI0001_SEI054   = 11;
    public const int CRI_ADVSEVOICESTAJS_I0001_05_STAJS_SEI0001_SEI055   = 12;
}
