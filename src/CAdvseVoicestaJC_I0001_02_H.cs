/*==========================================================================================

01	CRINAMEHEADER	CRINAMEHEADER	[CueSheet]CAdvseVoicestaJC_I0001_02_H.awb   
360	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJC_I0001_02_H.h   
87	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJC_I0001_02_H.acf   
85	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJC_I0001_02_H.acb   
41	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvseVoicestaJC_I0001_02_H.xls   

20	CUE				CUE				cue							   

0	CUE				1				STAJC_SEI0001_SEI014       
1	CUE				2				STAJC_SEI0001_SEI015       
2	CUE				3				STAJC_SEI0001_SEI016       
3	CUE				4				STAJC_SEI0001_SEI017       
4	CUE				5				STAJC_SEI0001_SEI018       
5	CUE				6				STAJC_SEI0001_SEI019       
6	CUE				7				STAJC_SEI0001_SEI020       
7	CUE				8				STAJC_SEI0001_SEI021       
8	CUE				9				STAJC_SEI0001_SEI022       
9	CUE				10				STAJC_SEI0001_SEI023       
10	CUE				11				STAJC_SEI0001_SEI024       
11	CUE				12				STAJC_SEI0001_SEI025       
12	CUE				13				STAJC_SEI0001_SEI026       
13	CUE				14				STAJC_SEI0001_SEI027       
14	CUE				15				STAJC_SEI0001_SEI028       
15	CUE				16				STAJC_SEI0001_SEI029       
16	CUE				17				STAJC_SEI0001_SEI030       
17	CUE				18				STAJC_SEI0001_SEI031       
18	CUE				19				STAJC_SEI0001_SEI032       
19	CUE				20				STAJC_SEI0001_SEI033       

END
==========================================================================================*/

internal static class CAdvseVoicestaJC_I0001_02_H
{
    /// <summary>
    /// Twenty cues, IDs 1 to 20; this sheet carries on from SEI014 where the _01 sheet stopped.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJC_I0001_02_CUENUM   = 20;
    /// <summary>
    /// IDs restart at 1 in every sheet, so SEI014 is ID 1 here; a cue ID only has meaning together
    /// with its sheet.
    /// </summary>
    public const int CRI_ADVSEVOICESTAJC_I0001_02_STAJC_SEI0001_SEI014   = 1;
    public const int CRI_ADVSEVOICESTAJC_I0001_02_STAJC_SEI0001_SEI015   = 2;
    public const int CRI_ADVSEVOICESTAJC_I0001_02_STAJC_SEI0001_SEI016   = 3;
    public const int CRI_ADVSEVOICESTAJC_I0001_02_STAJC_SEI0001_SEI017   = 4;
    public const int CRI_ADVSEVOICESTAJC_I0001_02_STAJC_SEI0001_SEI018   = 5;
    public const int CRI_ADVSEVOICESTAJC_I0001_02_STAJC_SEI0001_SEI019   = 6;
    public const int CRI_ADVSEVOICESTAJC_I0001_02_STAJC_SEI0001_SEI020   = 7;
    public const int CRI_ADVSEVOICESTAJC_I0001_02_STAJC_SEI0001_SEI021   = 8;
    public const int CRI_ADVSEVOICESTAJC_I0001_02_STAJC_SEI0001_SEI022   = 9;
    public const int CRI_ADVSEVOICESTAJC_I0001_02_STAJC_SEI0001_SEI023   = 10;
    public const int CRI_ADVSEVOICESTAJC_I0001_02_STAJC_SEI0001_SEI024   = 11;
    public const int CRI_ADVSEVOICESTAJC_I0001_02_STAJC_SEI0001_SEI025   = 12;
    public const int CRI_ADVSEVOICESTAJC_I0001_02_STAJC_SEI0001_SEI026   = 13;
    public const int CRI_ADVSEVOICESTAJC_I0001_02_STAJC_SEI0001_SEI027   = 14;
    public const int CRI_ADVSEVOICESTAJC_I0001_02_STAJC_SEI0001_SEI028   = 15;
    public const int CRI_ADVSEVOICESTAJC_I0001_02_STAJC_SEI0001_SEI029   = 16;
    public const int CRI_ADVSEVOICESTAJC_I0001_02_STAJC_SEI0001_SEI030   = 17;
    public const int CRI_ADVSEVOICESTAJC_I0001_02_STAJC_SEI0001_SEI031   = 18;
    public const int CRI_ADVSEVOICESTAJC_I0001_02_STAJC_SEI0001_SEI032   = 19;
    public const int CRI_ADVSEVOICESTAJC_I0001_02_STAJC_SEI0001_SEI033   = 20;
}
