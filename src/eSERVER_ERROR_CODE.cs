/// <summary>
/// Server result codes that the screens name by meaning.
/// </summary>
public enum eSERVER_ERROR_CODE
{
	/** 相手のプレイヤーが存在しない */
	eNO_USER = StatusCodes.kStatusPlayerNotFound,
}
