/*==========================================================================================

01	CRINAMEHEADER	CRINAMEHEADER	[CueSheet]CAdvseVoicestaJC_I0001_07_H.awb 
315	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJC_I0001_07_H.h   
92	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJC_I0001_07_H.acf 
90	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJC_I0001_07_H.acb 
41	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJC_I0001_07_H.xls 

16	CUE				CUE				cue						  

0	CUE				1				STAJC_SEI0001_SEI064       
1	CUE				2				STAJC_SEI0001_SEI065       
2	CUE				3				STAJC_SEI0001_SEI066       
3	CUE				4				STAJC_SEI0001_SEI067       
4	CUE				5				STAJC_SEI0001_SEI068       
5	CUE				6				STAJC_SEI0001_SEI069       
6	CUE				7				STAJC_SEI0001_SEI070       
7	CUE				8				STAJC_SEI0001_SEI071       
8	CUE				9				STAJC_SEI0001_SEI072       
9	CUE				10				STAJC_SEI0001_SEI073       
10	CUE				11				STAJC_SEI0001_SEI074       
11	CUE				12				STAJC_SEI0001_SEI075       
12	CUE				13				STAJC_SEI0001_SEI076       
13	CUE				14				STAJC_SEI0001_SEI077       
14	CUE				15				STAJC_SEI0001_SEI078       
15	CUE				16				STAJC_SEI0001_SEI079       

END
==========================================================================================*/

internal static class CAdvseVoicestaJC_I0001_07_H
{
    /// <summary>
    /// Sixteen cues, IDs 1 to 16, running SEI064 to SEI079.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJC_I0001_07_CUENUM   = 16;
    /// <summary>
    /// ID equals the SEI number minus 63; for example SEI070 is ID 7. The numbering starts again at
    /// 1 here.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJC_I0001_07_STAJC_SEI0001_SEI064   = 1;
    public const int CRI_ADVSEVOICESTAJC_I0001_07_STAJC_SEI0001_SEI065   = 2;
    public const int CRI_ADVSEVOICESTAJC_I0001_07_STAJC_SEI0001_SEI066   = 3;
    public const int CRI_ADVSEVOICESTAJC_I0001_07_STAJC_SEI0001_SEI067   = 4;
    public const int CRI_ADVSEVOICESTAJC_I0001_07_STAJC_SEI0001_SEI068   = 5;
    public const int CRI_ADVSEVOICESTAJC_I0001_07_STAJC_SEI0001_SEI069   = 6;
    public const int CRI_ADVSEVOICESTAJC_I0001_07_STAJC_SEI0001_SEI070   = 7;
    public const int CRI_ADVSEVOICESTAJC_I0001_07_STAJC_SEI0001_SEI071   = 8;
    public const int CRI_ADVSEVOICESTAJC_I0001_07_STAJC_SEI0001_SEI072   = 9;
    public const int CRI_ADVSEVOICESTAJC_I0001_07_STAJC_SEI0001_SEI073   = 10;
    public const int CRI_ADVSEVOICESTAJC_I0001_07_STAJC_SEI0001_SEI074   = 11;
    public const int CRI_ADVSEVOICESTAJC_I0001_07_STAJC_SEI0001_SEI075   = 12;
    public const int CRI_ADVSEVOICESTAJC_I0001_07_STAJC_SEI0001_SEI076   = 13;
    public const int CRI_ADVSEVOICESTAJC_I0001_07_STAJC_SEI0001_SEI077   = 14;
    public const int CRI_ADVSEVOICESTAJC_I0001_07_STAJC_SEI0001_SEI078   = 15;
    public const int CRI_ADVSEVOICESTAJC_I0001_07_STAJC_SEI0001_SEI079   = 16;
}
