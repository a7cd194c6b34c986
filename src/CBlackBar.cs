/*
 * Swaps in the iPad textures and sizes on the top and bottom black-bar widgets whenever the
 * component is enabled. The device model is read from the device manager and refreshed once if
 * empty. Nothing is changed on other devices, when the model stays unknown, or when either chosen
 * texture is unassigned.
 */
using UnityEngine;

/// <summary>
/// 黒帯コンポーネント.
/// </summary>
public class CBlackBar : MonoBehaviour 
{
	//==========================================
	// メンバ.
	//==========================================
	//上黒帯
	public UITexture m_UpBar = null;
	//下黒帯
	public UITexture m_DownBar = null;
	/// <summary>
	/// Normal textures, used by case 0 of the pattern switch in OnEnable.
	/// </summary>
	public Texture m_UpBarTexture = null;
	public Texture m_DownBarTexture = null;

	/// <summary>
	/// Used only when the pattern is 1.
	/// </summary>
	public Texture m_Retina_UpBarTexture = null;
	public Texture m_Retina_DownBarTexture = null;

	/// <summary>
	/// Used only when the pattern is 2.
	/// </summary>
	public Texture m_Pro_UpBarTexture = null;
	public Texture m_Pro_DownBarTexture = null;

	//==========================================
	// メソッド.
	//==========================================
	void OnEnable()
	{
		// An empty model name triggers one UpdateDevice call and a second read; if it is still
		// empty the bars are left untouched.
		string deviceModel = CMonoSingleton<CDeviceManager>.Instance.GetModelName();
		if(string.IsNullOrEmpty(deviceModel)){
			CMonoSingleton<CDeviceManager>.Instance.UpdateDevice();
			deviceModel = CMonoSingleton<CDeviceManager>.Instance.GetModelName();
			if(string.IsNullOrEmpty(deviceModel)){
				return;	
			}
		}
		
		// iPad解像度を特定して下黒帯の表示可否を判断する
		Debug.LogWarning("model name:" + deviceModel);
		// A substring match, so any model name containing "iPad" takes this branch.
		if(deviceModel.Contains("iPad")) 
		{
			// The pattern is set to 0 here, so case 0 runs and the bars get the first row of
			// backBarSize: 1136 by 106.
			int PatternID = 0;
			Debug.LogWarning("Screen w:" + Screen.width + " h:" + Screen.height);
			//画像の選択
			Texture UpbarTexture = null;
			Texture DownbarTexture = null;
			// Each case copies only its assigned textures, so an unassigned one stays null and the
			// early returns below stop before either widget is touched.
			switch(PatternID){
			case 0:	// 通常
				if (m_UpBarTexture != null) UpbarTexture = m_UpBarTexture;
				if (m_DownBarTexture != null) DownbarTexture = m_DownBarTexture;
				Debug.LogWarning("ipad texture!");
				break;
			case 1:	// Retina
				if (m_Retina_UpBarTexture != null) UpbarTexture = m_Retina_UpBarTexture;
				if (m_Retina_DownBarTexture != null) DownbarTexture = m_Retina_DownBarTexture;
				Debug.LogWarning("ipad Retina texture!");
				break;
			case 2:	// Pro
				if (m_Pro_UpBarTexture != null) UpbarTexture = m_Pro_UpBarTexture;
				if (m_Pro_DownBarTexture != null) DownbarTexture = m_Pro_DownBarTexture;
				Debug.LogWarning("ipad Pro texture!");
				break;
			}

			if (UpbarTexture == null) return;
			if (DownbarTexture == null) return;

			//データの大きさ
			Vector2[] backBarSize = new Vector2[]{
				new Vector2(1136f,106f),
				new Vector2(1136f,213f),
				new Vector2(1136f,283f),
			};

			// 上
			if (m_UpBar != null)
			{
				// The color is set to white so the texture is drawn without a tint.
				m_UpBar.mainTexture = UpbarTexture;
				m_UpBar.color = Color.white;
				// PatternID indexes backBarSize as well as choosing the textures, so any new
				// pattern needs its own row in the array.
				m_UpBar.width = (int)backBarSize[PatternID].x;
				m_UpBar.height = (int)backBarSize[PatternID].y;
				Debug.LogWarning("up bar texture set!");
			}
			// 下
			if (m_DownBar != null)
			{
				m_DownBar.mainTexture = DownbarTexture;
				m_DownBar.color = Color.white;
				m_DownBar.width = (int)backBarSize[PatternID].x;
				m_DownBar.height = (int)backBarSize[PatternID].y;
				Debug.LogWarning("down bar texture set!");
			}
		}
	}
}
