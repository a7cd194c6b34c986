using UnityEngine;

/// <summary>
/// ■ガチャクラス
/// </summary>
public class CGacha : CWindowBase {	
}
