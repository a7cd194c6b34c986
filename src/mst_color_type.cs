/// <summary>
/// ウェアカラー種別(mst_wear_color_id)
/// Colour 1 is the wear's own colour, the one CMstWearColor draws with no tint.
/// </summary>
public enum mst_color_type
{
	NORMAL = 1,	// 通常カラー
}
