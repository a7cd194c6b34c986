/*
 * Fills the right-hand info panel for the selected idol and the given class, and handles its two
 * pages. DispDataSetup finds the idol's new-character entry, takes its thumbnail atlas from the
 * resource manager, and sets the thumbnails, class icon, name sprites and profile text. It then
 * enables or disables the enter button depending on whether the entry already has an open class.
 * PageChangeButton moves between page 0 and page 1 and toggles the colliders and animation to
 * match.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class CAddIdolSelectRight : MonoBehaviour
{
	private	enum	eSTATUS_TYPE
	{
		eBLOOD,				// 血液型
		eBIRTHDAY,			// 誕生日
		eFAVORITE,			// 好きな物
		eMAX
	}

	const	int	kSTAR_MAX = 5;

	public					CAddIdolSelect			m_AddIdolSelect;

	public					Animator				m_Anim;

	public					GameObject				m_ButtomArrow;

	public					UILabel					m_CatchCopy;						// キャッチコピーのラベル

	public					UISprite[]				m_Thumb;							// サムネイル表示用UISprite

	public					UISprite				m_CharaName;						// キャラ名

	public					UISprite				m_Class;							// クラス

	public					UISprite				m_OpendIcon;						// 解禁されているかを表すアイコン

	public					UILabel					m_CVLabel;

	public					UISprite				m_BackIcon;							// 背景のアイコン

	public					GameObject				m_EnterButton;						// 図鑑に解禁してもらう

	public					UILabel[]				m_StatusStar;						// 顔?のステータス(星)

	/// <summary>
	/// Current page, 0 or 1; PageChangeButton keeps it within that range.
	/// </summary>
	private					int						m_iPageNum;

	/// <summary>
	/// True when the entry's open_mst_class_id is nonzero; callers read it through GetOpendFlag.
	/// </summary>
	private					bool					m_bOpendFlag;

	//----------------------------------------------------------------------
	// 初期化
	// return none
	//----------------------------------------------------------------------
	void Start()
	{
	}

	//----------------------------------------------------------------------
	// 更新
	// return none
	//----------------------------------------------------------------------
	void Update()
	{
		
	}

	//----------------------------------------------------------------------
	// 設定
	// param int:クラスタイプ
	// return none
	//----------------------------------------------------------------------
	public void DispDataSetup( int a_iClass )
	{
		int iNewCharaMax = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetNewIdolMax();
		int iLoadTargetNo = 0;
		CAsGetNewCharacter tmp_data = null;
		// iLoadTargetNo becomes the index of the entry that matches the selected idol, and stays 0
		// if none matches.
		for( int i = 0; i < iNewCharaMax; ++i )
		{
			tmp_data = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetNewIdolParam( i );

			if( tmp_data == null )
			{
				continue;
			}

			// 存在するかどうか
			if( tmp_data.new_character.mst_character_id == m_AddIdolSelect.GetSelectIdolMstID() )
			{
				iLoadTargetNo = i;
				break;
			}
		}

		// 文章の情報
		int	nResourceIndex = m_AddIdolSelect.GetLoadThumbIdx( iLoadTargetNo );
		GameObject tmpAtlasObj = CMonoSingleton<CResourceManager>.Instance.GetData( nResourceIndex ) as GameObject;
		UIAtlas tmpAtlas = tmpAtlasObj.GetComponent<UIAtlas>();

		// リストに存在する
		// mixamo_zukan_XXX_0X_01(デフォルトはSD? どの縮尺か分からないので省いています)
		// mixamo_zukan_IDOLNAME_3つある一個しかonjになってない所に合わせている
		System.Collections.Generic.List<UISpriteData> TmpSpriteDataList = tmpAtlas.spriteList;

		// Every thumbnail shows the atlas sprite at index a_iClass, so the atlas's sprite order
		// must follow class order.
		for( int i = 0; i < m_Thumb.Length; i++ )
		{
			UISprite tmp_UI = m_Thumb[i].GetComponent<UISprite>();
			
			tmp_UI.atlas = tmpAtlas;
			tmp_UI.spriteName = TmpSpriteDataList[a_iClass].name;
			tmp_UI.MakePixelPerfect();
		}

		m_Class.atlas = tmpAtlas;
		// Class icons start at sprite index 12, e.g. class 1 uses sprite 13.
		m_Class.spriteName = tmpAtlas.spriteList[12 + a_iClass].name;
		m_Class.MakePixelPerfect();

		// キャラ名を検索して読み込ませる
		int m_CharaNameIdx = ( m_AddIdolSelect.GetSelectIdolMstID() - 1);
		m_BackIcon.spriteName = "tex_14csel_staricn_" + string.Format( "{0:D2}", m_CharaNameIdx );
		m_BackIcon.MakePixelPerfect();
		m_CharaName.spriteName = "tex_14csel_name_" + string.Format( "{0:D2}", m_CharaNameIdx );
		m_CharaName.MakePixelPerfect();

		// ステータスの取得
		CMstCharacter tmpMstData = CMonoSingleton<CTableManager>.Instance.m_MstCharacter;
		foreach( CMstCharacter.CMstCharacterData val in tmpMstData.mst_character )
		{
			if( val.id == m_AddIdolSelect.GetSelectIdolMstID() )
			{
				m_CatchCopy.text = val.catch_copy;

				m_StatusStar[(int)eSTATUS_TYPE.eBLOOD].text		= val.blood_type;
				m_StatusStar[(int)eSTATUS_TYPE.eBIRTHDAY].text	= val.birthday;
				// The pattern matches a literal backslash followed by n, so escaped line breaks in
				// the table text become real newlines.
				m_StatusStar[(int)eSTATUS_TYPE.eFAVORITE].text	= Regex.Replace( val.favorite_things, @"\\n", "\n" );

				m_CVLabel.text = Regex.Replace( val.cv, @"\\n", "\n" );

				break;
			}
		}

		// あったらそのオープンするためのフラグを立てる
		if( tmp_data.new_character.open_mst_class_id == 0 )
		{
			m_EnterButton.GetComponent<UIButton>().SetState( UIButtonColor.State.Normal, true );
			m_EnterButton.GetComponent<BoxCollider2D>().enabled = true;
			m_OpendIcon.enabled = false;
			m_bOpendFlag = false;
		}
		else
		{
			m_EnterButton.GetComponent<UIButton>().SetState( UIButtonColor.State.Disabled, true );
			m_EnterButton.GetComponent<BoxCollider2D>().enabled = false;
			m_OpendIcon.enabled = true;
			m_bOpendFlag = true;
		}

		// On page 1 both colliders are switched off again, overriding the enabled state set above.
		if( m_iPageNum == 1 )
		{
			m_ButtomArrow.GetComponent<BoxCollider2D>().enabled = false;
			m_EnterButton.GetComponent<BoxCollider2D>().enabled = false;
		}
	}

	//======================================================================
	// Get関数
	//======================================================================

	//----------------------------------------------------------------------
	// 解禁フラグを取得
	// return bool:状態
	//----------------------------------------------------------------------
	public bool GetOpendFlag()
	{
		return m_bOpendFlag;
	}

	//======================================================================
	// システム以外からの呼び出し用
	//======================================================================

	public void PageChangeButton( GameObject a_Obj )
	{
		switch( a_Obj.name )
		{
			case "PageFeed_1":
			{
				// Page 1 is the last page, so a forward press there is ignored.
				if( m_iPageNum == 1 )
				{
					return;
				}

				m_ButtomArrow.GetComponent<BoxCollider2D>().enabled = false;
				m_EnterButton.GetComponent<BoxCollider2D>().enabled = false;

				m_iPageNum++;

				m_Anim.Play( "RightCategory2In" );

				break;
			}

			case "PageFeed_2":
			{
				if( m_iPageNum == 0 )
				{
					return;
				}

				// Going back re-enables the arrow, and re-enables the enter button only when the
				// idol's entry still has open_mst_class_id 0.
				m_ButtomArrow.GetComponent<BoxCollider2D>().enabled = true;
				int iNewCharaMax = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetNewIdolMax();
				CAsGetNewCharacter tmp_data = null;
				for( int i = 0; i < iNewCharaMax; ++i )
				{
					tmp_data = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetNewIdolParam( i );

					if( tmp_data == null )
					{
						continue;
					}

					// 存在するかどうか
					if( tmp_data.new_character.mst_character_id == m_AddIdolSelect.GetSelectIdolMstID() )
					{
						if( tmp_data.new_character.open_mst_class_id == 0 )
						{
							m_EnterButton.GetComponent<BoxCollider2D>().enabled = true;
						}
						else
						{
							m_EnterButton.GetComponent<BoxCollider2D>().enabled = false;
						}
						break;
					}
				}

				m_iPageNum--;

				m_Anim.Play( "RightCategory2Out" );

				break;
			}
		}
	}
}
