/*==========================================================================================

01	CRINAMEHEADER	CRINAMEHEADER	[CueSheet]CAdvseVoicestaJS_I0001_06_H.awb   
236	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_06_H.h   
69	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_06_H.acf   
67	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_06_H.acb   
43	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_06_H.xls   

10	CUE				CUE				cue						  

0	CUE				1				STAJS_SEI0001_SEI056       
1	CUE				2				STAJS_SEI0001_SEI057       
2	CUE				3				STAJS_SEI0001_SEI058       
3	CUE				4				STAJS_SEI0001_SEI059       
4	CUE				5				STAJS_SEI0001_SEI060       
5	CUE				6				STAJS_SEI0001_SEI061       
6	CUE				7				STAJS_SEI0001_SEI062       
7	CUE				8				STAJS_SEI0001_SEI063       
8	CUE				9				STAJS_SEI0001_SEI064       
9	CUE				10				STAJS_SEI0001_SEI065       

END
==========================================================================================*/

internal static class CAdvseVoicestaJS_I0001_06_H
{
    /// <summary>
    /// Ten cues, IDs 1 to 10, running SEI056 to SEI065.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJS_I0001_06_CUENUM   = 10;
    /// <summary>
    /// ID equals the SEI number minus 55, so SEI060 is ID 5.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJS_I0001_06_STAJS_SEI0001_SEI056   = 1;
    public const int CRI_ADVSEVOICESTAJS_I0001_06_STAJS_SEI0001_SEI057   = 2;
    public const int CRI_ADVSEVOICESTAJS_I0001_06_STAJS_SEI0001_SEI058   = 3;
    public const int CRI_ADVSEVOICESTAJS_I0001_06_STAJS_SEI0001_SEI059   = 4;
    public const int CRI_ADVSEVOICESTAJS_I0001_06_STAJS_SEI0001_SEI060   = 5;
    public const int CRI_ADVSEVOICESTAJS_I0001_06_STAJS_SEI0001_SEI061   = 6;
    public const int CRI_ADVSEVOICESTAJS_I0001_06_STAJS_SEI0001_SEI062   = 7;
    public const int CRI_ADVSEVOICESTAJS_I0001_06_STAJS_SEI0001_SEI063   = 8;
    public const int CRI_ADVSEVOICESTAJS_I0001_06_STAJS_SEI0001_SEI064   = 9;
    public const int CRI_ADVSEVOICESTAJS_I0001_06_STAJS_SEI0001_SEI065   = 10;
}
