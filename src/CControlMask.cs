using UnityEngine;

/// <summary>
/// 操作マスク.
/// 戦闘中、操作を止める等する場合に生成する.
/// </summary>
public class CControlMask : CMonoSingleton<CControlMask> 
{
	public GameObject m_MaskObject;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void SetActive(bool a_bActive)
	{
		// The mask is looked up by name on each call; a missing "MaskObj" or BoxCollider2D throws.
		GameObject maskObj = m_MaskObject.FindDeep("MaskObj", true);
		// Only the collider is toggled; the object stays active and visible.
		maskObj.GetComponent<BoxCollider2D>().enabled = a_bActive;
	}

	public bool GetActive()
	{
		GameObject maskObj = m_MaskObject.FindDeep("MaskObj", true);
		return maskObj.GetComponent<BoxCollider2D>().enabled;
	}
}
