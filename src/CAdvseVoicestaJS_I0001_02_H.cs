/*==========================================================================================

01	CRINAMEHEADER	CRINAMEHEADER	[CueSheet]CAdvseVoicestaJS_I0001_02_H.awb   
280	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_02_H.h   
87	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_02_H.acf   
85	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_02_H.acb   
43	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_02_H.xls   

16	CUE				CUE				cue							   

0	CUE				1				STAJS_SEI0001_SEI015       
1	CUE				2				STAJS_SEI0001_SEI016       
2	CUE				3				STAJS_SEI0001_SEI017       
3	CUE				4				STAJS_SEI0001_SEI018       
4	CUE				5				STAJS_SEI0001_SEI019       
5	CUE				6				STAJS_SEI0001_SEI020       
6	CUE				7				STAJS_SEI0001_SEI021       
7	CUE				8				STAJS_SEI0001_SEI022       
8	CUE				9				STAJS_SEI0001_SEI023       
9	CUE				10				STAJS_SEI0001_SEI024       
10	CUE				11				STAJS_SEI0001_SEI025       
11	CUE				12				STAJS_SEI0001_SEI026       
12	CUE				13				STAJS_SEI0001_SEI027       
13	CUE				14				STAJS_SEI0001_SEI028       
14	CUE				15				STAJS_SEI0001_SEI029       
15	CUE				16				STAJS_SEI0001_SEI030       

END
==========================================================================================*/

internal static class CAdvseVoicestaJS_I0001_02_H
{
    /// <summary>
    /// Sixteen cues, IDs 1 to 16, taking over from SEI015 where the JS _01 sheet stopped.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJS_I0001_02_CUENUM   = 16;
    /// <summary>
    /// IDs restart at 1, so SEI015 is ID 1 here; the sheet must be loaded before this ID is used.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJS_I0001_02_STAJS_SEI0001_SEI015   = 1;
    public const int CRI_ADVSEVOICESTAJS_I0001_02_STAJS_SEI0001_SEI016   = 2;
    public const int CRI_ADVSEVOICESTAJS_I0001_02_STAJS_SEI0001_SEI017   = 3;
    public const int CRI_ADVSEVOICESTAJS_I0001_02_STAJS_SEI0001_SEI018   = 4;
    public const int CRI_ADVSEVOICESTAJS_I0001_02_STAJS_SEI0001_SEI019   = 5;
    public const int CRI_ADVSEVOICESTAJS_I0001_02_STAJS_SEI0001_SEI020   = 6;
    public const int CRI_ADVSEVOICESTAJS_I0001_02_STAJS_SEI0001_SEI021   = 7;
    public const int CRI_ADVSEVOICESTAJS_I0001_02_STAJS_SEI0001_SEI022   = 8;
    public const int CRI_ADVSEVOICESTAJS_I0001_02_STAJS_SEI0001_SEI023   = 9;
    public const int CRI_ADVSEVOICESTAJS_I0001_02_STAJS_SEI0001_SEI024   = 10;
    public const int CRI_ADVSEVOICESTAJS_I0001_02_STAJS_SEI0001_SEI025   = 11;
    public const int CRI_ADVSEVOICESTAJS_I0001_02_STAJS_SEI0001_SEI026   = 12;
    public const int CRI_ADVSEVOICESTAJS_I0001_02_STAJS_SEI0001_SEI027   = 13;
    public const int CRI_ADVSEVOICESTAJS_I0001_02_STAJS_SEI0001_SEI028   = 14;
    public const int CRI_ADVSEVOICESTAJS_I0001_02_STAJS_SEI0001_SEI029   = 15;
    public const int CRI_ADVSEVOICESTAJS_I0001_02_STAJS_SEI0001_SEI030   = 16;
}
