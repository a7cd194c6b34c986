/// <summary>
/// アクセサリを付ける場所(アクセサリ部位IDの並び)
/// </summary>
public enum EAccPartsAttachPoint
{
	/// <summary>
	/// Each value comes from a CCharacterBase.eACCESSORY_DATA member, so casting between the two
	/// enums keeps the meaning.
	/// </summary>
	eAccPartsAttachPoint_Mouth	= CCharacterBase.eACCESSORY_DATA.eDATA_1,
	eAccPartsAttachPoint_Eyelid	= CCharacterBase.eACCESSORY_DATA.eDATA_2,
}
