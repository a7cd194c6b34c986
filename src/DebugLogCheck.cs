/*
 * For the first second after start, logs the elapsed time every frame to the error, music and
 * network log categories.
 */
using UnityEngine;

public class DebugLogCheck : MonoBehaviour
{
	float time;

	void Update()
	{
		time += Time.deltaTime;
		if( time <= 1.0f)
		{
			string __out = "Sample Log:" + time;
			CMonoSingleton<CDebugLogManager>.Instance.Log<CDebugLogError>( __out );
			CMonoSingleton<CDebugLogManager>.Instance.Log<CDebugLogMusic>( __out );
			CMonoSingleton<CDebugLogManager>.Instance.Log<CDebugLogNetwork>( __out );
		}
	}
}
