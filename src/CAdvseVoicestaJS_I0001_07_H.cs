/*==========================================================================================

01	CRINAMEHEADER	CRINAMEHEADER	[CueSheet]CAdvseVoicestaJS_I0001_07_H.awb   
285	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_07_H.h   
69	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_07_H.acf   
67	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_07_H.acb   
43	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_07_H.xls   

13	CUE				CUE				cue						  

0	CUE				1				STAJS_SEI0001_SEI066       
1	CUE				2				STAJS_SEI0001_SEI067       
2	CUE				3				STAJS_SEI0001_SEI068       
3	CUE				4				STAJS_SEI0001_SEI069       
4	CUE				5				STAJS_SEI0001_SEI070       
5	CUE				6				STAJS_SEI0001_SEI071       
6	CUE				7				STAJS_SEI0001_SEI072       
7	CUE				8				STAJS_SEI0001_SEI073       
8	CUE				9				STAJS_SEI0001_SEI074       
9	CUE				10				STAJS_SEI0001_SEI075       
10	CUE				11				STAJS_SEI0001_SEI076       
11	CUE				12				STAJS_SEI0001_SEI077       
12	CUE				13				STAJS_SEI0001_SEI078       

END
==========================================================================================*/

internal static class CAdvseVoicestaJS_I0001_07_H
{
    /// <summary>
    /// Thirteen cues, IDs 1 to 13, running SEI066 to SEI078.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJS_I0001_07_CUENUM   = 13;
    /// <summary>
    /// ID equals the SEI number minus 65, so SEI072 is ID 7.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJS_I0001_07_STAJS_SEI0001_SEI066   = 1;
    public const int CRI_ADVSEVOICESTAJS_I0001_07_STAJS_SEI0001_SEI067   = 2;
    public const int CRI_ADVSEVOICESTAJS_I0001_07_STAJS_SEI0001_SEI068   = 3;
    public const int CRI_ADVSEVOICESTAJS_I0001_07_STAJS_SEI0001_SEI069   = 4;
    public const int CRI_ADVSEVOICESTAJS_I0001_07_STAJS_SEI0001_SEI070   = 5;
    public const int CRI_ADVSEVOICESTAJS_I0001_07_STAJS_SEI0001_SEI071   = 6;
    public const int CRI_ADVSEVOICESTAJS_I0001_07_STAJS_SEI0001_SEI072   = 7;
    public const int CRI_ADVSEVOICESTAJS_I0001_07_STAJS_SEI0001_SEI073   = 8;
    public const int CRI_ADVSEVOICESTAJS_I0001_07_STAJS_SEI0001_SEI074   = 9;
    public const int CRI_ADVSEVOICESTAJS_I0001_07_STAJS_SEI0001_SEI075   = 10;
    public const int CRI_ADVSEVOICESTAJS_I0001_07_STAJS_SEI0001_SEI076   = 11;
    public const int CRI_ADVSEVOICESTAJS_I0001_07_STAJS_SEI0001_SEI077   = 12;
    public const int CRI_ADVSEVOICESTAJS_I0001_07_STAJS_SEI0001_SEI078   = 13;
}
