/// <summary>
/// アクセサリの部位(服部位ID)
/// </summary>
public enum EAccParts
{
	eAccParts_Hair	= CCostumeParam.eCOSTUME_PARTS_ID.eACCESSORY_HEAD,	// 頭(髪)
}
