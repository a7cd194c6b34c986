/*
 * Stores the resource IDs for the gacha draw presentation in three groups: single-draw data,
 * eleven-draw data, and per-character data shared by both. Each getter walks one array of its
 * group with foreach. It returns the first entry whose key matches, or null when none does.
 * OnceShotData, ElevenShotData and CommonData, and the array being searched, must be set before a
 * getter runs, because foreach over a null array throws NullReferenceException. The FixData arrays
 * have no getter and are read directly by callers.
 */
using System;

public class CGachaProductionResource
{
	public COnceShotDataList	OnceShotData;
	public CElevenShotDataList	ElevenShotData;
	public CCommonDataList	CommonData;

	/// <summary>
	/// 1連演出データ取得
	/// </summary>
	public COnceShotDataList.CGachaGachatypeDataList	GetOnceShotGachatypeDataList( int a_type )
	{
		// The scan runs in array order. With two entries of the same Type, only the earlier one is
		// ever returned. A Type absent from the array gives null, which callers must check before
		// reading fields.
		foreach( COnceShotDataList.CGachaGachatypeDataList l_tmp in OnceShotData.GachatypeData )
		{
			if( l_tmp.Type == a_type )
			{
				return l_tmp;
			}
		}
		return null;
	}
	public COnceShotDataList.CGachaRareDataList	GetOnceShotRareDataList( int a_rarity )
	{
		// Uses the same first-match scan, keyed on Rare. The result carries only the object ID and
		// one motion ID for that rarity, or null when no row has it.
		foreach( COnceShotDataList.CGachaRareDataList l_tmp in OnceShotData.RareData )
		{
			if( l_tmp.Rare == a_rarity )
			{
				return l_tmp;
			}
		}
		return null;
	}
	public CGachaProbabilityDataList	GetOnceShotProbabilityDataList( int a_rarity )
	{
		// Keyed on Rarity in the shared CGachaProbabilityDataList type. The one-shot and
		// eleven-shot probability getters return the same class, so the same code can handle both.
		foreach( CGachaProbabilityDataList l_tmp in OnceShotData.ProbabilityData )
		{
			if( l_tmp.Rarity == a_rarity )
			{
				return l_tmp;
			}
		}
		return null;
	}


	/// <summary>
	/// 11連演出データ取得
	/// </summary>
	public CElevenShotDataList.CGachaGachatypeDataList	GetElevenShotGachatypeDataList( int a_type )
	{
		// Mirrors the single-draw getter. The returned type is CElevenShotDataList's own
		// CGachaGachatypeDataList, a different class from the single-draw one even though the
		// names match.
		foreach( CElevenShotDataList.CGachaGachatypeDataList l_tmp in ElevenShotData.GachatypeData )
		{
			if( l_tmp.Type == a_type )
			{
				return l_tmp;
			}
		}
		return null;
	}
	public CElevenShotDataList.CGachaRareDataList	GetElevenShotRareDataList( int a_rarity )
	{
		// Returns the first row whose Rare matches. Unlike the single-draw rare entry, this result
		// splits its motion into a loop motion and a one-shot motion.
		foreach( CElevenShotDataList.CGachaRareDataList l_tmp in ElevenShotData.RareData )
		{
			if( l_tmp.Rare == a_rarity )
			{
				return l_tmp;
			}
		}
		return null;
	}
	public CGachaProbabilityDataList	GetElevenShotProbabilityDataList( int a_rarity )
	{
		// Searches ElevenShotData.ProbabilityData, a separate array from the single-draw one, so
		// the same rarity can hold different values in each.
		foreach( CGachaProbabilityDataList l_tmp in ElevenShotData.ProbabilityData )
		{
			if( l_tmp.Rarity == a_rarity )
			{
				return l_tmp;
			}
		}
		return null;
	}

	
	public CCommonDataList.CGachaCharaDataList	GetCharaDataList( int a_id, int a_class )
	{
		// Both IdolID and ClassID must match, so one idol may have several rows, one per class.
		// Example: with rows (IdolID 3, ClassID 1) and (3, 2), asking for (3, 2) skips the first
		// and returns the second, while (3, 5) returns null.
		foreach( CCommonDataList.CGachaCharaDataList l_tmp in CommonData.CharaData )
		{
			if(( l_tmp.IdolID == a_id )&&( l_tmp.ClassID == a_class ))
			{
				return l_tmp;
			}
		}
		return null;
	}


	/*----------------------------------------------------------------------------------------*/
	//レアリティごとの排出率
	public class CGachaProbabilityDataList
	{
		/// <summary>
		/// Holds one row per rarity with eight float values. This class only stores them; nothing
		/// here checks their range or that they sum to any total.
		/// </summary>
		public int		Rarity;
		public float	BigBox;
		public float	BoxUp1;
		public float	BoxUp2;
		public float	CurtainUp1;
		public float	CurtainUp2;
		public float	CurtainUp3;
		public float	Heart;
		public float	Freeze;
	}//public class CGachaProbabilityDataList

	/*----------------------------------------------------------------------------------------*/
	/// <summary>
	/// 1連演出データ
	/// </summary>
	public class COnceShotDataList
	{
		/*----------------------------------------------------------------------------------------*/
		public CGachaRareDataList[]			RareData;
		/// <summary>
		/// No method in this class reads FixData; callers index the array themselves.
		/// </summary>
		public CGachaFixDataList[]			FixData;
		public CGachaGachatypeDataList[]	GachatypeData;
		public CGachaProbabilityDataList[]	ProbabilityData;	//排出確率リスト

		/*----------------------------------------------------------------------------------------*/
		//レアリティごと
		public class	CGachaRareDataList
		{
			public int			Rare;
			public int			RareObj;
			public int			RareObjMotion;
		}//public class	CGachaRareDataList

		//固定
		public class	CGachaFixDataList
		{
			/// <summary>
			/// Attach targets are given by name as string arrays, while the other fields are
			/// integer resource IDs.
			/// </summary>
			public string[]		AttachName;
			public int			WhiteFadeObj;
			public int			WhiteFadeObjMotion;
			public string[]		EffectAttachName;
		}//public class	CGachaFixDataList

		//演出タイプごと
		public class	CGachaGachatypeDataList
		{
			/// <summary>
			/// This is the key GetOnceShotGachatypeDataList matches on. The remaining fields are
			/// integer resource IDs, most paired with a Motion ID for the same object.
			/// </summary>
			public int			Type;
			public int			PresentBoxObjSmall;
			public int			PresentBoxObjLarge;
			public int			PresentBoxTex1;
			public int			PresentBoxTex2;
			public int			PresentBoxTex3;
			public int			PresentBoxTex4;
			public int			PresentBoxEffectSmall;
			public int			PresentBoxEffectLarge;
			public int			PresentBoxEffectSmallMotion;
			public int			PresentBoxEffectLargeMotion;
			public int			BgObj;
			public int			BgObjMotion;
			public int			CurtainEffect3;
			public int			CurtainEffect3Motion;
			public int			CharaSilhouetteObj;
			public int			CharaSilhouetteObjMotion;
			public int			FreezeEffectObj;
			public int			FreezeEffectObjMotion;
			public int			WipeEffectObj;
			public int			WipeEffectObjMotion;
			public int			CameraMotion;
			public int			HeartEffect;
			public int			HeartEffectMotion;
			public int			CurtainTexture1;
			public int			CurtainTexture2;
			public int			CurtainTexture3;
			public int			CurtainTexture4;
			public int			PresentboxEffectTexture1;
			public int			PresentboxEffectTexture2;
			public int			PresentboxEffectTexture3;
			public int			PresentboxEffectTexture4;
		}//public class	CGachaGachatypeDataList
	}//public class COnceShotDataList

	/*----------------------------------------------------------------------------------------*/
	/// <summary>
	/// 11連演出データ
	/// </summary>
	public class CElevenShotDataList
	{
		/*----------------------------------------------------------------------------------------*/
		public CGachaRareDataList[]			RareData;
		public CGachaFixDataList[]			FixData;
		public CGachaGachatypeDataList[]	GachatypeData;
		public CGachaProbabilityDataList[]	ProbabilityData;	//排出確率リスト

		/*----------------------------------------------------------------------------------------*/
		//レアリティごと
		public class	CGachaRareDataList
		{
			public int			Rare;
			public int			RareObj;
			public int			RareObjLoopMotion;			//ループモーション
			public int			RareObjOneshotMotion;		//ワンショット
		}

		//固定
		public class	CGachaFixDataList
		{
			public string[]		AttachName;				//アタッチ先ボーン名
			public int			ComWhiteFadeObj;		//プレゼントボックスが戻ってくる際のフェードエフェクト(1,2,1,5)
			public int			ComWhiteFadeObjMotion;	//↑のモーション
			public int			BlackFadeObj;			//モデルが変わるときに入る画面フェードエフェクト
			public string[]		EffectAttachName;		//プレゼントボックスのアタッチ先ボーン名
			public string[]		ResSmokeAttachName;		//煙のアタッチ先ボーン名
			public string[]		ResAttachName;			//結果発表の四角のパネルのアタッシュ先ボーン名
			public int			ThumbnailObj;			//今回のガチャで解放されるサムネイルリスト
			public int			ThumbnailObjMotion;		//こいつのモーション
		}

		//演出タイプごと
		public class	CGachaGachatypeDataList
		{
			/// <summary>
			/// Unlike the single-draw type, this one has no FreezeEffectObj or WipeEffectObj fields
			/// and adds the Res result-screen fields. Code moved between the two must map fields by
			/// name.
			/// </summary>
			public int			Type;					//演出タイプ
			public int			PresentBoxObjSmall;		//通常サイズのプレゼントボックス
			public int			PresentBoxObjLarge;		//メガ盛りサイズのプレゼントボックス
			public int			PresentBoxTex1;			//紙吹雪・(1)発光・ハートあたり
			public int			PresentBoxTex2;			//(1)のリボン・TinyHEROLEの星形発光
			public int			PresentBoxTex3;			//(2)発光・ハートあたり
			public int			PresentBoxTex4;			//(4)発光・王冠
			public int			PresentBoxEffectSmall;	//↑の受け取れるよ表示Obj
			public int			PresentBoxEffectLarge;
			public int			PresentBoxEffectSmallMotion;	//こいつのモーション
			public int			PresentBoxEffectLargeMotion;	//こいつのモーション
			public int			BgObj;					//背景Object
			public int			BgObjMotion;			//背景のモーション
			public int			CurtainEffect3;			//カーテン出るエフェクト(3)
			public int			CurtainEffect3Motion;	//そのモーション
			public int			CharaSilhouetteObj;		//キャラ用シルエット
			public int			CharaSilhouetteObjMotion;	//そのモーション
			public int			CameraMotion;			//カメラのモーション
			public int			HeartEffect;			//プレゼントボックス横のハートエフェクト
			public int			HeartEffectMotion;		//そのモーション
			public int			CurtainTexture1;		//カーテンのテクスチャ
			public int			CurtainTexture2;		//カーテンのテクスチャ
			public int			CurtainTexture3;		//カーテンのテクスチャ
			public int			CurtainTexture4;		//カーテンのテクスチャ
			public int			PresentboxEffectTexture1;	//左上ハートandリボンのテクスチャ
			public int			PresentboxEffectTexture2;	//　同上
			public int			PresentboxEffectTexture3;	//　同上
			public int			PresentboxEffectTexture4;	//　同上
			public int			ResFirstSmokeObj;			//結果発表の煙
			public int			ResLastSmokeObj;			//結果発表の煙
			public int			ResFirstPresentboxLocObj;	//プレゼントが飛ぶ先のオブジェ
			public int			ResLastPresentboxLocObj;	//プレゼントが飛ぶ先のオブジェ
			public int			ResFirstPresentBoxMotion;	//プレゼントボックスのモーション
			public int			ResFirstSmokeMotion;		//煙のモーション
			public int			ResLastPresentBoxMotion;	//プレゼントボックスのモーション
			public int			ResLastSmokeMotion;			//煙のモーション
		}
	}//public class CElevenShotDataList

	/*----------------------------------------------------------------------------------------*/
	/// <summary>
	/// 共通データ
	/// </summary>
	public class CCommonDataList
	{
		/// <summary>
		/// GetCharaDataList searches this array on the pair IdolID and ClassID.
		/// </summary>
		public CGachaCharaDataList[]		CharaData;			//アイドルごとのデータ

		/*----------------------------------------------------------------------------------------*/
		//キャラクター使用の動的リソース取得
		public class	CGachaCharaDataList
		{
			public int			IdolID;
			public int			ClassID;
			public int			Motion;				//モーション
			public int			ShadowTex;			//影のテクスチャ
			public int			Morph;				//モーフィングデータ
			/// <summary>
			/// Each voice is given by three IDs: a pack, a lip ID and a cue. The same triple
			/// repeats for the start voice and for each of the three get voices.
			/// </summary>
			public int			StartVoicePackID;
			public int			StartVoiceLipID;
			public int			StartVoiceCueID;	//掛け声ボイスIDリスト
			public int			GetVoicePackID1;
			public int			GetVoiceLipID1;
			public int			GetVoiceCueID1;		//簡易レア度1獲得ボイス
			public int			GetVoicePackID2;
			public int			GetVoiceLipID2;
			public int			GetVoiceCueID2;		//簡易レア度2獲得ボイス
			public int			GetVoicePackID3;
			public int			GetVoiceLipID3;
			public int			GetVoiceCueID3;		//簡易レア度3獲得ボイス
		}//public	class	CGachaCharaDataList
	}//public class CCommonDataList
}//public class CGachaProductionResource
