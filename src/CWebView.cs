/*
 * Hosts a WebViewObject on the same GameObject, loading a local or server page and fitting it to
 * the rectangle given by the transform and m_Width/m_Height. Start creates the view once and
 * routes every page message to CWebViewTagList, whose tags act back on this component. Showing,
 * loading and the per-frame check all consult IsError, which maps the view's raw code to an
 * eERROR_CODE category; an error found while visible is reported to CNetworkErrorManager and the
 * view is hidden.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Webviewオブジェクト
/// </summary>
public class CWebView : MonoBehaviour {

	/// <summary>
	/// サーバーから起動するかのフラグ
	/// </summary>
	public	bool	m_IsServerHTML = false;
	/// <summary>
	/// 2D処理のウィンドウサイズ
	/// </summary>
	public float	m_ScaleWidth = 1136.0f;
	/// <summary>
	/// 2D処理のウィンドウサイズ
	/// </summary>
	public float	m_ScaleHeight = 640.0f;
	/// <summary>
	/// 起動時にアクティブにするかどうか
	/// </summary>
	public bool		m_InitVisible = false;
	/// <summary>
	/// シーン番号(シーン遷移時のみ追加したい時に使用-1が使われない状態)
	/// </summary>
	[HideInInspector]
	public int		m_ToSceneNo = -1;
	/// <summary>
	/// シーン変更時のイベント
	/// </summary>
	public List<EventDelegate>	m_SceneChangeEvent = new List<EventDelegate>();
	/// <summary>
	/// 閉じた時のイベント
	/// </summary>
	public List<EventDelegate>	m_CloseWebViewEvent = new List<EventDelegate>();
	/// <summary>
	/// Webviewを開くURL
	/// </summary>
	public	string	m_url;
	/// <summary>
	/// サーバー取得HTMLがURL固定
	/// </summary>
	public bool	m_IsFixedHTML	= false;
	/// <summary>
	/// Webviewの幅
	/// </summary>
	public float	m_Width = 0.0f;
	/// <summary>
	/// Webviewの高さ
	/// </summary>
	public float	m_Height = 0.0f;

	/// <summary>
	/// Webviewのエラー状態
	/// </summary>
	public enum	eERROR_CODE
	{
		/// <summary>
		/// 対象外エラー
		/// </summary>
		eERROR_UNKNOWN	= -1		,
		/// <summary>
		/// 再接続で回復するかもしれないエラー
		/// </summary>
		eERROR_COMMON_CONNECTION	= -2,
		/// <summary>
		/// 回復不可な致命的なエラー
		/// </summary>
		eERROR_FATAL_CONNECTION	= -3,
		/// <summary>
		/// 入出力系エラー
		/// </summary>
		eERROR_FILEIO	= -4,
	}

	/// <summary>
	/// WebviewのOSエラーコードと扱いの情報
	/// </summary>
	private	int[] ErrorCodeCovert =
	{
		-1,(int)eERROR_CODE.eERROR_UNKNOWN		,
		-2,(int)eERROR_CODE.eERROR_FATAL_CONNECTION	,
		-3,(int)eERROR_CODE.eERROR_FATAL_CONNECTION	,
		-4,(int)eERROR_CODE.eERROR_FATAL_CONNECTION	,
		-5,(int)eERROR_CODE.eERROR_FATAL_CONNECTION	,
		-6,(int)eERROR_CODE.eERROR_FATAL_CONNECTION	,
		-7,(int)eERROR_CODE.eERROR_FILEIO			,
		-8,(int)eERROR_CODE.eERROR_FATAL_CONNECTION	,
		-9,(int)eERROR_CODE.eERROR_FATAL_CONNECTION	,
		-10,(int)eERROR_CODE.eERROR_FATAL_CONNECTION	,
		-11,(int)eERROR_CODE.eERROR_FATAL_CONNECTION,
		-12,(int)eERROR_CODE.eERROR_FATAL_CONNECTION,
		-13,(int)eERROR_CODE.eERROR_FILEIO			,
		-14,(int)eERROR_CODE.eERROR_FILEIO			,
		-15,(int)eERROR_CODE.eERROR_FATAL_CONNECTION,
	};
	private	const	int	ERROR_UNKNOWN							= -1	;
	private	const	int	ERROR_HOST_LOOKUP						= -2	;
	private	const	int	ERROR_UNSUPPORTED_AUTH_SCHEME			= -3	;
	private	const	int	ERROR_AUTHENTICATION					= -4	;
	private	const	int	ERROR_PROXY_AUTHENTICATION				= -5	;
	private	const	int	ERROR_CONNECT							= -6	;
	private	const	int	ERROR_IO								= -7	;
	private	const	int	ERROR_TIMEOUT							= -8	;
	private	const	int	ERROR_REDIRECT_LOOP						= -9	;
	private	const	int	ERROR_UNSUPPORTED_SCHEME				= -10	;
	private	const	int	ERROR_FAILED_SSL_HANDSHAKE				= -11	;
	private	const	int	ERROR_BAD_URL							= -12	;
	private	const	int	ERROR_FILE								= -13	;
	private	const	int	ERROR_FILE_NOT_FOUND					= -14	;
	private	const	int	ERROR_TOO_MANY_REQUESTS					= -15	;

	private	const string c_localHtmlFolder = "Html/";

	/// <summary>
	/// webviewの本体
	/// </summary>
	private WebViewObject web_obj = null;
	
	/// <summary>
	/// webview起動状態
	/// </summary>
	private bool m_WebViewVisible = false;

	/// <summary>
	/// The same list CallbackHtmlMessage dispatches to, exposed through TagList so callers can
	/// reach single tags with GetTag.
	/// </summary>
	private CWebViewTagList	m_TagList = new CWebViewTagList();
	public CWebViewTagList TagList{
		get{return m_TagList;}
	}

	// Use this for initialization
	void Start()
	{
		// The null check makes this setup run only once per component.
		if( web_obj == null )
		{
			web_obj = gameObject.AddComponent<WebViewObject> ();
			web_obj.Init((msg) =>
					 {
						 // Each page message goes to the tag list, where the first matching tag
						 // parses its arguments and runs.
						 CallbackHtmlMessage( msg );
					}
				, true);
			// LoadUrl runs the value through FormatUrl, so m_url keeps the unformatted form.
			if( !string.IsNullOrEmpty( m_url ) )
			{
				LoadUrl( m_url );
			}
			UpdateView();
			
			SetVisible( m_InitVisible );
		}
	}

	/// <summary>
	/// 毎フレーム
	/// </summary>
	void Update()
	{
		if( GetVisible() )
		{
			// IsError already treats eERROR_COMMON_CONNECTION as no error, so only other
			// categories get here; hiding stops this check until the view is shown again.
			if( IsError() )
			{
				CRequestBase	request = new CRequestBase();
				request.SetStatusCode( -10009 );
				CNetworkErrorManager.Instance.Add( request );
				SetVisible( false );
			}
		}
	}

	/// <summary>
	/// 座標を設定し、中央表示で補正
	/// </summary>
	/// <param name="a_posX">X座標</param>
	/// <param name="a_posY">Y座標</param>
	public void	SetPosition( int a_posX , int a_posY )
	{
		Vector3 temp = transform.localPosition;
		// Keeps the current z so only the on-screen offset changes, then UpdateView recomputes the
		// margins.
		temp.Set( a_posX , a_posY ,transform.localPosition.z );
		transform.localPosition = temp;
		UpdateView();
	}

	/// <summary>
	/// 大きさを設定
	/// </summary>
	/// <param name="a_width"></param>
	/// <param name="a_height"></param>
	public void	SetSize( int a_width , int a_height )
	{
		m_Width = a_width;
		m_Height = a_height;
		UpdateView();
	}

	/// <summary>
	/// 大きさの位置更新
	/// </summary>
	void	UpdateView()
	{
		if( web_obj != null )
		{
			// Design units become pixels by width alone, so the same ratio also scales the
			// vertical values.
			float ratio = m_ScaleWidth / Screen.width;
			int	relativeLeft	= (int)(transform.localPosition.x/ ratio);
			int	relativeTop	= (int)(transform.localPosition.y/ ratio);
			int	relativeWidth	= (int)(m_Width*transform.localScale.x/ ratio);
			int	relativeHeight	= (int)(m_Height*transform.localScale.y/ ratio);
			// Margins center the view and shift it by the offset: the first and third values take
			// the horizontal offset with opposite signs, the second and fourth the vertical one.
			// Example: m_ScaleWidth 1136 on a 568x320 screen gives ratio 2; x 100 and m_Width 800
			// give left 50 and width 400, so (568-400)/2 = 84 yields 134 and 34; y 20 and m_Height
			// 400 give top 10 and height 200, yielding 50 and 70.
			int	relativeRight	= (Screen.width-relativeWidth)/2 +relativeLeft;
			int	relativeBottom	= (Screen.width-relativeWidth)/2 -relativeLeft;
			int	relativeUp	= (Screen.height-relativeHeight)/2 -relativeTop;
			int	relativeDown	= (Screen.height-relativeHeight)/2 +relativeTop;

			// A view larger than the screen, or pushed past an edge, gives a negative margin, so
			// each one is clamped to 0.
			if (relativeRight < 0){
				relativeRight = 0;
			}
			if (relativeBottom < 0){
				relativeBottom = 0;
			}
			if (relativeUp < 0){
				relativeUp = 0;
			}
			if (relativeDown < 0){
				relativeDown = 0;
			}
			// Arguments go in the order relativeRight, relativeUp, relativeBottom, relativeDown as
			// computed above.
			web_obj.SetMargins(relativeRight,relativeUp,relativeBottom,relativeDown);
			// Screen size, ratio, inputs and resulting margins are logged at warning level on
			// every call.
			string str = string.Empty;
			str += "screen(h,w):"+Screen.width+","+Screen.height;
			str += " ratioX:"+ratio;
			Debug.LogWarning(str);

			str = string.Empty;
			str += " localPos(x,y):"+transform.localPosition.x+","+transform.localPosition.y;
			str += " pos(x,y):"+relativeLeft+","+relativeTop;
			Debug.LogWarning(str);
			str = string.Empty;
			str += " m_WH(w,h):"+m_Width+","+m_Height;
			str += " localScale(x,y):"+transform.localScale.x+","+transform.localScale.y;
			str += " WH(w,h):"+relativeWidth+","+relativeHeight;
			Debug.LogWarning(str);

			str = string.Empty;
			str += " margin(l,r,t,b):"+relativeRight +","+relativeBottom +","+relativeUp +","+relativeDown;
			Debug.LogWarning(str);
		}
	}

	/// <summary>
	/// callbackで受け取ったHTMLのメッセージ
	/// </summary>
	/// <param name="a_msg"></param>
	void CallbackHtmlMessage( string a_msg )
	{
		m_TagList.WebViewTagFunc( a_msg , this );
	}

	/// <summary>
	/// webview起動含めたアクティブ化
	/// </summary>
	/// <param name="a_bFlag">アクティブにするかどうか</param>
	public void	SetVisible( bool a_bFlag )
	{
		// Only showing is blocked by an error; hiding always goes through.
		if( IsError() && a_bFlag )
		{
			// エラーがあるならアクティブ化しない
			return;
		}
		
		if( web_obj != null )
		{
			// アクティブ化時は起動
			if( a_bFlag ){
				// Reloading before showing means every show loads m_url again.
				ReloadUrl();
			}
			web_obj.SetVisibility( a_bFlag );
			m_WebViewVisible = a_bFlag;
		}
	}

	/// <summary>
	/// アクティブにしているかどうか
	/// </summary>
	/// <returns>アクティブかどうか</returns>
	public bool	GetVisible()
	{
		return m_WebViewVisible;
	}

	/// <summary>
	/// HTMLページにjs要求を打診
	/// </summary>
	/// <param name="a_str">要求する文章</param>
	public void	SetJS( string a_str )
	{
		if( web_obj != null )
		{
			web_obj.EvaluateJS( a_str );
		}
	}

	/// <summary>
	/// 立ち上げるURLを設定する。
	/// </summary>
	/// <param name="a_url">設定するURL</param>
	public void	LoadUrl( string a_url )
	{
		// While an error is reported, m_url is left unchanged and nothing is loaded.
		if( IsError() )
		{
			return;
		}
		
		m_url = a_url;
		if( web_obj != null )
		{
			web_obj.LoadURL(FormatUrl(m_url));
		}
	}

	/// <summary>
	/// 再度情報を取得してアクティブ化する
	/// </summary>
	public void	ReloadUrl()
	{
		LoadUrl( m_url );
	}

	/// <summary>
	/// URLをフォーマットする
	/// </summary>
	/// <param name="a_url">フォーマットする前のURL</param>
	/// <returns>フォーマットしたURL</returns>
	string FormatUrl(string a_url){
		string	replace_url	= a_url;
		if ( !m_IsServerHTML )
		{
			replace_url = CResourceManager.GetResourceFullPath( CResourceManager.kEXTERNALFILE_DIR + c_localHtmlFolder + a_url);
			replace_url = "file:///" + replace_url;
		}
		// サーバーから取得する場合
		else{
			// サーバー限定の場合、設定されているサーバーを使用
			if( !m_IsFixedHTML )
			{
				replace_url = CAppSetting.CommonServerUrl + a_url;
			}
		}
		return replace_url;
	}

	/// <summary>
	/// 範囲表示
	/// </summary>
	void OnDrawGizmos()
	{
		// Draws the view's rectangle in yellow around its local position, scaled by the parent's
		// world scale, edges in the order bottom, right, top, left.
		Vector3	parentScale = Vector3.one;
		if( transform.parent != null )
		{
			parentScale = transform.parent.lossyScale;
		}
		Gizmos.color = Color.yellow;
		float left  = transform.localPosition.x*parentScale.x;
		float up = transform.localPosition.y*parentScale.y;
		float width  = m_Width*transform.localScale.x*parentScale.x;
		float height = m_Height*transform.localScale.y*parentScale.y;
		
		var from = new Vector3((left-width/2), up-height/2, 0);
		var to = new Vector3((left+width/2), up-height/2, 0);
		Gizmos.DrawLine(from, to);
		from = to;
		to = new Vector3((left+width/2), up+height/2, 0);
		Gizmos.DrawLine(from, to);
		from = to;
		to = new Vector3((left-width/2), up+height/2, 0);
		Gizmos.DrawLine(from, to);
		from = to;
		to = new Vector3((left-width/2), up-height/2, 0);
		Gizmos.DrawLine(from, to);
	}
	/// <summary>
	/// エラー判定
	/// </summary>
	/// <returns></returns>
	public	bool	IsError()
	{
		bool	ret	= false;
		if( web_obj != null )
		{
			// A true from the view does not settle the result; the mapped category decides below.
			ret	= web_obj.IsError();
		}
		if( ret )
		{
			// Both codes are logged each time an error is seen, before the category filter.
			Debug.LogError("WebviewError:Error Code Is "+GetErrorCode() );
			Debug.LogError("WebviewError:Error OSCode Is "+GetOSErrorCode() );

			eERROR_CODE ErrorCode = GetErrorCode();

			switch( ErrorCode )
			{
			// eERROR_COMMON_CONNECTION counts as no error, so showing and loading go on.
			case eERROR_CODE.eERROR_COMMON_CONNECTION:
				ret = false;
				break;
			}
		}
		return	ret;
	}
	/// <summary>
	/// 独自のエラーコードを返す
	/// </summary>
	/// <returns></returns>
	public eERROR_CODE	GetErrorCode()
	{
		// 0 is returned when there is no view or the raw code is not in the table.
		int	resultCode = 0;
		if( web_obj != null )
		{
			int	errCode = web_obj.GetErrorCode();

			// ErrorCodeCovert holds pairs: the even index is the raw code, the next one its
			// category. Example: raw -7 matches index 12, so index 13 gives eERROR_FILEIO; raw -2
			// gives eERROR_FATAL_CONNECTION.
			for( int I = 0 ; I < ErrorCodeCovert.Length ; I+=2 )
			{
				if( ErrorCodeCovert[I] == errCode )
				{
					resultCode = ErrorCodeCovert[I+1];
					break;
				}
			}	
		}
		return	(eERROR_CODE)resultCode;
	}
	/// <summary>
	/// OSのエラーコードを返す
	/// </summary>
	/// <returns></returns>
	public int	GetOSErrorCode()
	{
		int	resultCode = 0;
		if( web_obj != null )
		{
			int	errCode = web_obj.GetErrorCode();

			for( int I = 0 ; I < ErrorCodeCovert.Length ; I+=2 )
			{
				if( ErrorCodeCovert[I] == errCode )
				{
					// The matched entry equals errCode, so this returns the raw code unchanged
					// when it is listed and 0 otherwise.
					resultCode = ErrorCodeCovert[I];
					break;
				}
			}
		}
		return	resultCode;
	}
}
