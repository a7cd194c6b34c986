/*==========================================================================================

01	CRINAMEHEADER	CRINAMEHEADER	[CueSheet]CAdvseVoicestaJS_I0001_10_H.awb   
306	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_10_H.h   
92	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_10_H.acf   
90	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_10_H.acb   
43	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_10_H.xls   

17	CUE				CUE				cue							   

0	CUE				1				STAJS_SEI0001_TYN011       
1	CUE				2				STAJS_SEI0001_SEI097       
2	CUE				3				STAJS_SEI0001_TYN012       
3	CUE				4				STAJS_SEI0001_SEI098       
4	CUE				5				STAJS_SEI0001_SEI099       
5	CUE				6				STAJS_SEI0001_SEI100       
6	CUE				7				STAJS_SEI0001_SEI101       
7	CUE				8				STAJS_SEI0001_SEI102       
8	CUE				9				STAJS_SEI0001_SEI103       
9	CUE				10				STAJS_SEI0001_TYN013       
10	CUE				11				STAJS_SEI0001_TYN014       
11	CUE				12				STAJS_SEI0001_SEI104       
12	CUE				13				STAJS_SEI0001_TYN015       
13	CUE				14				STAJS_SEI0001_TYN016       
14	CUE				15				STAJS_SEI0001_SEI105       
15	CUE				16				STAJS_SEI0001_TYN017       
16	CUE				17				STAJS_SEI0001_TYN018       

END
==========================================================================================*/

internal static class CAdvseVoicestaJS_I0001_10_H
{
    /// <summary>
    /// Seventeen cues, IDs 1 to 17; TYN and SEI names are mixed, so IDs follow table order rather
    /// than either name's number.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJS_I0001_10_CUENUM   = 17;
    /// <summary>
    /// No offset formula works here: SEI097 is ID 2 but SEI098 is ID 4 because TYN012 sits between
    /// them, so look each ID up by name.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJS_I0001_10_STAJS_SEI0001_TYN011   = 1;
    public const int CRI_ADVSEVOICESTAJS_I0001_10_STAJS_SEI0001_SEI097   = 2;
    public const int CRI_ADVSEVOICESTAJS_I0001_10_STAJS_SEI0001_TYN012   = 3;
    public const int CRI_ADVSEVOICESTAJS_I0001_10_STAJS_SEI0001_SEI098   = 4;
    public const int CRI_ADVSEVOICESTAJS_I0001_10_STAJS_SEI0001_SEI099   = 5;
    public const int CRI_ADVSEVOICESTAJS_I0001_10_STAJS_SEI0001_SEI100   = 6;
    public const int CRI_ADVSEVOICESTAJS_I0001_10_STAJS_SEI0001_SEI101   = 7;
    public const int CRI_ADVSEVOICESTAJS_I0001_10_STAJS_SEI0001_SEI102   = 8;
    public const int CRI_ADVSEVOICESTAJS_I0001_10_STAJS_SEI0001_SEI103   = 9;
    public const int CRI_ADVSEVOICESTAJS_I0001_10_STAJS_SEI0001_TYN013   = 10;
    public const int CRI_ADVSEVOICESTAJS_I0001_10_STAJS_SEI0001_TYN014   = 11;
    public const int CRI_ADVSEVOICESTAJS_I0001_10_STAJS_SEI0001_SEI104   = 12;
    public const int CRI_ADVSEVOICESTAJS_I0001_10_STAJS_SEI0001_TYN015   = 13;
    public const int CRI_ADVSEVOICESTAJS_I0001_10_STAJS_SEI0001_TYN016   = 14;
    public const int CRI_ADVSEVOICESTAJS_I0001_10_STAJS_SEI0001_SEI105   = 15;
    public const int CRI_ADVSEVOICESTAJS_I0001_10_STAJS_SEI0001_TYN017   = 16;
    public const int CRI_ADVSEVOICESTAJS_I0001_10_STAJS_SEI0001_TYN018   = 17;
}
