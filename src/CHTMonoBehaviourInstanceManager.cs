using com.solvedex.harvest;

/// <summary>
/// CHTMonoBehaviour 継承クラス用インスタンスマネージャ
/// </summary>
public class CHTMonoBehaviourInstanceManager : CInstanceManager<CHTMonoBehaviourInstanceManager, CHTMonoBehaviour>, IBaseManager
{
}
