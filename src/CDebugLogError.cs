using UnityEngine;

/// <summary>
/// eMessageType.ERROR用デバッグログコンポーネント
/// </summary>
public class CDebugLogError : CDebugLogBase
{
}
