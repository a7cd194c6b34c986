/*==========================================================================================

01	CRINAMEHEADER	CRINAMEHEADER	[CueSheet]CAdvse0001_H.awb   
184	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvse0001_H.h   
60	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvse0001_H.acf   
58	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvse0001_H.acb   
41	CRINAMEHEADER	CRINAMEHEADER   [CueSheet]CAdvse0001_H.xls   

12	CUE				CUE				cue									   

0	CUE				1				ADV0001        
1	CUE				2				ADV0002        
2	CUE				3				ADV0003        
3	CUE				4				ADV0004        
4	CUE				5				ADV0005        
5	CUE				6				ADV0006        
6	CUE				7				ADV0007        
7	CUE				8				ADV0008        
8	CUE				9				ADV0009        
9	CUE				10				ADV0010        
10	CUE				11				ADV0011        
11	CUE				12				ADV0012        

END
==========================================================================================*/

internal static class CAdvse0001_H
{
    /// <summary>
    /// Cue count for this sheet; it equals the highest cue ID, because IDs run 1 to 12 with no
    /// gaps.
    /// </summary>
    public const int CRI_ADVSE0001_CUENUM                  = 12;
    /// <summary>
    /// Cue IDs start at 1, not 0, matching the first cue row of the header table above.
    /// </summary>
    public const int CRI_ADVSE0001_ADV0001                 = 1;
    public const int CRI_ADVSE0001_ADV0002                 = 2;
    public const int CRI_ADVSE0001_ADV0003                 = 3;
    public const int CRI_ADVSE0001_ADV0004                 = 4;
    public const int CRI_ADVSE0001_ADV0005                 = 5;
    public const int CRI_ADVSE0001_ADV0006                 = 6;
    public const int CRI_ADVSE0001_ADV0007                 = 7;
    public const int CRI_ADVSE0001_ADV0008                 = 8;
    public const int CRI_ADVSE0001_ADV0009                 = 9;
    public const int CRI_ADVSE0001_ADV0010                 = 10;
    public const int CRI_ADVSE0001_ADV0011                 = 11;
    public const int CRI_ADVSE0001_ADV0012                 = 12;
}
