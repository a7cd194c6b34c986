using UnityEngine;

/// <summary>
/// LANDENEX.eMessageType.USER用デバッグログコンポーネント
/// </summary>
public class CDebugLogUser : CDebugLogBase
{
}
