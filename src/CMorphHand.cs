/// <summary>
/// Drives the left and right hand blend shapes, passing one morph pack ID per hand to the shared
/// Set.
/// </summary>
public class CMorphHand : CMorphBase
{
	public enum eSkinType
	{
		eST_HAND_L,
		eST_HAND_R,
		eST_MAX
	}

	public override void Setup()
	{
		m_skinNode = new string[2] { "L_HAND", "R_HAND" };
	}

	public bool Set(int a_LeftHandID, int a_RightHandID, float a_fTime = 0f)
	{
		int[] a_ID = new int[2] { a_LeftHandID, a_RightHandID };
		return Set(a_ID, a_fTime);
	}
}
