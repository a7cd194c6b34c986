/// <summary>
/// リソース番号一覧
/// Data ids (1-based rows of a category's file list) of the JSON files that the gacha wait loads
/// from the table-data category; MST_GACHA_RESOURCE is the same file that the gacha production
/// loads as its own id 5.
/// </summary>
public class CResourceBank
{
	public enum JSON
	{
		MST_GACHA_WAIT_MSG		= 3,	//ガチャ待機メッセージ
		MST_GACHA_WAITRESOURCE	= 2,	//ガチャ待機演出リソース
		MST_GACHA_RESOURCE		= 5,	//ガチャ演出リソース
	}
}
