/// <summary>
/// キャラクターの服の枠(CCharacterBase.CSetupParameter.eResourceType の順)
/// </summary>
public enum eCHAR_WEAR_SLOT
{
	/// <summary>
	/// Slots share eResourceType values, so the head, body and hip slots equal EBodyParts' three
	/// members numerically.
	/// </summary>
	eHEAD	= CCharacterBase.CSetupParameter.eResourceType.eRT_HEAD,		// 頭
	eNECK	= CCharacterBase.CSetupParameter.eResourceType.eRT_BODY,		// 上(首から下)
	eSKIRT	= CCharacterBase.CSetupParameter.eResourceType.eRT_HIP,		// 下
	eACC1	= CCharacterBase.CSetupParameter.eResourceType.eRT_ACC_1,
	eACC2	= CCharacterBase.CSetupParameter.eResourceType.eRT_ACC_2,
	eACC3	= CCharacterBase.CSetupParameter.eResourceType.eRT_ACC_3,
	eACC4	= CCharacterBase.CSetupParameter.eResourceType.eRT_ACC_4,
	/// <summary>
	/// eMAX mirrors eRT_PARTS_MAX rather than following eACC4, so its number is whatever that
	/// member holds.
	/// </summary>
	eMAX	= CCharacterBase.CSetupParameter.eResourceType.eRT_PARTS_MAX,
}
