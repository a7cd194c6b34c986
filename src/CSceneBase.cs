/*
 * Changes scene with a parameter: LoadSceneWithParam stores the parameter in the static
 * m_CreateParam, which outlives the level load, then loads the named scene.
 */
using UnityEngine;

/**
 * シーン遷移においてパラメータを受け渡ししたいシーンが作成する補助クラスです。
 */
public class CSceneBase : MonoBehaviour
{
	public class CCreateSceneParameter
	{
	}

	/// <summary>
	/// 移動先シーンの番号(値は CSceneList.eSCENE、SCENE_NULL は移動先なし)
	/// </summary>
	public enum eSceneName
	{
		SCENE_NULL	= 0,
		SCENE_HOME	= CSceneList.eSCENE.eHOME,
		SCENE_MAX	= CSceneList.eSCENE.eMAX,
	}
	
	/**
	 * パラメータ付きでシーン遷移を行います。
	 */
	public static void LoadSceneWithParam(CSceneBase.CCreateSceneParameter a_param, string a_sceneName)
	{
		WWWTimer.GetTimer().Send();
		m_CreateParam = a_param;

		// An empty name only stores the parameter and loads nothing.
		if(a_sceneName != string.Empty)
		{
			CMonoSingleton<CControlMask>.Instance.SetActive(false);
			CMonoSingleton<CBackGroundObject>.Instance.SaveTime();
			Application.LoadLevel(a_sceneName);
			CMonoSingleton<CBackGroundObject>.Instance.Attach(false);
		}
	}

	protected static CSceneBase.CCreateSceneParameter m_CreateParam = null;

	void OnApplicationPause(bool a_pauseStatus)
	{
	}
}
