/*
 * 新キャラ解放確認済み
 * 
 * CharacterService.setNewCharacter
 * userSession : String
 * 		[IN] ユーザーセッション
 * mst_character_id : int
 * 		[IN] mst_character_idID
 * 
 *  
 * {
 * 		code : int
 * }
*/

public class CSetNewCharacterRequest : CRequestBase
{
	public CSetNewCharacterRequest()
	{
	}

	/// <summary>
	/// Arguments go out as session, character ID, item-use flag, item ID, in the same order SetArg
	/// takes them.
	/// </summary>
	public override Ucss.AMFRequest GetRequest()
	{
		// 送信パラメータ作成

		object[] args = new object[]
		{
			// ユーザーセッション
			GetSession(),
			// mst_character_id
			mst_character_id,
			// アイテム使用フラグ
			use_item,
			// mst_item_id
			mst_item_id,
		};

		// JOB_TICKET生成
		const string Job = "CharacterService.setNewCharacter";
		return new Ucss.AMFRequest( Job, args, string.Empty );
	}

	// IDを設定
	public void SetArg
	(
		int	a_mst_character_id,
		int a_use_item,
		int a_mst_item_id
	)
	{
		// All three are ints and default to 0 when SetArg is not called.
		mst_character_id = a_mst_character_id;
		use_item = a_use_item;
		mst_item_id = a_mst_item_id;
	}

	// レスポンス受信
	public override void Success
	(
		CAsResult	a_result,
		string		a_sTransactionId
	)
	{
		// 結果コードがエラーか確認
		if (a_result.code != StatusCodes.kStatusNormal)
		{
			CDebug.Verify(false);
			return;
		}

		// The tracking event is sent only after a kStatusNormal code; any exception it throws is
		// caught and dropped, so it never escapes Success.
		try
		{
			// パーティトラック送信
			CPartyTrack.SendPartyTrack(CPartyTrack.PARTYTRACK_TYPE.IDOL_UNLOCK);
		}
		catch (System.Exception)
		{

		}

	}


	// キャラクターID・アイテム情報
	private int mst_character_id;
	private int use_item;
	private int mst_item_id;
}
