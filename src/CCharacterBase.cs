/*
 * A Unity character component that loads a head, body, hip, four accessory parts and an optional
 * shadow model through the resource manager singleton, then passes the IDs to the overridable
 * SetUpObject hook that builds the GameObject. Create resets the per-part state and starts the
 * EnumLoad coroutine. PartLoad later swaps one part by destroying the object, reloading that
 * resource and rebuilding it, keeping the transform, name and face/hand morph packs. Each
 * LateUpdate advances face and hand morphs, a random auto-blink timer, a blink state machine and,
 * if enabled, lip sync, which PlayLip pairs with a voice sound handle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CCharacterBase : CActorBase {

	/// <summary>
	/// Four accessory part IDs set by SetAccPartsID. EnumLoad checks them against ID_SOCKS to
	/// decide whether to wait for the head, so they must be set before Create to have any effect.
	/// </summary>
	protected int[] m_iAccPartsID = new int[(int)eACCESSORY_DATA.eMAX];

	/// <summary>
	/// One entry per part slot (seven: head, body, hip and four accessories), excluding the shadow.
	/// Create fills every entry, and EnumLoad dereferences them without null checks, so Create must
	/// run first.
	/// </summary>
	protected CModelSetupParam[]	m_ModelSetupParam = new CModelSetupParam[(int)CSetupParameter.eResourceType.eRT_PARTS_MAX];
	/// <summary>
	/// Three parallel lists. Release unloads every index in m_ModelLoadIdx and clears all three
	/// together.
	/// </summary>
	protected List<int>				m_ModelLoadIdx = new List<int>();
	protected List<int>				m_ModelLoadResID = new List<int>();
	protected List<int>				m_ModelLoadCategory = new List<int>();

	public		CMorphFace	m_MorphFace = new CMorphFace();
	public		CMorphHand	m_MorphHand = new CMorphHand();

	protected	CLip		m_Lip = new CLip();

	/// <summary>
	/// Bounds in seconds for the auto-blink countdown, which UpdateAutoBlink decrements by
	/// Time.deltaTime.
	/// </summary>
	private const float kAutoBlinkIntervalMin = 4f;
	private const float kAutoBlinkIntervalMax = 6f;
	/// <summary>
	/// Percent chance of a double blink: Random.Range(0, 100) yields 0..99, so 20 of the 100 values
	/// pick PlayTwoBlink.
	/// </summary>
	private const int kTwoBlinkChance = 20;

	private		float		m_fAutoBlinkCounter = 0.0f;
	/// <summary>
	/// Full blink duration, used when a negative time is passed. It is halved into a close phase
	/// and an open phase.
	/// </summary>
	private		float		m_fAutoBlinkSpeed = 0.08f;

	private		bool		m_ActiveLip = true;
	private		bool		m_bActiveAutoBlink = true;
	private		bool		m_bBlinkPlay = false;
	/// <summary>
	/// Set once the close request has been issued for the current blink, so UpdateBlink knows the
	/// next phase is reopening.
	/// </summary>
	private		bool		m_bBlinkTrigger = false;
	private		float		m_fBlinkSpeed = 0f;
	private		delegate	void	blinkEndDelegate();
	/// <summary>
	/// Runs when a blink fully ends. PlayTwoBlink uses it to chain a second blink, and PlayOneBlink
	/// clears it.
	/// </summary>
	private		blinkEndDelegate	m_blinkEndDelegate = null;

	/// <summary>
	/// Sound manager handle of the current voice. -1 means none.
	/// </summary>
	private		int			m_iVoiceHandle = -1;

	public enum eACCESSORY_DATA
	{
		eDATA_1,
		eDATA_2,
		eDATA_3,
		eDATA_4,
		eMAX,
	}

	public enum eATTACH_NODE_TYPE
	{
		eHEAD,
		eBACK,
		eHIP,
		eHAND,
		eMAX,
	}

	/// <summary>
	/// Extends the base setup with morph, lip and voice IDs, each defaulting to -1 (invalid).
	/// </summary>
	public class CSetupParameter : CActorBase.CSetupParameter
	{
		public enum eResourceType
		{
			eRT_HEAD,
			eRT_BODY,
			eRT_HIP,
			eRT_ACC_1,
			eRT_ACC_2,
			eRT_ACC_3,
			eRT_ACC_4,
			eRT_PARTS_MAX,
			/// <summary>
			/// eRT_MAX is 8 because eRT_PARTS_MAX is 7. The shadow takes index 7, just past the
			/// part slots.
			/// </summary>
			eRT_MAX = eRT_PARTS_MAX + 1,
			eRT_SHADOW = eRT_PARTS_MAX,
			eRT_ACC_START = eRT_ACC_1,
			eRT_ACC_END = eRT_ACC_4,
		};

		public const int kINVALID_MORPHID = -1;
		public const int kINVALID_LIPID = -1;
		public const int kINVALID_VOICEID = -1;
		
		public int m_iMorphID { get; set; }
		public int m_iLipID { get; set; }
		public int m_iVoiceID { get; set; }
		
		public CSetupParameter() : base()
		{
			m_iMorphID = kINVALID_MORPHID;
			m_iLipID = kINVALID_LIPID;
			m_iVoiceID = kINVALID_VOICEID;
		}
		
		public override void Create()
		{
			// Allocates eight model IDs, all -1, matching the eight indices 0..7 that Create and
			// PartLoad read.
			m_iModelIDList = new int[(int)eResourceType.eRT_MAX];
			for ( int i = 0; i<(int)eResourceType.eRT_MAX; ++i )
			{
				m_iModelIDList[i] = -1;
			}
		}
	}

	/// <summary>
	/// Per-part state for a parameter object and its texture/material loads. Release unloads
	/// m_iParamLoadIdx when it is not -1.
	/// </summary>
	public class CModelSetupParam
	{
		public CTexShareObject		m_ParamObj;
		public int					m_iParamLoadIdx 		= -1;
		public List<string>			m_MaterialName 			= new List<string>();
		public List<int>			m_TexLoadIdxList 		= new List<int>();
	}
	
	/// <summary>
	/// Returns false, and starts nothing, when the parameter is null or its category is -1.
	/// Otherwise it resets all per-part state, sizes m_iLoadIndex to the ID list with every entry
	/// -1, and starts the asynchronous load.
	/// </summary>
	public override bool Create(CActorBase.CSetupParameter a_SetupParam)
	{
		bool	rv = false;

		if ( a_SetupParam != null )
		{
			for (int iIdx = 0; iIdx < m_ModelSetupParam.Length; iIdx++)
			{
				m_ModelSetupParam[iIdx] = null;
				m_ModelSetupParam[iIdx] = new CModelSetupParam();
			}
			
			m_ModelLoadIdx.Clear();
			m_ModelLoadResID.Clear();
			m_ModelLoadCategory.Clear();
			
			m_SetupParam = a_SetupParam as CSetupParameter;
			m_iLoadIndex = new int[(int)m_SetupParam.m_iModelIDList.Length];
			for ( int i=0; i<m_iLoadIndex.Length; ++i )
			{
				m_iLoadIndex[i] = -1;
			}
			
			if (m_SetupParam.m_iCategory != -1 && null != m_SetupParam.m_iModelIDList)
			{
				m_bCreate = false;
				StartCoroutine(EnumLoad(	m_SetupParam.m_iModelIDList[0],
				                       		m_SetupParam.m_iModelIDList[1],
				                       		m_SetupParam.m_iModelIDList[2],
				                       		m_SetupParam.m_iModelIDList[3],
				                      		m_SetupParam.m_iModelIDList[4],
				                       		m_SetupParam.m_iModelIDList[5],
				                       		m_SetupParam.m_iModelIDList[6],
				                       		m_SetupParam.m_iModelIDList[7]));

				// The first automatic blink happens a random 4 to 6 seconds after creation.
				m_fAutoBlinkCounter = UnityEngine.Random.Range(kAutoBlinkIntervalMin, kAutoBlinkIntervalMax);

				rv = true;
			}
		}

		return rv;
	}

	public override bool IsLoadEnd()
	{
		// Loading counts as done only when the base, the face and hand morphs and the lip data all
		// report done.
		return (base.IsLoadEnd() && IsLoadMorphEnd() && m_Lip.IsLoadEnd());	
	}

	protected virtual void MotionRestore()
	{	
		m_Motion.SetTargetObj(m_Object);
		m_Motion.MotionControllerSetup();
	}

	public void PartLoad(CSetupParameter.eResourceType a_Type, int a_ID, bool a_bIntegrated = false)
	{
		StartCoroutine(EnumPartLoad(a_Type, a_ID, a_bIntegrated));
	}
	
	/// <summary>
	/// Replaces one part. An ID of 0 is rejected, but m_bCreate is still set and LoadEndProc still
	/// runs, so anything waiting on completion finishes with the model unchanged.
	/// </summary>
	private IEnumerator EnumPartLoad(CSetupParameter.eResourceType a_Type, int a_ID, bool a_bIntegrated = false)
	{
		if (a_ID == 0)
		{
			Debug.Log("CCharacterBase:PartLoad a_ID is Invalid ID");
			m_bCreate = true;
			LoadEndProc();
			yield break;
		}
		CResourceManager res = CMonoSingleton<CResourceManager>.Instance;

		// Transform, name and current morph pack IDs are saved before the object is destroyed, so
		// the rebuilt object can restore them.
		Vector3		BkPos = this.m_Object.transform.localPosition;
		Quaternion	BkRot = this.m_Object.transform.localRotation;
		Vector3		BkScale = this.m_Object.transform.localScale;

		string	bkName = m_Object.name;

		int[]	iFaceID = m_MorphFace.GetPackID();
		int[]	iHandID = m_MorphHand.GetPackID();

		Destroy(this.m_Object);

		this.m_Object = null;
		m_bCreate = false;

		// With a_bIntegrated, body and hip are one resource. Swapping either slot unloads both
		// and, after loading, writes the new ID into both slots.
		res.Unload(m_iLoadIndex[(int)a_Type]);
		if (true == a_bIntegrated && a_Type == CSetupParameter.eResourceType.eRT_BODY)
		{
			res.Unload(m_iLoadIndex[(int)CSetupParameter.eResourceType.eRT_HIP]);
		}
		if (true == a_bIntegrated && a_Type == CSetupParameter.eResourceType.eRT_HIP)
		{
			res.Unload(m_iLoadIndex[(int)CSetupParameter.eResourceType.eRT_BODY]);
		}

		// Accessory slots always load from CAT_AC and other slots from the character's category,
		// matching EnumLoad's category table.
		int	iCategory = m_SetupParam.m_iCategory;
		if ( (a_Type == CSetupParameter.eResourceType.eRT_ACC_1) 
			|| (a_Type == CSetupParameter.eResourceType.eRT_ACC_2)
			|| (a_Type == CSetupParameter.eResourceType.eRT_ACC_3)
			|| (a_Type == CSetupParameter.eResourceType.eRT_ACC_4))
		{
			iCategory = (int)CResourceManager.Category.CAT_AC;
		}
		
		m_iLoadIndex[(int)a_Type] = res.Load(iCategory, a_ID);
		
		// Polls once per frame until the single resource is ready.
		while (!res.IsLoadEnd(m_iLoadIndex[(int)a_Type]))
		{
			yield return 0;
		}

		m_SetupParam.m_iModelIDList[(int)a_Type] = a_ID;
		if (true == a_bIntegrated && a_Type == CSetupParameter.eResourceType.eRT_BODY)
		{
			m_SetupParam.m_iModelIDList[(int)CSetupParameter.eResourceType.eRT_HIP] = a_ID;
		}
		if (true == a_bIntegrated && a_Type == CSetupParameter.eResourceType.eRT_HIP)
		{
			m_SetupParam.m_iModelIDList[(int)CSetupParameter.eResourceType.eRT_BODY] = a_ID;
		}

		// Rebuilds from the full ID list, so untouched slots keep their previous IDs.
		SetUpObject(m_SetupParam.m_iModelIDList[0], m_SetupParam.m_iModelIDList[1], m_SetupParam.m_iModelIDList[2], m_SetupParam.m_iModelIDList[3], m_SetupParam.m_iModelIDList[4], m_SetupParam.m_iModelIDList[5], m_SetupParam.m_iModelIDList[6], m_SetupParam.m_iModelIDList[7]);

		this.m_Object.transform.localPosition = BkPos;
		this.m_Object.transform.localRotation = BkRot;
		this.m_Object.transform.localScale = BkScale;

		m_Object.name = bkName;

		// Motion and both morphs are retargeted to the new object, then the face and hand pack IDs
		// saved earlier are reapplied with 0 as the time argument.
		m_Motion.SetTargetObj(this.m_Object);
		m_Motion.MotionControllerSetup();

		m_MorphFace.Setup();
		m_MorphHand.Setup();

		m_MorphFace.SetTargetObj(this.m_Object);
		m_MorphHand.SetTargetObj(this.m_Object);

		m_MorphFace.Set(iFaceID, 0f);
		m_MorphHand.Set(iHandID, 0f);

		// Marks creation done before the LoadEndProc hook, so an override can rely on m_bCreate
		// being true.
		m_bCreate = true;

		LoadEndProc();
	}

	private IEnumerator EnumLoad(int a_HeadID, int a_BodyID, int a_HipID, int a_Acc1, int a_Acc2, int a_Acc3, int a_Acc4, int a_ShadowID = -1)
	{
		CResourceManager res = CMonoSingleton<CResourceManager>.Instance;
		m_bCreate = false;

		// キャラクタモーションに必要な情報のロードリクエスト
		res.RequestLoadCategoryList((int)CResourceManager.Category.CAT_CHARA_DEF);
		res.RequestLoadCategoryList((int)CResourceManager.Category.CAT_CHARA_IMAGE);
		res.RequestLoadCategoryList((int)CResourceManager.Category.CAT_CHARA_LIGHT);

		res.RequestLoadCategoryList((int)CResourceManager.Category.CAT_CHARA_MORPH);


		// ロードしておくIDと数をセッティング
		List<int>	ModelIDList = new List<int>();

		// Entries follow eResourceType order: 0 head, 1 body, 2 hip, 3–6 accessories, 7 shadow.
		ModelIDList.Add(a_HeadID);
		ModelIDList.Add(a_BodyID);
		ModelIDList.Add(a_HipID);

		ModelIDList.Add(a_Acc1);
		ModelIDList.Add(a_Acc2);
		ModelIDList.Add(a_Acc3);
		ModelIDList.Add(a_Acc4);

		ModelIDList.Add(a_ShadowID);
		
		// 頭、体(体はトップス)、アクセサリ、種類
		List<int>	CategoryIDList = new List<int>();
		// Category per slot, parallel to ModelIDList: the character category for head, body and
		// hip, CAT_AC for accessories, CAT_SHARE for the shadow.
		CategoryIDList.Add(m_SetupParam.m_iCategory);
		CategoryIDList.Add(m_SetupParam.m_iCategory);
		CategoryIDList.Add(m_SetupParam.m_iCategory);

		CategoryIDList.Add((int)CResourceManager.Category.CAT_AC);
		CategoryIDList.Add((int)CResourceManager.Category.CAT_AC);
		CategoryIDList.Add((int)CResourceManager.Category.CAT_AC);
		CategoryIDList.Add((int)CResourceManager.Category.CAT_AC);

		CategoryIDList.Add((int)CResourceManager.Category.CAT_SHARE);

		foreach ( CModelSetupParam iData in m_ModelSetupParam )
		{
			iData.m_iParamLoadIdx 			= -1;
			iData.m_ParamObj 				= null;
			iData.m_TexLoadIdxList.Clear();
		}

		m_ModelLoadIdx.Clear();
		m_ModelLoadResID.Clear();
		m_ModelLoadCategory.Clear();
		
		// Full-body case: if the body ID is 0 or equals the hip ID, the body slot becomes -1 so
		// only the hip resource loads. For example, body 1200 and hip 1200 give body -1.
		// SetUpObject still receives the original a_BodyID.
		if ( (ModelIDList[(int)CSetupParameter.eResourceType.eRT_BODY] == 0) || ModelIDList[(int)CSetupParameter.eResourceType.eRT_BODY] == ModelIDList[(int)CSetupParameter.eResourceType.eRT_HIP] )
		{
			ModelIDList[(int)CSetupParameter.eResourceType.eRT_BODY] = -1;
			Debug.Log("CCharacterBase::EnumLoad FullBody Load !!");
		}
		
		for (int iIdx = (int)CSetupParameter.eResourceType.eRT_HEAD; iIdx < (int)CSetupParameter.eResourceType.eRT_MAX; ++iIdx)
		{
			// Only positive IDs are requested. 0 or -1 leaves the load index at -1, which the
			// later waits skip.
			if (ModelIDList[iIdx] > 0)
			{
				m_iLoadIndex[iIdx] = res.Load(CategoryIDList[iIdx], ModelIDList[iIdx]);
			}
			else
			{
				m_iLoadIndex[iIdx] = -1;
			}
		}

		// The subclass hook starts material loads and the wait hook is polled each frame. The
		// defaults here do nothing and return true at once.
		LoadMaterialSettingProc(CategoryIDList, ModelIDList);
		while (!LoadMaterialWaitProc())
		{
			yield return 0;
		}
		
		// Waits in order for hip, accessories, body, head and shadow. Accessory waits test the
		// argument > 0, the same condition that made their load index valid.
		if (m_iLoadIndex[(int)CSetupParameter.eResourceType.eRT_HIP] != -1)
		{
			while (!res.IsLoadEnd(m_iLoadIndex[(int)CSetupParameter.eResourceType.eRT_HIP]))
			{
				yield return 0;
			}
		}
		
		if (a_Acc1 > 0)
		{
			// アクセサリは小さいので先にロードしておく
			while (!res.IsLoadEnd(m_iLoadIndex[(int)CSetupParameter.eResourceType.eRT_ACC_1]))
			{
				yield return 0;
			}
		}
		if (a_Acc2 > 0)
		{
			// アクセサリは小さいので先にロードしておく
			while (!res.IsLoadEnd(m_iLoadIndex[(int)CSetupParameter.eResourceType.eRT_ACC_2]))
			{
				yield return 0;
			}
		}
		if (a_Acc3 > 0)
		{
			// アクセサリは小さいので先にロードしておく
			while (!res.IsLoadEnd(m_iLoadIndex[(int)CSetupParameter.eResourceType.eRT_ACC_3]))
			{
				yield return 0;
			}
		}
		if (a_Acc4 > 0)
		{
			// アクセサリは小さいので先にロードしておく
			while (!res.IsLoadEnd(m_iLoadIndex[(int)CSetupParameter.eResourceType.eRT_ACC_4]))
			{
				yield return 0;
			}
		}

		
		if (m_iLoadIndex[(int)CSetupParameter.eResourceType.eRT_BODY] != -1)
		{
			while (!res.IsLoadEnd(m_iLoadIndex[(int)CSetupParameter.eResourceType.eRT_BODY]))
			{
				yield return 0;
			}
		}
		
		// The head wait runs only when none of the four accessory IDs is ID_SOCKS. Otherwise
		// SetUpObject may run before the head resource reports done.
		if (
			m_iAccPartsID[0] != (int)CBalance.eID.ID_SOCKS &&
			m_iAccPartsID[1] != (int)CBalance.eID.ID_SOCKS &&
			m_iAccPartsID[2] != (int)CBalance.eID.ID_SOCKS &&
			m_iAccPartsID[3] != (int)CBalance.eID.ID_SOCKS) 
		{
			if (m_iLoadIndex[(int)CSetupParameter.eResourceType.eRT_HEAD] != -1) {
				while (!res.IsLoadEnd(m_iLoadIndex[(int)CSetupParameter.eResourceType.eRT_HEAD]))
				{
					yield return 0;
				}
			}
		}
		
		// The shadow defaults to -1, which skips its wait.
		if (a_ShadowID != -1)
		{
			if (m_iLoadIndex[(int)CSetupParameter.eResourceType.eRT_SHADOW] != -1) {
				while (!res.IsLoadEnd(m_iLoadIndex[(int)CSetupParameter.eResourceType.eRT_SHADOW]))
				{
					yield return 0;
				}
			}
		}

		// Receives the original arguments, not ModelIDList, so the body ID cleared above is still
		// passed through.
		SetUpObject(a_HeadID, a_BodyID, a_HipID, a_Acc1, a_Acc2, a_Acc3, a_Acc4, a_ShadowID);
	}

	/// <summary>
	/// Hook for subclasses to start material loads for the slots. Empty here.
	/// </summary>
	protected virtual void LoadMaterialSettingProc( List<int> a_CategoryIDList, List<int> a_ModelIDList )
	{
	}

	/// <summary>
	/// Polled once per frame by EnumLoad until it returns true. This default finishes immediately.
	/// </summary>
	protected virtual bool LoadMaterialWaitProc()
	{
		return	true;
	}

	/// <summary>
	/// Builds m_Object from the eight slot IDs. Empty here, so a subclass must assign m_Object
	/// before PartLoad reads it.
	/// </summary>
	protected virtual void SetUpObject(int a_HeadID, int a_BodyID, int a_HipID, int a_Acc1, int a_Acc2, int a_Acc3, int a_Acc4, int a_ShadowID = -1)
	{
	}
	
	/// <summary>
	/// No-op once m_Object exists. Otherwise it releases motion, morphs and lip, then rebuilds
	/// synchronously from the setup IDs without starting any loads.
	/// </summary>
	public override void Setup(CActorBase.CSetupParameter a_SetupParam)
	{
		if ( this.m_Object != null )
		{
			// 一度Createされていたら無視
			return;
		}
		
		m_Motion.Release();

		m_MorphFace.Release();
		m_MorphHand.Release();
		
		m_Lip.Release();
		
		m_SetupParam = a_SetupParam as CSetupParameter;
		
		SetUpObject(m_SetupParam.m_iModelIDList[0], m_SetupParam.m_iModelIDList[1], m_SetupParam.m_iModelIDList[2], m_SetupParam.m_iModelIDList[3], m_SetupParam.m_iModelIDList[4], m_SetupParam.m_iModelIDList[5], m_SetupParam.m_iModelIDList[6], m_SetupParam.m_iModelIDList[7]);
		
	}

	/// <summary>
	/// Hook called after a part swap finishes or is rejected. Empty here.
	/// </summary>
	protected virtual void LoadEndProc()
	{
	}

	/// <summary>
	/// Unloads the indices in m_ModelLoadIdx and each part's parameter load, resets them to -1, and
	/// clears m_bCreate. Always returns true.
	/// </summary>
	public override bool Release()
	{
		base.Release();

		m_MorphFace.Release();
		m_MorphHand.Release();
		
		m_Lip.Release();
		
		foreach (int iIdx in m_ModelLoadIdx)
		{
			CMonoSingleton<CResourceManager>.Instance.Unload(iIdx);
		}
		
		m_ModelLoadIdx.Clear();
		m_ModelLoadResID.Clear();
		m_ModelLoadCategory.Clear();

		if ( null != m_ModelSetupParam )
		{
			foreach ( CModelSetupParam iData in m_ModelSetupParam )
			{
				if ( null != iData )
				{
					iData.m_TexLoadIdxList.Clear();
					if ( iData.m_iParamLoadIdx != -1 )
					{
						CMonoSingleton<CResourceManager>.Instance.Unload( iData.m_iParamLoadIdx );
						iData.m_iParamLoadIdx = -1;
					}
				
					iData.m_ParamObj 			= null;
				}
			}
		}
		else
		{
			Debug.LogWarning("Character Release:m_ModelSetupParam none!");
		}

		m_bCreate = false;

		return true;
	}

	/// <summary>
	/// Morphs update before the blink logic reads the eye state.
	/// </summary>
	public void LateUpdate()
	{
		m_MorphFace.Update();
		m_MorphHand.Update();

		UpdateAutoBlink ();
		UpdateBlink();

		if ( m_ActiveLip == true )
		{
			m_Lip.Update();
		}
	}

	/// <summary>
	/// The same morph ID loads into both face and hand on the current object, so m_Object must
	/// already exist.
	/// </summary>
	public void LoadMorph(int a_MorphID)
	{
		m_MorphFace.LoadMorph(m_Object, a_MorphID);
		m_MorphHand.LoadMorph(m_Object, a_MorphID);
	}

	public bool IsLoadMorphEnd()
	{
		return m_MorphFace.IsLoadEnd() && m_MorphHand.IsLoadEnd();
	}
	public CLip GetLip()
	{
		return m_Lip;
	}
	public void LoadLip(int a_LipID)
	{
		m_Lip.LoadMorph(m_Object, a_LipID);
	}

	public bool IsLoadlipEnd()
	{
		return m_Lip.IsLoadEnd();
	}

	/// <summary>
	/// Any voice still playing is stopped with no fade before the new ID is stored. The new ID is
	/// used only by the next PlayLip.
	/// </summary>
	public void SetVoiceID(int a_iVoiceID)
	{
		CSetupParameter setup = (CSetupParameter)m_SetupParam;

		// 再生中なら止める
		if ( m_iVoiceHandle != -1 && CMonoSingleton<CSoundManager>.Instance.IsPlaying( CSoundManager.eSoundType.eST_VOICE, m_iVoiceHandle ) )
		{
			StopVoice( 0f );
		}

		setup.m_iVoiceID = a_iVoiceID;
	}

	private void StopVoice(float a_fFadeTime = 0f)
	{
		if ( m_iVoiceHandle != -1 )
		{
			// The fade time is passed multiplied by 30. The handle is cleared at once, so
			// IsPlayingVoice returns false even while the fade continues.
			CMonoSingleton<CSoundManager>.Instance.VolumeFadeOut( CSoundManager.eSoundType.eST_VOICE, m_iVoiceHandle, a_fFadeTime * 30f, 0f, true );
			m_iVoiceHandle = -1;
		}
	}

	public bool IsPlayingVoice()
	{
		bool	bPlaying = false;
		if ( m_iVoiceHandle != -1 )
		{
			bPlaying = CMonoSingleton<CSoundManager>.Instance.IsPlaying(CSoundManager.eSoundType.eST_VOICE, m_iVoiceHandle);
		}
		return bPlaying;
	}

	public void ChangeLip(int a_iLipPackID)
	{
		StopLip();
		m_Lip.ChangeLip( a_iLipPackID );
	}
	/// <summary>
	/// Starts the lip animation, then plays the voice only when a voice ID is set, passing the lip
	/// ID so the sound matches the lip data.
	/// </summary>
	public void PlayLip(float a_fStartTime = 0f)
	{
		m_Lip.PlayLip(a_fStartTime);
		
		CSetupParameter setup = (CSetupParameter)m_SetupParam;
		
		int	lipID = m_Lip.GetLipID();
		
		if ( setup.m_iVoiceID != CSetupParameter.kINVALID_VOICEID )
		{
			m_iVoiceHandle = CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_VOICE, setup.m_iVoiceID, lipID );
		}
	}
	public void PlayCopyLip(float a_fStartTime = 0f)
	{
		m_Lip.PlayCopyLip(a_fStartTime);
	}
	/// <summary>
	/// The voice is stopped only when a voice ID is configured. The lip stops unconditionally.
	/// </summary>
	public void StopLip(float a_fVoiceFadeTime = 0f)
	{
		m_Lip.StopLip();
		CSetupParameter setup = (CSetupParameter)m_SetupParam;
		if ( setup.m_iVoiceID != CSetupParameter.kINVALID_VOICEID )
		{
			StopVoice( a_fVoiceFadeTime );
		}
	}

	public void PauseLip(bool a_bPause)
	{
		m_Lip.PauseLip(a_bPause);

		CMonoSingleton<CSoundManager>.Instance.Pause( CSoundManager.eSoundType.eST_VOICE, m_iVoiceHandle, a_bPause);
	}

	/// <summary>
	/// For body→"core" and head→"neck" on m_Object, moves each child of the source under the found
	/// node, keeping local position and rotation and copying the source's local scale, then
	/// destroys the source. Children are collected into an array first because reparenting while
	/// enumerating a transform would change the enumeration.
	/// </summary>
	protected void AttachHip(GameObject a_Body, GameObject a_Head)
	{
		if ( null == m_Object )
		{
			return;
		}

		int		iIdx;
		string[]		name	= new string[]{ "core", "neck" };
		GameObject[]	obj		= new GameObject[]{ a_Body, a_Head};
		for( iIdx = 0; iIdx < name.Length; ++iIdx )
		{
			GameObject	mine = null;
			GameObject	no = m_Object.FindDeep(name[iIdx]);
			if(no != null)			
			{
				mine = no.gameObject;
			}

			GameObject dos = obj[iIdx];
			if (mine != null && dos != null)
			{
				// 上半身を切り離し
				int	iCount = dos.transform.childCount;
				
				if (iCount != 0)
				{
					Transform[]		Childs = new Transform[iCount];
					int	iChildIdx = 0;
					
					foreach (Transform child in dos.transform)
					{
						Childs[iChildIdx] = child;
						iChildIdx++;
					}
					
					foreach (Transform child in Childs)
					{
						Vector3 localPos = Vector3.zero;
						Quaternion localQuant = new Quaternion();
						
						localPos = child.localPosition;
						localQuant = child.localRotation;
						
						child.parent = mine.transform;	
						
						child.localPosition = localPos;
						child.localRotation = localQuant;
                        child.localScale = new Vector3(dos.transform.localScale.x, dos.transform.localScale.y, dos.transform.localScale.z);
					}
				}
				
				Destroy(dos.gameObject);
			}
		}

	}

	/// <summary>
	/// Points the rootBone of each SkinnedMeshRenderer directly under "leg" to "root_l". Deeper
	/// descendants are not visited, and nothing happens if either node is missing.
	/// </summary>
	protected void SetupHipBone()
	{
		if ( m_Object == null )
		{
			return;
		}
		GameObject	rootObj = m_Object.FindDeep("root_l");
		if ( rootObj != null )
		{
			GameObject	leg = m_Object.FindDeep("leg");
			if ( leg != null )
			{
				foreach (Transform child in leg.transform)
				{
					SkinnedMeshRenderer	aiComponent = child.gameObject.GetComponent<SkinnedMeshRenderer>();
					if ( aiComponent != null )
					{
						aiComponent.rootBone = rootObj.transform;
					}
				}
			}
		}
	}
	
	// 自動目パチ.
	private void UpdateAutoBlink()
	{
		// When the countdown drops below zero, a single or double blink is requested and the
		// countdown is reset. If a blink is already playing the request is ignored, but the timer
		// still resets.
		if ( m_bActiveAutoBlink == false )
		{
			return;
		}
		
		if ( m_fAutoBlinkCounter < 0.0f )
		{
			int chance = UnityEngine.Random.Range(0, 100);
			if (chance < kTwoBlinkChance)
			{
				PlayTwoBlink(m_fAutoBlinkSpeed);
			}
			else
			{
				PlayOneBlink(m_fAutoBlinkSpeed);
			}
			m_fAutoBlinkCounter = UnityEngine.Random.Range(kAutoBlinkIntervalMin, kAutoBlinkIntervalMax);
		}
		m_fAutoBlinkCounter -= Time.deltaTime;
	}

	/// <summary>
	/// A three-phase state machine. While the eye is open and not yet triggered, it closes the eye.
	/// After the close ends, it reopens the eye. When both have ended with the eye open, it
	/// finishes. m_bBlinkPlay is cleared before the delegate runs, so a chained PlayOneBlink is not
	/// rejected.
	/// </summary>
	private void UpdateBlink()
	{
		if ( m_bBlinkPlay == false )
		{
			return;
		}
		
		bool	bOpenEye = m_MorphFace.IsOpenEye();
		bool	bEndBlink = m_MorphFace.IsEndBlink();
		
		if ( m_bBlinkTrigger == false && bOpenEye == true )
		{
			m_MorphFace.CloseEye(m_fBlinkSpeed);
			m_bBlinkTrigger = true;
		}
		else if ( m_bBlinkTrigger == true && bEndBlink == true && bOpenEye == false )
		{
			m_MorphFace.OpenEye(m_fBlinkSpeed);
		}
		else if ( m_bBlinkTrigger == true && bEndBlink == true && bOpenEye == true )
		{
			m_bBlinkPlay = false;
			m_bBlinkTrigger = false;
			if (m_blinkEndDelegate != null)
			{
				m_blinkEndDelegate();
			}
		}
	}

	public void PlayOneBlink(float a_fTime)
	{
		if ( m_bBlinkPlay == true )
		{
			return;
		}
		
		if ( a_fTime < 0f )
		{
			a_fTime = m_fAutoBlinkSpeed;
		}
		
		// Each phase gets half the time: 0.08 gives 0.04 for closing and 0.04 for opening.
		m_fBlinkSpeed = a_fTime / 2.0f;
		m_bBlinkPlay = true;
		m_blinkEndDelegate = null;
	}
	
	public void PlayTwoBlink(float a_fTime)
	{
		if ( m_bBlinkPlay == true )
		{
			return;
		}
		
		if ( a_fTime < 0f )
		{
			a_fTime = m_fAutoBlinkSpeed;
		}
		
		m_fBlinkSpeed = a_fTime / 2.0f;
		m_bBlinkPlay = true;
		
		// After the first blink ends, a second one starts with the same time. That blink clears
		// the delegate, so exactly two blinks occur.
		m_blinkEndDelegate = delegate() {
			PlayOneBlink(a_fTime);
		};
	}
	
	public void SetActiveAutoBlink(bool a_bFlag)
	{
		m_bActiveAutoBlink = a_bFlag;
	}
	
	public bool IsBlink()
	{
		return m_bBlinkPlay;
	}

	public void SetLipActive(bool a_bActive)
	{
		m_ActiveLip = a_bActive;
	}

	public bool GetLipActive()
	{
		return m_ActiveLip;
	}

	/// <summary>
	/// Copies exactly four IDs, so the array must hold at least four elements.
	/// </summary>
	public void SetAccPartsID(int[] a_iID)
	{
		for ( int i=0; i<(int)eACCESSORY_DATA.eMAX; ++i )
		{
			m_iAccPartsID[i] = a_iID[i];
		}
	}

	/// <summary>
	/// Copies the other character's lip data and lip ID onto this object. A null source is ignored.
	/// </summary>
	public void CopyLip(CCharacterBase a_chara)
	{
		if ( null != a_chara )
		{
			m_Lip.CopyLip(m_Object, a_chara.m_Lip.GetData(), a_chara.m_Lip.GetLipID());
		}
	}
	public void ResetCopyLip()
	{
		m_Lip.ResetCopyLip();
	}
}
