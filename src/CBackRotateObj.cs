/*
 * Loads a mesh resource, then instantiates it under an attach root so that it plays this object's
 * animator controller. LoadRequest picks the resource from a table by the selected idol's
 * character ID, or a fixed entry in common mode, and starts the load. Update polls the resource
 * manager each frame until that load ends, then builds the instance. CopySetup finds an existing
 * instance by name instead. SetAnimeTime and GetAnimeTime then read and seek its animation, and
 * Release destroys the instance and unloads the resource.
 */
using UnityEngine;

public class CBackRotateObj : MonoBehaviour
{
	public GameObject m_AttachRoot;

	private bool m_bLoad;
	/// <summary>
	/// Handle returned by CResourceManager.Load; -1 means nothing is loaded, so no Unload call is
	/// made.
	/// </summary>
	private int m_iLoadTarget = -1;
	private Animator m_Anim;


	private GameObject m_Object;
	private Animator m_ObjectAnim;

	/// <summary>
	/// Indexed by character ID minus one, so ID 1 reads index 0; index 13 is the common-mode entry.
	/// </summary>
	private static int[] m_ResTable = { 1, 38, 40, 37, 34, 36, 39, 35, 42, 32, 30, 33, 41, 31 };

	void Start ()
	{
		
	}

	void Update ()
	{
		if ( m_bLoad && CMonoSingleton<CResourceManager>.Instance.IsLoadEnd( m_iLoadTarget ) )
		{
			if ( m_Object != null )
			{
				// Any previous instance is removed first, so only one "RotateAnime" child exists
				// for CopySetup to find.
				DestroyImmediate( m_Object );
				m_Object = null;
				m_ObjectAnim = null;
			}

			GameObject obj = (GameObject)Instantiate( CMonoSingleton<CResourceManager>.Instance.GetData( m_iLoadTarget ) );
			obj.name = "RotateAnime";
			obj.transform.parent = m_AttachRoot.transform;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localRotation = Quaternion.identity;
			obj.transform.localScale = Vector3.one;

			m_Anim = GetComponent<Animator>();
			Animator objAnim = obj.GetComponent<Animator>();
			if ( objAnim == null )
			{
				objAnim = obj.AddComponent<Animator>();
			}

			// An override controller wrapping this object's controller lets the new instance play
			// the same states as this object.
			AnimatorOverrideController overrideController = new AnimatorOverrideController();
			overrideController.runtimeAnimatorController = m_Anim.runtimeAnimatorController;
			objAnim.runtimeAnimatorController = overrideController;

			m_Object = obj;
			m_ObjectAnim = objAnim;
			// Clearing the flag stops Update from building the instance again on later frames.
			m_bLoad = false;
		}
	}

	public bool LoadRequest( bool a_bCommon )
	{
		int iID = m_ResTable[13];
		if ( !a_bCommon )
		{
			CAsGetMyCharacter param = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
			if ( param == null )
			{
				// Returns false without touching the current load when no idol is selected.
				return false;
			}

			iID = m_ResTable[ param.mst_character_id - 1 ];
		}

		// The previous resource is unloaded before the new load replaces its handle.
		if ( m_iLoadTarget != -1 )
		{
			CMonoSingleton<CResourceManager>.Instance.Unload( m_iLoadTarget );
		}

		m_iLoadTarget = CMonoSingleton<CResourceManager>.Instance.Load( CResourceManager.eType.eType_Mesh, iID );
		m_bLoad = true;
		return true;
	}

	public bool IsLoad()
	{
		return m_bLoad;
	}

	public void SetObjectActive( bool a_bActive )
	{
		m_AttachRoot.SetActive( a_bActive );
	}

	public void CopySetup()
	{
		m_Object = gameObject.FindDeep( "RotateAnime", true );
		if ( m_Object != null )
		{
			m_ObjectAnim = m_Object.GetComponent<Animator>();
		}
	}

	public void SetAnimeTime( float a_fTime )
	{
		if ( m_ObjectAnim != null )
		{
			AnimatorStateInfo stateInfo = m_ObjectAnim.GetCurrentAnimatorStateInfo(0);
			// Restarts the current layer-0 state at the given normalized time, e.g. 0.5 seeks
			// halfway through.
			m_ObjectAnim.Play( stateInfo.fullPathHash, 0, a_fTime );
		}
	}

	public float GetAnimeTime()
	{
		if ( m_ObjectAnim != null )
		{
			// Reading the time also freezes the animation by setting its speed to zero.
			m_ObjectAnim.speed = 0f;
			return m_ObjectAnim.GetCurrentAnimatorStateInfo(0).normalizedTime;
		}

		return 0f;
	}

	public void Release()
	{
		if ( m_Object != null )
		{
			DestroyImmediate( m_Object );
		}

		if ( m_iLoadTarget != -1 )
		{
			CMonoSingleton<CResourceManager>.Instance.Unload( m_iLoadTarget );
		}

		// All references and the handle are reset, so a later LoadRequest starts from an unloaded
		// state.
		m_Object = null;
		m_ObjectAnim = null;
		m_bLoad = false;

		m_iLoadTarget = -1;
		m_Anim = null;
	}
}
