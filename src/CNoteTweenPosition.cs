/*
 * Moves one note object in a straight line from m_from to m_to, by frame number. Setup stores the
 * endpoints, start frame and just frame, and converts the given frame duration to seconds using
 * the target frame rate. It then places the object at its start position. CalcTransform divides
 * the elapsed frames by CDefine.ChangeFrame of that duration and interpolates without clamping, so
 * the fraction can exceed 1.
 */
using UnityEngine;

public class CNoteTweenPosition {
	private GameObject m_RootObj;

	private bool m_isSetup;

	public bool m_isMove = true;

	public bool m_isPause;

	private Vector3 m_from;

	private Vector3 m_to;

	private float m_MoveTime = 1f;

	private int m_StartFrame;

	private int m_JustFrame;

	public void Setup(GameObject a_Obj, Vector3 a_from, Vector3 a_to, int a_frame, float a_MoveTime, int a_just)
	{
		this.m_RootObj = a_Obj;
		this.m_from = a_from;
		this.m_to = a_to;
		this.m_StartFrame = a_frame;
		this.m_MoveTime = a_MoveTime / (float)Application.targetFrameRate;
		this.m_JustFrame = a_just;
		this.SetLocalPosition(this.m_StartFrame);
		this.m_isSetup = true;
	}

	public void Setup(GameObject a_Obj, float[] a_from, float[] a_to, int a_frame, float a_MoveTime, int a_just)
	{
		this.m_RootObj = a_Obj;
		this.m_from.x = a_from[0];
		this.m_from.y = a_from[1];
		this.m_from.z = a_from[2];
		this.m_to.x = a_to[0];
		this.m_to.y = a_to[1];
		this.m_to.z = a_to[2];
		this.m_StartFrame = a_frame;
		this.m_MoveTime = a_MoveTime / (float)Application.targetFrameRate;
		this.m_JustFrame = a_just;
		this.SetLocalPosition(this.m_StartFrame);
		this.m_isSetup = true;
	}

	public void SetLocalPosition(int a_frame)
	{
		this.m_RootObj.transform.localPosition = this.CalcTransform(a_frame);
	}

	/// <summary>
	/// Saves only the endpoints and start frame; on load, the caller of Setup supplies the duration
	/// and just frame again.
	/// </summary>
	public void Save(ref CSSNoteAnimParameter.TweenPosData a_data)
	{
		a_data.m_from[0] = this.m_from.x;
		a_data.m_from[1] = this.m_from.y;
		a_data.m_from[2] = this.m_from.z;
		a_data.m_to[0] = this.m_to.x;
		a_data.m_to[1] = this.m_to.y;
		a_data.m_to[2] = this.m_to.z;
		a_data.m_StartFrame = this.m_StartFrame;
	}

	/// <summary>
	/// For example, with a divisor of 60 and start frame 100, frame 130 gives t = 0.5 (the
	/// midpoint), frame 160 reaches m_to and later frames go past it.
	/// </summary>
	private Vector3 CalcTransform(int a_nowFrame)
	{
		float num = (float)(a_nowFrame - this.m_StartFrame) / (float)CDefine.ChangeFrame(this.m_MoveTime);
		Vector3 a = this.m_to - this.m_from;
		return this.m_from + a * num;
	}

	/// <summary>
	/// Skips when paused, stopped, not set up, hidden, or more than 60 frames past the start frame;
	/// in any of these cases the position stays where it last was.
	/// </summary>
	public void Update(int a_nowFrame)
	{
		if (this.m_isPause)
		{
			return;
		}
		if (!this.m_isMove)
		{
			return;
		}
		if (!this.m_isSetup)
		{
			return;
		}
		if (!this.m_RootObj.activeSelf)
		{
			return;
		}
		if (this.m_StartFrame + 60 < a_nowFrame)
		{
			return;
		}
		this.m_RootObj.transform.localPosition = this.CalcTransform(a_nowFrame);
	}

	public void Pause(bool a_pause)
	{
		this.m_isPause = a_pause;
	}
}
