/// <summary>
/// 体のパーツ(CCharacterBase.CSetupParameter.eResourceType の順)
/// </summary>
public enum EBodyParts
{
	/// <summary>
	/// Values follow eResourceType, so a body part casts straight to its resource slot and back.
	/// </summary>
	eBodyParts_Head	= CCharacterBase.CSetupParameter.eResourceType.eRT_HEAD,
	eBodyParts_Body	= CCharacterBase.CSetupParameter.eResourceType.eRT_BODY,
	eBodyParts_Hip	= CCharacterBase.CSetupParameter.eResourceType.eRT_HIP,
}
