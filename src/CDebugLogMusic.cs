using UnityEngine;

/// <summary>
/// eMessageType.MUSIC用デバッグログコンポーネント
/// </summary>
public class CDebugLogMusic : CDebugLogBase
{
}
