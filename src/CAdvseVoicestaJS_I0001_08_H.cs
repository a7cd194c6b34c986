/*==========================================================================================

01	CRINAMEHEADER	CRINAMEHEADER	[CueSheet]CAdvseVoicestaJS_I0001_08_H.awb   
259	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_08_H.h   
69	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_08_H.acf   
67	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_08_H.acb   
43	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_08_H.xls   

13	CUE				CUE				cue						  

0	CUE				1				STAJS_SEI0001_SEI079       
1	CUE				2				STAJS_SEI0001_SEI080       
2	CUE				3				STAJS_SEI0001_SEI081       
3	CUE				4				STAJS_SEI0001_SEI082       
4	CUE				5				STAJS_SEI0001_SEI083       
5	CUE				6				STAJS_SEI0001_SEI084       
6	CUE				7				STAJS_SEI0001_SEI085       
7	CUE				8				STAJS_SEI0001_SEI086       
8	CUE				9				STAJS_SEI0001_SEI087       
9	CUE				10				STAJS_SEI0001_SEI088       
10	CUE				11				STAJS_SEI0001_SEI089       
11	CUE				12				STAJS_SEI0001_SEI090       
12	CUE				13				STAJS_SEI0001_SEI091       

END
==========================================================================================*/

internal static class CAdvseVoicestaJS_I0001_08_H
{
    /// <summary>
    /// Thirteen cues, IDs 1 to 13, running SEI079 to SEI091.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJS_I0001_08_CUENUM   = 13;
    /// <summary>
    /// ID equals the SEI number minus 78, so SEI085 is ID 7.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJS_I0001_08_STAJS_SEI0001_SEI079   = 1;
    public const int CRI_ADVSEVOICESTAJS_I0001_08_STAJS_SEI0001_SEI080   = 2;
    public const int CRI_ADVSEVOICESTAJS_I0001_08_STAJS_SEI0001_SEI081   = 3;
    public const int CRI_ADVSEVOICESTAJS_I0001_08_STAJS_SEI0001_SEI082   = 4;
    public const int CRI_ADVSEVOICESTAJS_I0001_08_STAJS_SEI0001_SEI083   = 5;
    public const int CRI_ADVSEVOICESTAJS_I0001_08_STAJS_SEI0001_SEI084   = 6;
    public const int CRI_ADVSEVOICESTAJS_I0001_08_STAJS_SEI0001_SEI085   = 7;
    public const int CRI_ADVSEVOICESTAJS_I0001_08_STAJS_SEI0001_SEI086   = 8;
    public const int CRI_ADVSEVOICESTAJS_I0001_08_STAJS_SEI0001_SEI087   = 9;
    public const int CRI_ADVSEVOICESTAJS_I0001_08_STAJS_SEI0001_SEI088   = 10;
    public const int CRI_ADVSEVOICESTAJS_I0001_08_STAJS_SEI0001_SEI089   = 11;
    public const int CRI_ADVSEVOICESTAJS_I0001_08_STAJS_SEI0001_SEI090   = 12;
    public const int CRI_ADVSEVOICESTAJS_I0001_08_STAJS_SEI0001_SEI091   = 13;
}
