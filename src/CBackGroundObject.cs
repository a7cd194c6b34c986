/*
 * Derives from CMonoSingleton and keeps background state: a rotate object reference, attach, load
 * and active flags, a common-mode flag, a saved time and an idol ID. Start resets all of them, and
 * IsLoad reports the attach flag rather than the load flag.
 */
using UnityEngine;

public class CBackGroundObject : CMonoSingleton<CBackGroundObject>
{
	public CBackRotateObj m_RotateBase;
	public Vector3 m_Position;

	private CBackRotateObj m_Object;
	private bool m_bAttach;
	private bool m_bLoad;
	private bool m_bActive = true;

	private bool m_bCommon;
	private float m_fTime;
	private int m_iIdolID;

	void Start ()
	{
		m_Object = null;
		m_bAttach = false;
		m_bLoad = false;
		m_bActive = true;

		m_bCommon = false;
		m_fTime = 0f;
		m_iIdolID = 0;
	}

	void Update ()
	{
		
	}

	public void Attach( bool a_bLoadForce=false )
	{
		
	}

	void AttachFunc()
	{	
		
	}

	public void SaveTime()
	{
		
	}

	public void SetObjectActive( bool a_bActive )
	{
		
	}

	public void SetCommonMode( bool a_bCommon )
	{
		
	}

	public bool IsLoad()
	{
		return m_bAttach;
	}

	public void Release()
	{
		
	}
}
