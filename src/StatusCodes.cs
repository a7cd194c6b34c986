/*
 * Defines the integer status codes that reply codes are compared against, most often
 * kStatusNormal. Values are grouped by leading digits: 10000s for normal or unchanged results and
 * 20000s for service availability. The 30000s and up hold network, server and feature errors in
 * blocks of 100 per feature. 99999 marks a null server value, and negatives mark client-side
 * conditions. Every member is a constant, so callers use the type name and never need an instance.
 */
using UnityEngine;

public class StatusCodes
{
	public StatusCodes()
	{
	}


	// APIのフレーム回りは00000番台で考える
	public const int kStatusSTART						= -1;
	/// <summary>
	/// The requests here that check a code treat only this value as success; any other code takes
	/// their error path.
	/// </summary>
	public const int kStatusNormal						= 10000;	// OK
	public const int kStatusNoData						= 10001;
	public const int kStatusNotChanged					= 10002;

	/// <summary>
	/// The 20000 block covers states where the service as a whole can't be used: maintenance,
	/// required updates, resource downloads and suspension.
	/// </summary>
	public const int kStatusMaintenance					= 20000;	// メンテ中
	public const int kStatusVersionUp					= 20001;	// 新バージョンヨロ
	public const int kStatusNotAvailable				= 20002;	// 利用できません
	public const int kStatusResourceDLNeed				= 20003;	// リソースDL必要
	public const int kStatusAccountBan					= 20004;	// 利用停止
	public const int kStatusVersionUpToStore			= 20005;

	// ネットワークが使えない場合は3からはじまるっぽい
	public const int kStatusNetworkError				= 30000;// end of network

	/// <summary>
	/// Server, authentication, session and consistency failures sit directly after
	/// kStatusNetworkError, from 30001 to 30004.
	/// </summary>
	public const int kStatusServerError					= 30001;	// サーバーエラー
	public const int kStatusAuthError					= 30002;	// 認証エラー
	public const int kStatusSessionError				= 30003;	// セッション期限切れ
	public const int kStatusConsistencyError			= 30004;	// 整合性エラー

	/// <summary>
	/// From here each feature gets its own block of 100: 30100 gems, 30200 stamina, 30300 friends,
	/// 30400 input checks, 30500 player lookup, 30600 serial codes, 30700 closet and 30800 capacity
	/// limits.
	/// </summary>
	public const int kStatusGemShortage					= 30100;	// Gem不足
	public const int kStatusGemMax						= 30101;	// Gem上限

	public const int kStatusStaminaMax					= 30200;	// スタミナ上限
	public const int kStatusStaminaShortage				= 30201;	// スタミナ不足

	public const int kStatusHisFriendMax				= 30300;	// 相手追加可能数が上限
	public const int kStatusYourFriendMax				= 30301;	// 自分追加可能数が上限
	public const int kStatusAlreadyFriend				= 30302;	// 申請先はすでにフレンド
	public const int kStatusCutFriend					= 30303;	// フレンドじゃない
	public const int kStatusSentFrindRequest			= 30304;	// すでに申請済み
	public const int kStatusReceivedFriendRequest		= 30305;	// 申請受け済み
	public const int kStatusHisFriendRequestMax			= 30306;	// 先方の申請が満タン
	public const int kStatusFriendRequestCancel			= 30307;	// 申請キャンセル

	public const int kStatusFoundNGWord					= 30400;	// NGワード
	public const int kStatusInputInvalidWord			= 30401;	// 入力不正
	public const int kStatusInputInvalidLength			= 30402;	// 入力不正2
	public const int kStatusInputInvalidLengthComment	= 30403;	// 入力不正3

	public const int kStatusPlayerNotFound				= 30500;	// プレイヤーが存在しない
	public const int kStatusYourPlayerId				= 30501;	// プレイヤーIDが自分
	public const int kStatusFriendNoneCharacter			= 30502;	// フレンドがアイドル未所持

	public const int kStatusInvalidSerialCode			= 30600;	// シリアルコードが無効
	public const int kStatusUsedSerialCode				= 30601;	// シリアルコードが使用済み

	public const int kStatusNotEnoughCharacterCloset			= 30700;	// シリアルクローゼット不足
	public const int kStatusMaterialMaxErrorCode				= 30701;	// 転送処理エラー
	public const int kStatusNotEnoughCharacterClosetExpandMax	= 30702;	// クローゼット限界解放時の不足エラー

	public const int kStatusCharacterExpandMax					= 30800;	// キャラクター上限
	public const int kStatusFriendExpandMax						= 30801;	// フレンド上限

	/// <summary>
	/// The 30900 block holds data-transfer errors: authentication, expiry and a missing previously
	/// issued password.
	/// </summary>
	public const int kStatusDataTransAuthError			= 30900;	// 認証エラー
	public const int kStatusDataTransPriodError			= 30901;	// 有効期限切れ
	public const int kStatusIssuePassWordError			= 30902;	// 前回発行パスワードが無い

	public const int kStatusInvalidInviteCode			= 31000;	// シリアルコードが無効

	public const int kStatusLimitedItemBuyed			= 31300;	// 限定アイテムを買ってる場合のエラー

	/// <summary>
	/// Live results use the 32000 block, so kStatusAlreadyEndedLive and kStatusLiveAlreadyLasted
	/// are the codes a live start or finish can meet.
	/// </summary>
	public const int kStatusAlreadyEndedLive			= 32001;	// すでに終わったライブ
	public const int kStatusLiveAlreadyLasted			= 32002;	// 他デバイスでライブを終わらせてる可能性

	/// <summary>
	/// The 33000 block covers present acceptance, split by single or bulk receipt, wear or items,
	/// and whether the closet-expansion skip is used.
	/// </summary>
	public const int kStatusAcceptPresentWearMax				= 33000;	// 衣装プレゼント受け取り満タン
	public const int kStatusAcceptPresentWearMaxAll				= 33001;	// 一括衣装プレゼント受け取り満タン
	public const int kStatusAcceptPresentMax					= 33002;	// プレゼント受け取り満タン
	public const int kStatusAcceptPresentMaxAll					= 33003;	// 一括プレゼント受け取り満タン
	public const int kStatusAcceptPresentWearError				= 33004;	// 衣装のみを受け取る場合のエラー
	public const int kStatusAcceptPresentWearClosetError		= 33005;	// 衣装をクローゼット容量追加スキップを利用して受け取る場合のエラー
	public const int kStatusAcceptPresentItemError				= 33006;	// アイテムのみを受け取る場合のエラー
	public const int kStatusAcceptPresentAllWearError			= 33007;	// 衣装のみを一括で受け取る場合のエラー
	public const int kStatusAcceptPresentAllWearClosetError		= 33008;	// 衣装をクローゼット容量追加スキップを利用して一括で受け取る場合のエラー
	public const int kStatusAcceptPresentAllItemAndWearError	= 33009;	// アイテムと衣装のを受け取る場合のエラー
	public const int kStatusAcceptPresentAllItemAndWearClosetError	= 33010;// アイテムと衣装をクローゼット容量追加スキップを利用して受け取る場合のエラー
	public const int kStatusAcceptPresentAllItemError			= 33011;	// アイテムのみを一括で受け取る場合のエラー

	/// <summary>
	/// Later blocks follow the same pattern: 34000 sequence, 35000 and 36000 registration, and
	/// 37000 gacha.
	/// </summary>
	public const int kStatusOldSequence					= 34000;	// 順序が無駄
	public const int kStatusPreRegistration				= 35000;	// 事前登録の警告
	public const int kStatusInconsistencyError			= 36000;	// 事前登録済み
	
	public const int kStatusGachaTimeOver				= 37001;	// ガチャの時間外
	public const int kStatusGachaExecNumLimit			= 37002;	// 1回のガチャ上限値エラー

	/// <summary>
	/// Placed above every server block so a null server value can't collide with a real result.
	/// </summary>
	public const int kStatusServerReturnNull			= 99999;	// サーバーからの値がぬるぽ

	/// <summary>
	/// Negative values lie outside all server ranges and cover a null result and a failed web view
	/// display.
	/// </summary>
	public const int kStatusResultNull					= -10010;	// 結果がぬるぽ
	public const int kStatusWebviewError				= -10009;	// webViewの表示に失敗
}
