/// <summary>
/// リソースハンドル番号
/// CResourceManager.Load and the actor manager hand back -1 when nothing was loaded or created.
/// </summary>
public static class CRsourceHandleNumber
{
	/// <summary>無効なハンドル番号</summary>
	public const int kINVALID_HANDLE_NUMBER = -1;
}
