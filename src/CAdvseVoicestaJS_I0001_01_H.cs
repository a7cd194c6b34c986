/*==========================================================================================

01	CRINAMEHEADER	CRINAMEHEADER	[CueSheet]CAdvseVoicestaJS_I0001_01_H.awb   
198	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_01_H.h   
69	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_01_H.acf   
67	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_01_H.acb   
43	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJS_I0001_01_H.xls   

15	CUE				CUE				cue									   

0	CUE				1				STAJS_SEI0001_SEI000       
1	CUE				2				STAJS_SEI0001_SEI001       
2	CUE				3				STAJS_SEI0001_SEI002       
3	CUE				4				STAJS_SEI0001_SEI003       
4	CUE				5				STAJS_SEI0001_SEI004       
5	CUE				6				STAJS_SEI0001_SEI005       
6	CUE				7				STAJS_SEI0001_SEI006       
7	CUE				8				STAJS_SEI0001_SEI007       
8	CUE				9				STAJS_SEI0001_SEI008       
9	CUE				10				STAJS_SEI0001_SEI009       
10	CUE				11				STAJS_SEI0001_SEI010       
11	CUE				12				STAJS_SEI0001_SEI011       
12	CUE				13				STAJS_SEI0001_SEI012       
13	CUE				14				STAJS_SEI0001_SEI013       
14	CUE				15				STAJS_SEI0001_SEI014       

END
==========================================================================================*/

internal static class CAdvseVoicestaJS_I0001_01_H
{
    /// <summary>
    /// Fifteen cues, IDs 1 to 15; this sheet's numbering is separate from the JC sheets with
    /// similar names.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJS_I0001_01_CUENUM   = 15;
    /// <summary>
    /// The ID is the SEI number plus one: SEI000 is ID 1 and SEI014 is ID 15.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJS_I0001_01_STAJS_SEI0001_SEI000   = 1;
    public const int CRI_ADVSEVOICESTAJS_I0001_01_STAJS_SEI0001_SEI001   = 2;
    public const int CRI_ADVSEVOICESTAJS_I0001_01_STAJS_SEI0001_SEI002   = 3;
    public const int CRI_ADVSEVOICESTAJS_I0001_01_STAJS_SEI0001_SEI003   = 4;
    public const int CRI_ADVSEVOICESTAJS_I0001_01_STAJS_SEI0001_SEI004   = 5;
    public const int CRI_ADVSEVOICESTAJS_I0001_01_STAJS_SEI0001_SEI005   = 6;
    public const int CRI_ADVSEVOICESTAJS_I0001_01_STAJS_SEI0001_SEI006   = 7;
    public const int CRI_ADVSEVOICESTAJS_I0001_01_STAJS_SEI0001_SEI007   = 8;
    public const int CRI_ADVSEVOICESTAJS_I0001_01_STAJS_SEI0001_SEI008   = 9;
    public const int CRI_ADVSEVOICESTAJS_I0001_01_STAJS_SEI0001_SEI009   = 10;
    public const int CRI_ADVSEVOICESTAJS_I0001_01_STAJS_SEI0001_SEI010   = 11;
    public const int CRI_ADVSEVOICESTAJS_I0001_01_STAJS_SEI0001_SEI011   = 12;
    public const int CRI_ADVSEVOICESTAJS_I0001_01_STAJS_SEI0001_SEI012   = 13;
    public const int CRI_ADVSEVOICESTAJS_I0001_01_STAJS_SEI0001_SEI013   = 14;
    public const int CRI_ADVSEVOICESTAJS_I0001_01_STAJS_SEI0001_SEI014   = 15;
}
