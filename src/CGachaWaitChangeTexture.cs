/*
 * Forwards both ticket icon texture change calls to the assigned CGachaWait.
 */
using UnityEngine;

public class CGachaWaitChangeTexture : MonoBehaviour
{
	public CGachaWait m_GachaWait;

	public void ChangeTicketRootIconTexture()
	{
		m_GachaWait.ChangeTicketRootIconTexture();
	}

	public void ChangeInfoTicketIconTexture()
	{
		m_GachaWait.ChangeInfoTicketIconTexture();
	}
}
