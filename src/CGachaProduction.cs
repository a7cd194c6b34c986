/*
 * Scene component that hands its work to a one-shot or an eleven-shot production object. Start
 * picks one from the scene's creation parameter and initializes it with this scene. Update then
 * drives it each frame, and SetDelayFunction lets it schedule a callback that runs after a delay.
 */
using UnityEngine;
using System.Collections;

public class CGachaProduction : CSceneBase
{
	public delegate void DelayFunction();

	public enum eGACHA_SHOT_TYPE
	{
		eGST_ONE = 0,
		eGST_ELEVEN,
		eGST_MAX,
	};

	//ガチャの種類(CAsGacha.gacha_type)
	public enum ePLACE_TYPE
	{
		eACCE = 1,	//アクセサリーガチャ
	};

	//シーン生成時のパラメータ
	public class CGachaProductionCreateParam : CSceneBase.CCreateSceneParameter
	{
		public int m_CharacterID = 0;
		public int m_ClassID = 0;
		public int m_GachaID = 0;
		public int m_GachaType = 0;
		public int m_isEventGacha = 0;
		public bool m_isStorageOver = false;

		public eGACHA_SHOT_TYPE m_eGachaShotType = eGACHA_SHOT_TYPE.eGST_ONE;
	}

	[System.Serializable]
	public class CThumbnailParts
	{
		public Animator m_ThumbnailAnim;
		public UITexture m_Thumbnail;	
		public UISprite m_ThumbnailFrame;
		public UISprite m_ThumbnailColor;
		public UILabel m_ThumbnailName;
	}
	
	public CCustomCameraController m_cameraCtr;
	public Transform m_EffectDataTransform;
	public CPopup m_Popup;
    public Camera m_MayaCamera;

	public CThumbnailParts m_BigThumbnail = new CThumbnailParts();

	private CGachaProductionBase m_ProductionBase;

	// Use this for initialization
	void Start ()
	{
		// The creation parameter must be a CGachaProductionCreateParam; any other type makes this
		// cast throw.
		CGachaProductionCreateParam param = (CGachaProductionCreateParam)CSceneBase.m_CreateParam;

		// Any other shot type, including eGST_MAX, selects the eleven-shot production.
		if (param.m_eGachaShotType == eGACHA_SHOT_TYPE.eGST_ONE)
		{
			m_ProductionBase = new CGachaProductionOne();
		}
		else
		{
			m_ProductionBase = new CGachaProductionEleven();
		}

		m_ProductionBase.Initialize(this,param);
	}

	// Update is called once per frame
	void Update ()
	{
		if(m_ProductionBase != null)
		{
			m_ProductionBase.Update();
		}
	}

	//一定時間後に設定した手続きを呼び出してくれるものを呼ぶ
	public void SetDelayFunction(float a_fDelayTime,DelayFunction a_func)
	{
		// The coroutine runs on this component, so destroying or deactivating its object stops
		// pending callbacks.
		StartCoroutine(EnumSetDelayFunction(a_fDelayTime,a_func));
	}

	//一定時間後に設定した手続きを呼び出してくれるﾙｰﾁﾝ
	public IEnumerator EnumSetDelayFunction(float a_fDelayTime,DelayFunction a_func)
	{
		// Sums the frame time until it reaches the delay. A 0.5 s delay at 60 fps takes about 30
		// frames. A delay of zero or less runs the callback at once, within the StartCoroutine
		// call.
		float fLocal_Time = 0;
		
		while(fLocal_Time < a_fDelayTime)
		{
			fLocal_Time += Time.deltaTime;
			yield return null;
		}

		if (a_func != null)
		{
			a_func();
		}

		yield break;
	}
}
