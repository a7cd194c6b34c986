using UnityEngine;

/// <summary>
/// Scales this camera's local motion by the value matched to the character and class.
/// </summary>
public class CCustomCameraController : CCameraController {
	/// <summary>補間タイプ (the move types of CTransformCompletion), as the camera script commands name them.</summary>
	public enum eType
	{
		Linear		= CTransformCompletion.eMOVE_TYPE.eMT_LERP,
		LinearInOut	= CTransformCompletion.eMOVE_TYPE.eMT_SLERP,
	}

	private int m_iCharaID = 1;	//キャラID
	private int m_iClassID = 1;		//クラスID
	private float m_fMotionScaleValue = 1.0f;	//モーションスケールのデフォルト値

	//! 初期化
	private void Init() {
		m_iCharaID = 1;
		m_iClassID = 1;
		m_fMotionScaleValue = 1.0f;
	}

	//! スタート
	private void Start() {
		Init();
	}

	//.......................................................
	//! @brief	レイトアップデート
	//.......................................................
	private void LateUpdate() {
		//指定したモーションがレイヤーでフレームを位置が固定でないのならば随時どんどん移動してしまうので
		//自分で直したほうが良さそう
		this.transform.localPosition *= m_fMotionScaleValue;
	}

	/// <summary>
	/// モーションなどを読み込む処理
	/// </summary>
	/// <param name="a_iMotionID"> モーションのID.</param>
	/// <param name="a_CharaID"> モデルID. </param>
	/// <param name="a_ClassID"> ID.</param>
	public void LoadMotion( int a_iMotionID, int a_CharaID, int a_ClassID)
	{
		m_iCharaID = a_CharaID;
		m_iClassID = a_ClassID;

		if( CMonoSingleton<CTableManager>.Instance.m_ModelScale != null)
		{
			CModelScale.CDataList DataList = null;
			// The first table that has data for this pair wins; if none matches, the previous
			// scale is kept.
			foreach(CModelScale Scale in CMonoSingleton<CTableManager>.Instance.m_ModelScale)
			{
				DataList = Scale.GetDataList( a_CharaID, a_ClassID);
				
				if( DataList != null)
				{
					m_fMotionScaleValue = DataList.MotScaleValue;
					break;
				}
			}
		}
		
		
		
		LoadMotion(a_iMotionID);
	}
}
