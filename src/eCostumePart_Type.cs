/// <summary>
/// 服の部位の種類(服部位ID)
/// </summary>
public enum eCostumePart_Type
{
	eCostumePart_Type_PasterChara	= CCostumeParam.eCOSTUME_PARTS_ID.eACCESSORY_NONE,	// 表示しない部位
}
