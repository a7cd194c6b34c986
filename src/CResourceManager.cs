/*
 * Tracks asset loads in a fixed table of 256 slots whose indices are handed to callers as handles.
 * The ID-based Load turns a category ID and a 1-based data ID into a path through per-category
 * file lists, which are themselves found through an init list, and then starts a Resources load,
 * an AssetBundle asset load or a table file read. Identical category/data pairs share one slot
 * with a use count, and AssetBundles sit in a second slot table shared by path. Files missing from
 * persistent storage are queued for a download coroutine that retries the load. Callers poll
 * IsLoadEnd, read the slot with GetData or GetTableData, and finish with Unload, which Update
 * completes for loads that have not ended yet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CielaSpike;


/// <summary>
/// OnInitialize has to run before the other members are used, because it loads the init list and
/// allocates the slot arrays that every lookup indexes.
/// </summary>
public class CResourceManager : CMonoSingleton<CResourceManager>
{
	// ==================================================
	// [定数宣言]

	private const int									kASSETBUNDLE_DOWNLOAD_RETRY_MAX	= 3;						// 再ダウンロード回数上限

	/// <summary>LoadResoureDirectoryPath</summary>
	public static string kEXTERNALFILE_DIR 					= "ExternalFile/";




	// ==================================================
	// [カテゴリ定義] 呼び出し側の呼び名ごとのカテゴリID(初期化リストの行番号)

	/// <summary>読み込み番号の定数</summary>
	public enum eLOAD_CONSTANT
	{
		/// <summary>
		/// Has the same value as the -1 that Load returns for data ID 0 or when no slot is free.
		/// </summary>
		NO_LOAD					= -1,		// 読み込んでいない
	}

	/// <summary>カテゴリ</summary>
	public enum eCATEGORY
	{
		eATLAS					= 2,		// UIアトラス
		/// <summary>
		/// Shares the value 2 with eATLAS, so both names address the same category once the Load
		/// overloads cast them to int.
		/// </summary>
		eCATEGORY_COMMON_ATLAS	= 2,		// 共通アトラス
		eCATEGORY_TEXTURE		= 6,		// テクスチャ
		eFACE					= 8,		// 顔アイコン
		eCATEGORY_TABLE_DATA	= 11,		// 組み込みのテーブル
		eCATEGORY_MST_DATA		= 12,		// マスタ
	}

	/// <summary>リソースの種類ごとのカテゴリ</summary>
	public enum eRESOURCE_TYPE
	{
		/// <summary>
		/// These values copy eCATEGORY numbers: eJSON and eRT_OTHER_JSON are both 11.
		/// </summary>
		eATLAS					= eCATEGORY.eATLAS,
		eJSON					= eCATEGORY.eCATEGORY_TABLE_DATA,
		eRT_OTHER_JSON			= eCATEGORY.eCATEGORY_TABLE_DATA,
	}

	/// <summary>テーブルの種類ごとのカテゴリ</summary>
	public enum eTABLE_TYPE
	{
		/// <summary>
		/// eTABLE_TYPE has its own Load overload: eParam loads from category 12 and eWearIcon from
		/// category 2.
		/// </summary>
		eParam					= eCATEGORY.eCATEGORY_MST_DATA,
		eGachaProduction		= eCATEGORY.eCATEGORY_TABLE_DATA,
		eTexture				= eCATEGORY.eCATEGORY_TEXTURE,
		eWearIcon				= eCATEGORY.eATLAS,
	}

	/// <summary>ラベルの種類ごとのカテゴリ</summary>
	public enum eLABEL_TYPE
	{
		eLABEL_TYPE_MUSIC_JACKET_UIRESOURCE_DATA	= eCATEGORY.eATLAS,
	}

	/// <summary>メニューアイコンのカテゴリ</summary>
	public enum eMENUICON_CATEGORY
	{
		MENUICON_CATEGORY_THUMNAIL			= eCATEGORY.eATLAS,
		MENUICON_CATEGORY_THUMNAIL_TEXTURE	= eCATEGORY.eCATEGORY_TEXTURE,
	}

	/// <summary>モデルの種類ごとのカテゴリ</summary>
	public enum eType
	{
		eType_Mesh				= 13,		// メッシュ
	}

	/// <summary>キャラクターのカテゴリ</summary>
	public enum Category
	{
		CAT_AC					= 5,		// アクセサリ
		CAT_SHARE				= 9,		// 共有(影)
		CAT_CHARA_DEF			= 17,		// キャラクター定義
		CAT_CHARA_IMAGE			= 18,		// キャラクター画像
		CAT_CHARA_LIGHT			= 19,		// キャラクターライト
		CAT_CHARA_MORPH			= 20,		// キャラクターモーフ
	}

	/// <summary>設定リソースのカテゴリ</summary>
	public enum CATEGORY_ID
	{
		CATEGORY_ID_RESOURCE	= eCATEGORY.eCATEGORY_TABLE_DATA,
	}

	/// <summary>設定リソースのデータID (1 はキャラリソース、4 はホームのアクションリスト)</summary>
	public enum CONTENT_ID
	{
		CONTENT_ID_PRESENT_SETTING	= 58,
	}

	/// <summary>その他のJSONのデータID (CStageSelectCharacter が同じリストを 4 で読む)</summary>
	public enum REFERENCE_TABLE_OTHER_JSON_INDEX
	{
		ROTJI_ACTION_LIST		= 4,
	}

	// ==================================================
	// [メンバ変数宣言]

	/// <summary>定義格納バッファ</summary>
	private CResourceManager.stCATEGORY_DATA[]			m_CategoryList		= new CResourceManager.stCATEGORY_DATA[0];	// カテゴリリスト

	/// <summary>同時最大リクエスト数</summary>
	private int											m_DataRequestMax	= 256;		// データリクエスト数

	/// <summary>リソースデータバッファ</summary>
	private CResourceManager.stDATA[]					m_DataList;									// データリスト

	/// <summary>アセットバンドルバッファ</summary>
	private CResourceManager.stBUNDLE_DATA[]			m_BundleList;								// バンドルリスト

	/// <summary>同時最大ロード数</summary>
	private int											m_BundleDataMax		= 256;		// アセットバンドル数

	/// <summary>ロード完了までUnloadを遅延</summary>
	private List<int>									m_iUnloadList		= new List<int>();			// アンロードリスト

	/// <summary>初期化ファイルパス</summary>
	public string m_InitListPath;
	/// <summary>初期化リスト</summary>
	private TextAsset m_InitList;

	/// <summary>縮退スクランブル</summary>
	private CComposite m_Composite;

	/// <summary>ダウンロードキュー</summary>
	List<stLoadAsyncData> m_DLList = new List<stLoadAsyncData>();

	// [DL中フラグ]
	private bool m_bDLNow					= false;		// DL中


	/// <summary>
	/// Finishes the unloads that Unload deferred because their load had not ended. A queued handle
	/// is released by UnloadProc once IsLoadEnd turns true, one use count per queue entry.
	/// </summary>
	private void Update()
	{
		if(m_iUnloadList.Count>0)
		{
			for(int i=0;i<m_iUnloadList.Count;i++)
			{
				if(IsLoadEnd(m_iUnloadList[i]))
				{
					UnloadProc(m_iUnloadList[i]);

					m_iUnloadList.RemoveAt(i);
				}
			}
		}
	}

	/// <summary>
	/// 管理開始処理
	/// </summary>
	public override void OnInitialize()
	{
		// CheckPath
		if ( string.IsNullOrEmpty(m_InitListPath) )
		{
			// This only logs. The load below still runs with the empty path, and PermanenceLoad
			// rejects it with its own error.
			Debug.LogError("ResourceManager.Awake InitListPath Is Empty!");
		}

		// The init list must be read first, because each of its rows describes one category's file
		// list, read later by GetFilePathFileList and IsAssetBundleDataFileList. It is read from
		// Resources, not from a bundle.
		m_InitList = PermanenceLoad(m_InitListPath, false).m_List;
		
		// カテゴリ保存領域数生成
		m_CategoryList = new CResourceManager.stCATEGORY_DATA[(int)EF_CATEGORY_LIST.ID_MAX];						// ツール側作成のリスト数を見ている

		// 制作時格納領域数生成
		m_DataList = new CResourceManager.stDATA[m_DataRequestMax];
		for(int i=0;i<m_DataList.Length;i++)
		{
			m_DataList[i] = new CResourceManager.stDATA();
			// m_BundleID starts at -1 because GetBundleReferenceCount counts every slot whose
			// m_BundleID equals a bundle index. A default of 0 would make idle slots hold bundle 0
			// open.
			m_DataList[i].m_AssetData.m_BundleID = -1;
		}

		// バンドル保存領域数生成
		m_BundleList = new CResourceManager.stBUNDLE_DATA[m_BundleDataMax];

		m_Composite = new CComposite();
	}

	/// <summary>
	/// バンドル保存領域の空きIDを取得
	/// </summary>
	private int UseManageBundleIDCheck()
	{
		// First-fit search. The slot is marked used at once, so the caller owns it and must clear
		// m_bUse itself if the bundle cannot be opened, as AssetLoadAsync does.
		int Ret_Num = -1;

		for(int i=0;i<m_BundleList.Length;i++)
		{
			if(m_BundleList[i].m_bUse == false)
			{
				Ret_Num = i;

				m_BundleList[i].m_bUse = true;

				break;
			}
		}

		if(Ret_Num == -1)
		{
			Debug.LogError("ResourceManager:AssetBundle EmptySlot is None");
		}

		return Ret_Num;
	}

	/// <summary>
	/// バンドル保存領域の対象IDを取得
	/// </summary>
	private int FindAssetBundle(string a_path)
	{
		int Ret_Num = -1;

		for(int i=0;i<m_BundleList.Length;i++)
		{
			// An unused slot is skipped before its path is compared, and its path may still be
			// null.
			if(m_BundleList[i].m_bUse
			&& m_BundleList[i].m_BundlePath.Equals(a_path))
			{
				Ret_Num = i;

				break;
			}
		}

		return Ret_Num;
	}

	/// <summary>
	/// データ保存領域の空きIDを取得
	/// </summary>
	private int UseManageIDCheck()
	{
		int Ret_Num = -1;

		// Claims the first free slot with a use count of 1. When all 256 slots are taken it
		// returns -1, which SetManageData ignores and AssetLoadAsync rejects, so Load hands -1
		// back.
		for(int i=0;i<m_DataRequestMax;i++)
		{
			if(m_DataList[i].m_bUse == false)
			{
				Ret_Num = i;

				m_DataList[i].m_bUse = true;
				m_DataList[i].m_iUseCount = 1;

				break;
			}
		}

		if(Ret_Num == -1)
		{
			Debug.LogError("ResourceManager:Asset EmptySlot is None");
		}

		return Ret_Num;
	}

	/// <summary>
	/// 既にデータが存在するかどうか 存在する保存領域さしのIDを返す
	/// </summary>
	private int FindManageID(int a_CategoryID,int a_DataID)
	{
		int Ret_Num = -1;

		// A hit counts as a new user and raises the use count, so every Load that returns an
		// existing slot needs its own Unload. Example: two Loads of category 6, data 3 give the
		// same handle with count 2, and the first Unload only lowers it to 1.
		for(int i=0;i<m_DataRequestMax;i++)
		{
			if(m_DataList[i].m_bUse
			&& m_DataList[i].m_iDataID == a_DataID
			&& m_DataList[i].m_iCategoryID == a_CategoryID)
			{
				Ret_Num = i;

				m_DataList[i].m_iUseCount++;

				break;
			}
		}

		return Ret_Num;
	}

	/// <summary>
	/// データ保存領域に情報をセット
	/// </summary>
	private void SetManageData(int a_Index,int a_CategoryID,int a_DataID)
	{
		// 保存領域が存在しない
		if(a_Index < 0){ return; }

		// 使用領域である
		if(m_DataList[a_Index].m_bUse)
		{
			// Only a claimed slot is tagged. This category/data pair is what FindManageID matches
			// later.
			m_DataList[a_Index].m_iDataID = a_DataID;
			m_DataList[a_Index].m_iCategoryID = a_CategoryID;
		}
	}

	/// <summary>
	/// カテゴリからデータID(ファイルリストのインデックス値)検索
	/// </summary>
	public int FindResourceID(int a_CategoryID,string a_AssetName)
	{
		int Ret_Num = -1;

		// カテゴリ内のデータ数取得
		int CategoryDataNum = GetDataNum(a_CategoryID);

		// データ指定
		for(int i=0;i<CategoryDataNum;i++)
		{
			string ResourceName = CFileListData.GetResourceName(m_CategoryList[a_CategoryID].m_List.bytes,i);

			// データが一致した
			if(ResourceName == a_AssetName)
			{
				// Example: a match at row 0 of the category list gives 1, and GetFilePath and
				// GetResourceName subtract the 1 again. A result of -1 means no row matched. The
				// category list must already be loaded, because its bytes are read directly.
				Ret_Num = i + 1;			// 実データ格納の関係上1を加算しておく
				break;
			}
		}

		return Ret_Num;
	}
	
	/// <summary>
	/// カテゴリの中のデータ数取得
	/// </summary>
	public int GetDataNum(int a_CategoryID)
	{
		int Ret_Num = 0;

		// The count is read straight from the list bytes, so the category list must already be
		// loaded.
		Ret_Num = CFileListData.GetDataNum(m_CategoryList[a_CategoryID].m_List.bytes);

		return Ret_Num;
	}

	/// <summary>
	/// 読み込みリクエスト
	/// </summary>
	public int Load(int a_CategoryID,int a_DataID)
	{
		// 読み込みリクエストがデータ無いのパスが来た
		if(a_DataID == 0)
		{
			// Data ID 0 has no row because IDs are the row index plus 1.
			return -1;
		}

		// 既にデータが存在する？
		int Ret_Num = FindManageID(a_CategoryID,a_DataID);

		// データが無かった場合
		if(Ret_Num == -1)
		{
			// データ保存領域の空きIDを取得
			Ret_Num = UseManageIDCheck();                           // 読みリクエスト

			// データ保存領域に読み込みリクエスト情報をセット
			SetManageData(Ret_Num,a_CategoryID,a_DataID);

			// Only a newly claimed slot starts a load. A shared slot is returned as it is, whether
			// loaded or still loading.
			LoadRequest(a_CategoryID,a_DataID,Ret_Num);
		}

		// 返す値は内部保存領域のID
		return Ret_Num;
	}
	/// <summary>
	/// The typed overloads only cast to int, so values from different enums that share a number
	/// reach the same category.
	/// </summary>
	public int Load(eCATEGORY a_Category,int a_DataID)		{ return Load((int)a_Category,a_DataID); }
	public int Load(eTABLE_TYPE a_Category,int a_DataID)	{ return Load((int)a_Category,a_DataID); }
	public int Load(eType a_Category,int a_DataID)			{ return Load((int)a_Category,a_DataID); }
	public int Load(CATEGORY_ID a_Category,int a_DataID)	{ return Load((int)a_Category,a_DataID); }
	public int Load(eResourceDirType a_Category,int a_DataID)	{ return Load((int)a_Category,a_DataID); }
	public int Load(GlobalDefine.eCategoryTag a_Category,int a_DataID)	{ return Load((int)a_Category,a_DataID); }
	public int Load(uint a_CategoryID,uint a_DataID)		{ return Load((int)a_CategoryID,(int)a_DataID); }
	public int Load(string a_Path,string a_AssetName,bool a_bIsAssetBundle,bool a_bIsTable=false)
	{
		// This overload always takes a fresh slot and never shares one. It clears the slot's
		// category and data IDs, so no ID-based load finds it.
		int Ret_Num = UseManageIDCheck();
		SetManageData(Ret_Num,-1,-1);

		// a_AssetName is read only on the AssetBundle branch of AssetLoadAsync. The one-argument
		// form passes null and a Resources load.
		AssetLoadAsync(a_Path,Ret_Num,a_bIsAssetBundle,a_bIsTable,a_AssetName);

		return Ret_Num;
	}
	/// <summary>
	/// パス指定の通常読み込み（Resources下のパス、AssetBundleではない）
	/// </summary>
	public int Load(string a_Path)							{ return Load(a_Path,null,false); }


	/// <summary>
	/// ロードリクエスト作成
	/// </summary>
	private void LoadRequest(int a_CategoryID,int a_DataID,int a_Index)
	{
		// カテゴリ内のファイルリスト読み込み確認
		if( IsLoadCategoryList(a_CategoryID) == false )
		{
			// ファイルリストの読み込みリクエストが来ていない場合

			RequestLoadCategoryList(a_CategoryID);//同期読み込み
		}

		// IDに伴うパスキー検索
		string Path = GetFilePath(a_CategoryID,a_DataID);
		// AssetBundle指定
		bool bIsAssetBundle = IsAssetBundleData(a_CategoryID,a_DataID);
		// テーブル判定
		bool bIsTable = (a_CategoryID == (int)EF_CATEGORY_LIST.ID_PLACE_DATA);


		// 検索から取得されたパスでロードリクエスト作成
		AssetLoadAsync(Path,a_Index,bIsAssetBundle, bIsTable, GetResourceName(a_CategoryID,a_DataID));
	}

	/// <summary>
	/// カテゴリ内のファイルリスト読み込みリクエスト
	/// </summary>
	/// <returns></returns>
	public bool RequestLoadCategoryList(int a_CategoryID)
	{
		// Loads the list synchronously through PermanenceLoad the first time and keeps it, so
		// later calls only report whether it is present. Returns false for a category number past
		// the table or when the load produced no list.
		bool bRet = false;

		if( m_CategoryList.Length > a_CategoryID )	// リストが確保済みである
		{
			if( m_CategoryList[a_CategoryID].m_List == null )
			{
				// The whole entry is replaced, keeping the bundle the list came from so that
				// ReleaseDataList can unload it.
				m_CategoryList[a_CategoryID] = PermanenceLoad(
					GetFilePathFileList(a_CategoryID),
					IsAssetBundleDataFileList(a_CategoryID),
					GetResourceNameFileList(a_CategoryID)
				);
			}

			// 既に読み込んでいる
			bRet = IsLoadCategoryList(a_CategoryID);
		}

		return bRet;
	}

	/// <summary>
	/// カテゴリ内のファイルリストが読み込み終わっているか
	/// </summary>
	/// <returns></returns>
	public bool IsLoadCategoryList(int a_CategoryID)
	{
		bool bRet = false;

		if( m_CategoryList.Length > a_CategoryID )	// リストが確保済みである
		{
			// A present list counts as fully loaded, since PermanenceLoad works synchronously.
			bRet = (m_CategoryList[a_CategoryID].m_List != null);
		}

		return bRet;
	}


	/// <summary>
	/// 指定されたカテゴリのデータリストからパス抽出
	/// </summary>
	public string GetFilePath(int a_CategoryID,int a_DataID)
	{
		// An empty string comes back when the category is out of range or its list is not loaded,
		// and AssetLoadAsync then logs an error and stops.
		string Ret_Path = string.Empty;

		// カテゴリが使用できる
		if( m_CategoryList.Length > a_CategoryID )
		{
			// ファイルリスト取得終了済みのチェック
			if( m_CategoryList[a_CategoryID].m_List != null )
			{
				string IndexName = string.Empty;// ファイル名
				// Example: data ID 3 reads row 2. A bundle entry becomes ExternalFile/ + common
				// path + directory + bundle name. A Resources entry is common path + directory +
				// resource name, and an ID_PLACE_DATA table gets the ExternalFile/ prefix as well.
				int DataID = a_DataID - 1;

				// パスの繋ぎ合わせ
				string CommonPath = CFileListData.GetCommonPath( m_CategoryList[a_CategoryID].m_List.bytes );
				string DirectoryPath = CFileListData.GetDirectoryName( m_CategoryList[a_CategoryID].m_List.bytes, DataID );
				string IndexPath =  CommonPath + DirectoryPath;

				if( IsAssetBundleData(a_CategoryID,a_DataID))
				{
					IndexPath = kEXTERNALFILE_DIR + IndexPath;
					IndexName = CFileListData.GetAssetBundleName(m_CategoryList[a_CategoryID].m_List.bytes,DataID);
				}
				else
				{
					// テーブルデータは外部ファイルのパスを参照
					if( a_CategoryID == (int)EF_CATEGORY_LIST.ID_PLACE_DATA)
					{
						IndexPath = kEXTERNALFILE_DIR + IndexPath;
					}
					IndexName = CFileListData.GetResourceName(m_CategoryList[a_CategoryID].m_List.bytes,DataID);
				}


				Ret_Path = IndexPath + IndexName;
			}
		}

		return Ret_Path;
	}

	/// <summary>
	/// ファイルリストパス収得
	/// </summary>
	private string GetFilePathFileList(int a_CategoryID)
	{
		string Ret_Path = string.Empty;
		string IndexName = string.Empty;

		// パスの繋ぎ合わせ
		string CommonPath = CFileListData.GetCommonPath( m_InitList.bytes );
		// The init list is indexed by category ID directly, without the minus-one shift used for
		// per-category lists.
		string DirectoryPath = CFileListData.GetDirectoryName( m_InitList.bytes, a_CategoryID );

		if( IsAssetBundleDataFileList(a_CategoryID))
		{
			Ret_Path = kEXTERNALFILE_DIR + CommonPath + DirectoryPath;
			IndexName = CFileListData.GetAssetBundleName(m_InitList.bytes,a_CategoryID);
		}
		else
		{
			Ret_Path = CommonPath + DirectoryPath;

			IndexName = CFileListData.GetResourceName(m_InitList.bytes,a_CategoryID);
			
		}

		return Ret_Path + IndexName;
	}

	/// <summary>
	/// ファイル名抽出
	/// </summary>
	public string GetResourceName(int a_CategoryID,int a_DataID)
	{
		// カテゴリが使用できる
		string Ret_Path = string.Empty;

		// カテゴリが使用できる
		if( m_CategoryList.Length > a_CategoryID )
		{
			// ファイルリスト取得終了済みのチェック
			if( m_CategoryList[a_CategoryID].m_List != null )
			{
				// This is the same 1-based to row shift as in GetFilePath.
				int DataID = a_DataID - 1;
				Ret_Path = CFileListData.GetResourceName(m_CategoryList[a_CategoryID].m_List.bytes,DataID);
			}
		}

		return Ret_Path;
	}

	/// <summary>
	/// ファイルリストファイル名抽出
	/// </summary>
	private string GetResourceNameFileList(int a_CategoryID)
	{
		return CFileListData.GetResourceName(m_InitList.bytes,a_CategoryID);
	}

	/// <summary>
	/// 読み込み完了確認
	/// </summary>
	public bool IsLoadEnd(int a_Index)
	{
		// Checks whichever load is attached: a Resources request, then a bundle asset request,
		// then decoded table text. A slot with none of these reports false, which covers a table
		// still being read, a file waiting for download and an invalid index.
		bool Ret_End = false;

		if(a_Index >= 0 && a_Index < m_DataList.Length)
		{
			CResourceManager.stDATA TargetData = m_DataList[a_Index];

			if(TargetData.m_resReq !=  null)
			{
				Ret_End = TargetData.m_resReq.isDone;
			}
			else if(TargetData.m_AssetData.m_AssetReq != null)
			{
				Ret_End = TargetData.m_AssetData.m_AssetReq.isDone;
			}
			else if(string.IsNullOrEmpty(TargetData.m_TableData) == false)
			{
				Ret_End = true;
			}
		}

		return Ret_End;
	}

	/// <summary>
	/// 読み込み完了チェック 全チェック版
	/// </summary>
	public bool IsLoadEndAll()
	{
		bool bRet = true;

		for(int i=0;i<m_DataList.Length;i++)
		{
			// Slots with use count 0 are idle and ignored. One unfinished used slot makes the
			// result false.
			if(m_DataList[i].m_iUseCount == 0)
			{
				continue;
			}

			if( IsLoadEnd(i) == false )
			{
				bRet = false;
				break;
			}
		}

		return bRet;
	}

	/// <summary>
	/// データのポインタ収得
	/// </summary>
	public UnityEngine.Object GetData(int a_Index)
	{
		UnityEngine.Object Ret_Data = null;

		// 対象が存在しないor保存領域以上の数値が入っていない
		if(a_Index < 0 || a_Index >= m_DataList.Length)
		{
			Debug.LogError("ResourceManager:GetData:a_Index is Incorrect Value.");
			Debug.LogError("ResourceManager:GetData:a_Index = " + a_Index);

			return Ret_Data;
		}

		// テンポラリー
		CResourceManager.stDATA TargetData = m_DataList[a_Index];

		// 通常読み込み
		if(TargetData.m_resReq !=  null)
		{
			Ret_Data = TargetData.m_resReq.asset;
		}
		// AssetBundle読み込み
		else if(TargetData.m_AssetData.m_AssetReq != null)
		{
			Ret_Data = TargetData.m_AssetData.m_AssetReq.asset;
		}
		else if(string.IsNullOrEmpty(TargetData.m_TableData) == false)
		{
			// Table slots hold a string rather than an object, so they must be read with
			// GetTableData, and this path returns null.
			Debug.LogError("ResourceManager:GetData:Table Data Access Error.");
		}

		// ひとまず同じポインタを返しておく
		if(Ret_Data == null)
		{
			Debug.LogError("[ResourceManager:GetData]ret=null.\n"
					 + " a_Index="+a_Index + "\n"
					 + " CategoryID="+TargetData.m_iCategoryID + "\n"
					 + " DataID="+TargetData.m_iDataID);
		}

		return Ret_Data;
	}

	/// <summary>
	/// データを復号化して返す
	/// </summary>
	public string GetTableData(int a_Index)
	{
		string Ret_Data = null;

		// 対象が存在しないor保存領域以上の数値が入っていない
		if(a_Index < 0 || a_Index >= m_DataList.Length)
		{
			Debug.LogError("ResourceManager:GetTableData:a_Index is Incorrect Value.");
			Debug.LogError("ResourceManager:GetTableData:a_Index = " + a_Index);

			return Ret_Data;
		}
		
		// テンポラリー
		CResourceManager.stDATA TargetData = m_DataList[a_Index];

		// テーブルデータ
		if(string.IsNullOrEmpty(TargetData.m_TableData) == false)
		{
			// Text read from an outside file was already decrypted in LoadOutSideFile, so it is
			// returned as it is.
			Ret_Data = TargetData.m_TableData;
		}
		// 通常読み込み
		else if(TargetData.m_resReq !=  null)
		{
			TextAsset Ret_DataTmp = (TargetData.m_resReq.asset as TextAsset);
			// A TextAsset from Resources or a bundle is decrypted again on every call, with the
			// resource name of the slot's row passed to Decrypt.
			Ret_Data = m_Composite.Decrypt( Ret_DataTmp.bytes,true,
				CFileListData.GetResourceName(m_CategoryList[TargetData.m_iCategoryID].m_List.bytes,TargetData.m_iDataID - 1) ,false);
		}
		// AssetBundle読み込み
		else if(TargetData.m_AssetData.m_AssetReq != null)
		{
			TextAsset Ret_DataTmp = (TargetData.m_AssetData.m_AssetReq.asset as TextAsset);
			Ret_Data = m_Composite.Decrypt( Ret_DataTmp.bytes,true,
				CFileListData.GetResourceName(m_CategoryList[TargetData.m_iCategoryID].m_List.bytes,TargetData.m_iDataID - 1) ,false);
		}

		// ひとまず同じポインタを返しておく
		if(Ret_Data == null){
			Debug.LogError("ResourceManager:GetTableData:ret is null.");
			Debug.LogError("ResourceManager:GetTableData:a_Index = " + a_Index);
			Debug.LogError("ResourceManager:GetTableData:CategoryID = " + TargetData.m_iCategoryID);
			Debug.LogError("ResourceManager:GetTableData:DataID = " + TargetData.m_iDataID);
		}

		return Ret_Data;
	}

	/// <summary>
	/// データ保存領域へ代入したポインタの削除
	/// </summary>
	public void Unload(int a_Index)
	{
		// 対象が存在しない
		if(a_Index < 0 || a_Index >= m_DataList.Length)
		{
			Debug.LogError("ResourceManager:Unload a_Index is inValid Value!");
			Debug.LogError("ResourceManager:Unload:a_Index = " + a_Index);
			return;
		}

		// 読み込みが終了している
		if(IsLoadEnd(a_Index))
		{
			// A finished load is released now. An unfinished one is queued for Update, so its
			// release waits until the request ends.
			UnloadProc(a_Index);
		}
		// 読み込みが終了していない
		else
		{
			if(m_DataList[a_Index].m_bUse == true)
			{
				// Only claimed slots are queued. Each call adds one entry, so two Unloads made
				// before the load ends release two uses.
				m_iUnloadList.Add(a_Index);
			}
		}
	}

	/// <summary>
	/// データ保存領域へ代入したポインタの削除 処理部分
	/// </summary>
	private void UnloadProc(int a_Index)
	{
		// 参照カウンタを下げる
		--m_DataList[a_Index].m_iUseCount;


		/* 参照カウンタ確認
		 * 削除せずに返して大丈夫な状態への対応
		 */
		if( m_DataList[a_Index].m_iUseCount > 0 )
		{
		    // Other users remain, so the asset stays loaded and only the last release frees it.
		    Debug.LogWarning("Use Data Unload: category:" + m_DataList[a_Index].m_iCategoryID + " id:" + m_DataList[a_Index].m_iDataID);
		    return;
		}
		else if( m_DataList[a_Index].m_iUseCount < 0 )
		{
		    // A count below zero still falls through to the release code below.
		    Debug.LogWarning("Unload Data!: category:" + m_DataList[a_Index].m_iCategoryID + " id:" + m_DataList[a_Index].m_iDataID);
		}

		// アセットの型収得用のヒューリスティック
		System.Type ObjectType;

		// オブジェクトのポインタ
		UnityEngine.Object ObjPointerTmp = null;


		// 通常読み込みポインタあり
		if(m_DataList[a_Index].m_resReq != null)
		{
			// The asset object is taken from the Resources request first, else from the bundle
			// asset request when that has produced an asset.
			ObjPointerTmp = m_DataList[a_Index].m_resReq.asset;
		}
		// ABポインタあり
		else if(m_DataList[a_Index].m_AssetData.m_AssetReq != null  &&
			m_DataList[a_Index].m_AssetData.m_AssetReq.asset != null)
		{
			ObjPointerTmp = m_DataList[a_Index].m_AssetData.m_AssetReq.asset;
		}
		// テーブルデータポインタあり
		else if(string.IsNullOrEmpty(m_DataList[a_Index].m_TableData) == false)
		{
			// A table slot holds only text, so it is cleared and its bundle reference dropped
			// without Resources.UnloadAsset.
			m_DataList[a_Index].m_bUse = false;
			m_DataList[a_Index].m_resReq = null;
			m_DataList[a_Index].m_AssetData.m_AssetReq = null;
			m_DataList[a_Index].m_TableData = null;
			
			UnloadAsset(ref m_DataList[a_Index].m_AssetData);
			Resources.UnloadUnusedAssets();
		}

		// ポインタが存在するかどうか
		if(ObjPointerTmp != null){
			// 型確認
			ObjectType = ObjPointerTmp.GetType();

			//----------開放処理----------

			// データ保存領域が使えなくなる前に聞く
			m_DataList[a_Index].m_bUse = false;
			// The fields are cleared before UnloadAsset so the slot reads as free. m_BundleID is
			// reset inside UnloadAsset before the reference count runs.
			m_DataList[a_Index].m_resReq = null;
			m_DataList[a_Index].m_AssetData.m_AssetReq = null;
			m_DataList[a_Index].m_TableData = null;

			// ゲームオブジェクトのポインタの場合
			if(ObjectType.Name != "GameObject")
			{
				// Resources.UnloadAsset accepts plain assets but not GameObjects, so prefabs are
				// left to the UnloadUnusedAssets call below.
				Resources.UnloadAsset(ObjPointerTmp);
			}

			UnloadAsset(ref m_DataList[a_Index].m_AssetData);
			Resources.UnloadUnusedAssets();
		}
	}

	/// <summary>
	/// ファイルリスト開放
	/// </summary>
	public void ReleaseDataList()
	{
		// Drops every loaded category list and unloads its bundle with false, which keeps objects
		// already taken from it. Later ID-based loads reload the lists on demand through
		// LoadRequest.
		for(int i=0;i<m_CategoryList.Length;i++)
		{
			if(m_CategoryList[i].m_List != null)
			{
				m_CategoryList[i].m_List = null;
				if(m_CategoryList[i].m_Bundle != null)
				{
					m_CategoryList[i].m_Bundle.Unload(false);
					m_CategoryList[i].m_Bundle = null;
				}
			}
		}

		// キャッシュ開放
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// 管理されている全ポインタ解放
	/// </summary>
	public void UnloadAll()
	{
		for(int i=0;i<m_DataRequestMax;i++)
		{
			if(m_DataList[i].m_iUseCount > 0)
			{
				// The count is forced to 1 so that one Unload releases the slot however many users
				// shared it. Unfinished loads are queued and released later by Update.
				m_DataList[i].m_iUseCount = 1;
				Unload(i);
			}
		}
	}

	/// <summary>アセットバンドル解放</summary>
	void UnloadAsset(ref stASSET_DATA a_data)
	{
		// The slot's m_BundleID is set to -1 before UnloadAssetBundle counts references, so the
		// releasing slot is not counted against itself.
		int bundleID = a_data.m_BundleID;
		// 参照先を削除
		a_data.m_BundleID = -1;
		// アセットバンドル解放
		UnloadAssetBundle(bundleID);
	}

	/// <summary>アセットバンドル解放</summary>
	void UnloadAssetBundle(int a_bundleID)
	{
		// 有効なIDではない場合は破棄
		if(a_bundleID == -1){
			return;
		}
		
		// アセットバンドルを解放してよいかチェック
		bool bCanUnload = true;
		// Example: two data slots loaded assets from bundle 5. Releasing the first leaves a count
		// of 1 and the bundle stays open. Releasing the second gives 0, and the bundle slot is
		// freed and unloaded with false.
		int refCount = GetBundleReferenceCount(a_bundleID);
		// 参照しているリソースがまだ存在する場合は解放不許可
		if(refCount > 0)
		{
			bCanUnload = false;
		}

		// アセットバンドルが解放可能な場合は破棄
		if( bCanUnload && a_bundleID >= 0 && a_bundleID < m_BundleList.Length ) {
			m_BundleList[a_bundleID].m_bUse = false;
			m_BundleList[a_bundleID].m_BundlePath = string.Empty;
			m_BundleList[a_bundleID].m_Bundle.Unload(false);
			m_BundleList[a_bundleID].m_Bundle = null;
		}
	}

	/// <summary>指定IDのバンドルを参照しているリソース数取得</summary>
	int GetBundleReferenceCount(int a_bundleID)
	{
		int counter = 0;
		// Scans all data slots, used or not, which is why idle slots keep m_BundleID at -1.
		foreach(stDATA a_data in m_DataList)
		{
			if( a_bundleID == a_data.m_AssetData.m_BundleID){
				counter++;
			}
		}
		return counter;
	}
	
	/// <summary>
	/// 非同期ロード
	/// </summary>
	/// <param name="a_filePath">ファイルパス</param>
	private void AssetLoadAsync(
		string a_filePath,
		int a_index,
		bool a_bIsAssetBundle,
		bool a_bIsTable,
		string a_assetName=null,
		int a_retryCnt=0	// ダウンロード再試行カウント
	)
	{
		// The request is pushed to WWWTimer before any checks, so rejected requests are recorded
		// too.
		WWWTimer.PushStatic(new WWWTimer.APIArgument(
			SystemInfo.operatingSystem,
			null,
			"json resouce read  [" + a_filePath + "]" ));

		// ファイルパスがない
		if(string.IsNullOrEmpty(a_filePath))
		{
			Debug.LogError("ResourceManager:AssetLoadAsync:a_filePath is Empty.");
			return;
		}
		
		// 値が不正
		if( a_index < 0 || a_index >= m_DataList.Length )
		{
			Debug.LogError("ResourceManager:AssetLoadAsync:a_index is Incorrect Value.");
			Debug.LogError("ResourceManager:AssetLoadAsync:a_index = " + a_index);
			return;
		}	

		// AssetBundle読み込みの場合
		if(a_bIsAssetBundle == true)
		{
			// 対象AssetBundleの保存IDが-1である -> 読み込んでいない
			{
				string bundlePath = null;
				// Bundles are shared by full path. An already open bundle is reused, and only a
				// new path claims a bundle slot.
				bundlePath = ReplaceAssetBundlePath(a_filePath);
				int bundleIndex = FindAssetBundle(bundlePath);
				if(bundleIndex == -1){
					// 読み込むにあたってチェックを行う
					// 読み込み可能なスロットが見つけられなかった
					bundleIndex = UseManageBundleIDCheck();
					if(bundleIndex != -1){
						//リソースの読み込み
						m_BundleList[bundleIndex].m_BundlePath = bundlePath;
						// The bundle itself is opened synchronously from the persistent folder,
						// and only the asset inside is loaded asynchronously below.
						if(CHTLoadResourceManager.GetInstance().FileExists(m_BundleList[bundleIndex].m_BundlePath,"CResourceManager::AssetLoadAsync()"))
						{
							m_BundleList[bundleIndex].m_Bundle = CHTLoadResourceManager.GetInstance().CreateAssetBundleFromFile(m_BundleList[bundleIndex].m_BundlePath,"CResourceManager::AssetLoadAsync()");
						}
						else
						{
							Debug.LogWarning("ResourceManager:AssetLoadAsync:AssetBundle Not Found:" + m_BundleList[bundleIndex].m_BundlePath);

							//ファイルが見つからないのでダウンロードしてくる
							// キューに追加
							stLoadAsyncData data = new stLoadAsyncData();
							// The original arguments are queued so the download coroutine can
							// repeat this call, and a_retryCnt travels with them.
							data.m_FilePath = a_filePath;
							data.m_Index = a_index;
							data.m_bIsAssetBundle = a_bIsAssetBundle;
							data.m_bIsTable = a_bIsTable;
							data.m_AssetName = a_assetName;
							data.m_RetryCnt = a_retryCnt;
							m_DLList.Add(data);

							// DLがまだならDL処理にいく
							if(m_bDLNow == false)
							{
								Debug.LogError("見付からないファイルがあったためダウンロードします.\npath : " + a_filePath);
								// Only one download coroutine runs at a time. While m_bDLNow is
								// set, the new entry waits in m_DLList for the loop that is
								// already running.
								StartCoroutine(ResourceDLToAssetLoadAsync(a_filePath,a_index,a_bIsAssetBundle,a_bIsTable,a_assetName));
							}
							else
							{
								Debug.LogWarning("ResourceManager:AssetLoadAsync:Bundle m_bDLNow is true.");
							}

							// 保持カウンタを戻す
							m_BundleList[bundleIndex].m_bUse = false;
							return;
						}
						if(m_BundleList[bundleIndex].m_Bundle == null){
							Debug.LogError("ResourceManager:AssetLoadAsync:m_BundleList[bundleIndex].m_Bundle is null.");
							Debug.LogError("ResourceManager:AssetLoadAsync is Failed.");
							Debug.LogError("ResourceManager:AssetLoadAsync:a_filePath = " + a_filePath);
							Debug.LogError("ResourceManager:AssetLoadAsync:a_index = " + a_index);
							Debug.LogError("ResourceManager:AssetLoadAsync:bundlePath = " + bundlePath);
							m_BundleList[bundleIndex].m_bUse = false;
							return;
						}
					}
				}

				// Reached for both a freshly opened bundle and a shared one. A null asset name
				// ends here with an error, and the data slot gets no request.
				if(bundleIndex != -1 && a_assetName!=null){
					// Bundleからの読み込みリクエストの作成
					m_DataList[a_index].m_AssetData.m_AssetReq = m_BundleList[bundleIndex].m_Bundle.LoadAssetAsync(a_assetName);
					// データ保存領域にAssetBundleの場所を代入
					m_DataList[a_index].m_AssetData.m_BundleID = bundleIndex;
				}else{
					Debug.LogError("ResourceManager:AssetLoadAsync:bundleIndex=" + bundleIndex);
					Debug.LogError("ResourceManager:AssetLoadAsync:a_assetName=" + a_assetName);
					Debug.LogError("ResourceManager:AssetLoadAsync is Failed.");
					Debug.LogError("ResourceManager:AssetLoadAsync:a_filePath = " + a_filePath);
					Debug.LogError("ResourceManager:AssetLoadAsync:a_index = " + a_index);
					Debug.LogError("ResourceManager:AssetLoadAsync:bundlePath = " + bundlePath);
				}
			}
		}
		else//通常読み込みの場合 ---通常はここを通る-----
		{
			// テーブルデータ
			if(a_bIsTable == true) {
				// 外部ファイルから読み込んでみる
				bool bIsFixCommon = true;					// システム的にセットされているそれを触った場合にチェックを刺す 現状は問題なさそう
				string filePath = string.Empty;
				// Tables are read from persistentDataPath/<path>.enc. When that file exists it is
				// read on a worker through LoadOutSideFile; otherwise the request joins the
				// download queue in the same way as a missing bundle.
				filePath = ReplaceTableDataPath(a_filePath);
				//正式には ConstInfomation.PathStreamingAssets + kEXTERNALFILE_DIR + ConstInfomation.PathResources であるが、
				//移動したことを隠すために外部化部分は取り除き仕様とする。
				bIsFixCommon = CHTLoadResourceManager.GetInstance().FileExists(filePath,"CResourceManager::AssetLoadAsync()");
				
				// 外部リソースへのアクセスをした場合 fallthrough でダウンロードのリクエストを開始させる
				if(bIsFixCommon == true)
				{
					// 別スレッドで部分
					this.StartCoroutineAsync(LoadOutSideFile(a_filePath,a_index));
				}
				else
				{
					Debug.LogWarning("ResourceManager:AssetLoadAsync:Table Data Not Found:" + filePath);
			
					// キューに追加
					stLoadAsyncData data = new stLoadAsyncData();
					data.m_FilePath = a_filePath;
					data.m_Index = a_index;
					data.m_bIsAssetBundle = a_bIsAssetBundle;
					data.m_bIsTable = a_bIsTable;
					data.m_AssetName = a_assetName;
					data.m_RetryCnt = a_retryCnt;
					m_DLList.Add(data);


					// DLがまだならDL処理にいく
					if(m_bDLNow == false)
					{
						StartCoroutine(ResourceDLToAssetLoadAsync(a_filePath,a_index,a_bIsAssetBundle,a_bIsTable,a_assetName));
					}
					else
					{
						Debug.LogWarning("ResourceManager:AssetLoadAsync:Table m_bDLNow is true.");
					}
				}
			}
			else		// テーブルデータ以外 サウンド含む
			{
				// stDATA is a class, so the record passes the slot object itself, and whatever the
				// loader stores in it is seen through m_DataList.
				CHTLoadResourceManager.GetInstance().ResourcesLoadSemiAsync(new CHTLoadResourceManager.CLoadAsyncRecord(a_filePath,"CResourceManager::AssetLoadAsync()",m_DataList[a_index]));
			}
		}
	}
	
	/// <summary>
	/// Answers from storage without claiming a slot. It checks the category's list bundle, then
	/// loads and keeps the list itself, then checks the data: Resources data by a synchronous load,
	/// and bundles and tables by file checks in the persistent folder.
	/// </summary>
	public bool isFileExists(int a_CategoryID,int a_DataID)
	{
		string filePath = GetFilePathFileList(a_CategoryID);
		// The list path always gets the bundle suffix, but the check below uses it only when the
		// init list names a bundle.
		filePath = ReplaceAssetBundlePath(filePath);
		// A list shipped in Resources (no bundle name in the init list) is checked by loading it below.
		if(IsAssetBundleDataFileList(a_CategoryID) && !CHTLoadResourceManager.GetInstance().FileExists(filePath,"CResourceManager::IsFileExists()"))
		{
			Debug.Log("[isFileExists] CategoryList null::"+filePath);
			return false;
		}
		bool ret = RequestLoadCategoryList(a_CategoryID);
		if(ret == false)
		{
			return false;
		}
		string assetPath = GetFilePath(a_CategoryID,a_DataID);
		Debug.Log("[isFileExists] Original FilePath::"+assetPath);
		// Bundles and tables are files under the persistent folder, looked for where AssetLoadAsync
		// reads them; other data is in Resources.
		if(!IsAssetBundleData(a_CategoryID,a_DataID) && a_CategoryID != (int)EF_CATEGORY_LIST.ID_PLACE_DATA)
		{
			// Loading the asset is the existence test here, and the loaded object is not kept in
			// any slot.
			return CHTLoadResourceManager.GetInstance().ResourcesLoad(assetPath,"CResourceManager::IsFileExists()") != null;
		}
		assetPath = IsAssetBundleData(a_CategoryID,a_DataID) ? ReplaceAssetBundlePath(assetPath) : ReplaceTableDataPath(assetPath);
		if(!CHTLoadResourceManager.GetInstance().FileExists(assetPath,"CResourceManager::IsFileExists()"))
		{
			Debug.Log("[isFileExists] File not found::"+assetPath);
			return false;
		}
		Debug.Log("[isFileExists] File found::" + assetPath);
		return true;
	}

	/// <summary>
	/// 共通リソースの読み込みn数路
	/// テーブルデータの改造シーン外部化に使用
	/// </summary>
	IEnumerator LoadOutSideFile(string a_filePath, int a_index)
	{
		// メインスレッドにジャンプ
		yield return CielaSpike.Ninja.JumpToUnity;

		// 別スレッドで動かす可能性があるのでテンプ用変数に一回入れておく 多分string型は参照なので問題ない
		string file_path = ReplaceTableDataPath(a_filePath);

		// 別スレッドへジャンプ
		yield return CielaSpike.Ninja.JumpBack;

		// テーブルデータ抽出
		byte[] temp = CHTLoadResourceManager.GetInstance().FileReadAllBytes(file_path,"CResourceManager::LoadOutSideFile()");


		// メインスレッドに復帰
		yield return CielaSpike.Ninja.JumpToUnity;

		// The path is built on the main thread, the file is read on a worker, and the result is
		// stored after returning to the main thread. The file name also serves as the decrypt
		// argument.
		string fileName = System.IO.Path.GetFileName(a_filePath);
		// A file with this name passes a flag that is true only in the stg_3 environment, while
		// all other files pass true.
		if(fileName != "mst_wear_resource")
		{
			// Setting m_TableData is what makes IsLoadEnd report true for this slot.
			m_DataList[a_index].m_TableData = m_Composite.Decrypt(temp,true, System.IO.Path.GetFileName(a_filePath), false);
		}
		else		//カスタムマスタ
		{
			//strDataTypeを変更できない様に戻す。
			m_DataList[a_index].m_TableData = m_Composite.Decrypt(temp,ConfigManager.GetEnvironmentTypeStatic() == ConfigManager.EnvType.stg_3 ,System.IO.Path.GetFileName(a_filePath), false);
			Debug.LogError("wear_resource decrypt skip.");
		}

		// 別スレッドへジャンプ
		yield return CielaSpike.Ninja.JumpBack;
	}

	/// <summary>
	/// 常駐ロード
	/// </summary>
	/// <param name="a_filePath">ファイルパス</param>
	private stCATEGORY_DATA PermanenceLoad(string a_filePath,bool a_bIsAssetBundle,string a_assetName=null)
	{
		// Synchronous. Any failure returns an entry with a null list, which callers treat as not
		// loaded.
		stCATEGORY_DATA Ret_Data = new stCATEGORY_DATA();

		// ファイルパスがない
		if(string.IsNullOrEmpty(a_filePath) == true)
		{
			Debug.LogError("ResourceManager:PermanenceLoad:a_filePath Is Empty");
			return Ret_Data;
		}

		// AssetBundle読み込みの場合
		if(a_bIsAssetBundle == true)
		{
			string bundlePath = null;
			bundlePath = ReplaceAssetBundlePath(a_filePath);
			if(CHTLoadResourceManager.GetInstance().FileExists(bundlePath,"CResourceManager::PermanenceLoad()"))
			{
				// The bundle is returned together with the list and stays open until
				// ReleaseDataList unloads it.
				Ret_Data.m_Bundle = AssetBundle.CreateFromFile(bundlePath);
			}
			else
			{
				Debug.LogWarning("AssetBundle Not Found:" + bundlePath);
			}

			if(Ret_Data.m_Bundle == null)
			{
				// Both branches return the empty result and differ only in their message.
				if(a_filePath == "ExternalFile/Data/FileList/soundlist")
				{
					Debug.LogError("ResourceManager:PermanenceLoad SoundList Is Not Exist On Local Cache.\npath :" + a_filePath);
					return Ret_Data;
				}
				else
				{
					Debug.LogError("ResourceManager:PermanenceLoad is Failed:" + a_filePath);
					return Ret_Data;
				}
			}

			if(a_assetName == null)
			{
				// Without an asset name, the bundle's mainAsset is taken as the list.
				Ret_Data.m_List = Ret_Data.m_Bundle.mainAsset as TextAsset;
			}
			else
			{
				Ret_Data.m_List = Ret_Data.m_Bundle.LoadAsset(a_assetName) as TextAsset;
			}
		}
		else	// 通常読み込みの場合
		{
			Ret_Data.m_List = CHTLoadResourceManager.GetInstance().ResourcesLoad(a_filePath,"CResourceManager::PermanenceLoad()") as TextAsset;
		}

		return Ret_Data;
	}

	/// <summary>
	/// 指定リソースがAB化されているかどうかチェック
	/// </summary>
	public bool IsAssetBundleData(int a_CategoryID,int a_DataID)
	{
		// A non-empty bundle name in the row marks bundle data. The data ID is 1-based, as in
		// GetFilePath, and an unloaded list logs an error and gives false.
		bool bRet = false;

		// カテゴリが使用できる
		if( m_CategoryList.Length > a_CategoryID )
		{
			if(m_CategoryList[a_CategoryID].m_List == null || m_CategoryList[a_CategoryID].m_List.bytes == null)
			{
				Debug.LogError("[IsAssetBundleData]Invalid Category Data. id=" + a_CategoryID);
				return bRet;
			}

			// データを探す
			int DataID = a_DataID - 1;

			// 見つかったデータが非ABなのかを知る
			bRet = CFileListData.GetAssetBundleName(m_CategoryList[a_CategoryID].m_List.bytes,DataID) != string.Empty;
		}

		return bRet;
	}

	/// <summary>
	/// 指定リソースがAB化されているかどうかチェック
	/// </summary>
	private bool IsAssetBundleDataFileList(int a_CategoryID)
	{
		bool bIsAssetBundle = false;

		// The range is checked against the category table, but the row is read from the init list,
		// where the row number equals the category ID.
		if( m_CategoryList.Length > a_CategoryID )
		{
			bIsAssetBundle = CFileListData.GetAssetBundleName(m_InitList.bytes,a_CategoryID) != string.Empty;
		}

		return bIsAssetBundle;
	}

	/// <summary>
	/// AB固有の拡張子を追加
	/// </summary>
	private string ReplaceAssetBundlePath(string a_path)
	{
		string Ret_Path = string.Empty;

		// 拡張子を追加してくる
		string abExtension = ".unity3d";
		// Example: ExternalFile/Data/abc becomes
		// <persistentDataPath>/ExternalFile/Data/abc.android.unity3d, with the platform part fixed
		// to android.
		abExtension = ".android" + abExtension;

		Ret_Path = GetResourceFullPath(a_path) + abExtension;
		return Ret_Path;
	}

	/// <summary>
	/// 置換テーブルの固有拡張子を追加
	/// </summary>
	private string ReplaceTableDataPath(string a_path)
	{
		string Ret_Path = string.Empty;

		// 拡張子を追加してくる
		string abExtension = ".enc";
		// Example: ExternalFile/Data/abc becomes <persistentDataPath>/ExternalFile/Data/abc.enc,
		// the file that LoadOutSideFile reads.
		Ret_Path = GetResourceFullPath(a_path) + abExtension;
		return Ret_Path;
	}

	public static string GetResourceFullPath(string a_path) {
		string Ret_Path = string.Empty;
		
		Ret_Path = Application.persistentDataPath + "/" + a_path;
		return Ret_Path;
	}
	
	
	IEnumerator ResourceDLToAssetLoadAsync(
		string a_filePath,
		int a_index,
		bool a_bIsAssetBundle,
		bool a_bIsTable,
		string a_assetName=null)
	{
		// Set first so that AssetLoadAsync queues further misses instead of starting a second
		// coroutine. Every exit below clears it again.
		m_bDLNow = true;

		// ダウンロードマネージャー収得
		CDownloadManager DlMgr = CMonoSingleton<CDownloadManager>.Instance;

		// リソースリスト読み込みしていない場合
		if(!DlMgr.CheckResourceList(CDownloadManager.eDownload_Mode.eDM_NORMAL))
		{
			Debug.Log("ResourceManager:ResourceDLToAssetLoadAsync:LocalResourceList Not Load.");

			// DLリストがあたりまえないので取得指示
			DlMgr.LoadLocalResourceList(CDownloadManager.eDownload_Mode.eDM_NORMAL);
			// Waits a frame, then polls the download manager each frame until it reports the end.
			// A list load error ends the coroutine and drops every queued request.
			yield return 0;

			// 処理が終わるまで待つ
			while(!DlMgr.IsEnd())
			{
				yield return 0;
			}
			
			// 読み込みリスト取得のエラー
			if(DlMgr.GetFileErrorType() != CDownloadManager.eFile_Error_Type.eError_None)
			{
				Debug.LogError("ResourceManager:ResourceDLToAssetLoadAsync:LocalResourceList Load Error.");
				Debug.LogError("ResourceManager:ResourceDLToAssetLoadAsync:ErrorType=" + DlMgr.GetFileErrorType());

				m_DLList.Clear();	// DL中は止める
				m_bDLNow = false;

				yield break;
			}
		}
		
		// リストの処理は終わるまで続ける
		while(m_DLList.Count != 0)
		{
			//// データチェック
			stLoadAsyncData data = m_DLList[0];

			Debug.Log("ResourceManager:ResourceDLToAssetLoadAsync:stLoadAsyncData data.m_FilePath=" + data.m_FilePath);

			// ダウンロードリトライカウント確認
			if(data.m_RetryCnt >= kASSETBUNDLE_DOWNLOAD_RETRY_MAX)
			{
				Debug.LogError("ResourceManager:Download " + kASSETBUNDLE_DOWNLOAD_RETRY_MAX + " Times Retry.");
				Debug.LogError("ResourceManager:Check File:" + data.m_FilePath );

				////----------DL中断即時処理----------

				// ダウンロードエラー通知
				CMonoSingleton<CDownloadManagerMonitor>.Instance.SetForceError();

				////----------DL中断即時処理----------

				m_DLList.Clear();	// DL中は止める
				m_bDLNow = false;

				yield break;
			}

			// ファイルパス生成
			string filePath = string.Empty;
			// Builds the same on-disk path that AssetLoadAsync looks for. Entries that are neither
			// bundles nor tables are checked by their raw path.
			if(data.m_bIsAssetBundle) {
				filePath = ReplaceAssetBundlePath(data.m_FilePath);
			}
			else if(data.m_bIsTable) {
				filePath = ReplaceTableDataPath(data.m_FilePath);
			}
			else {
				filePath  = data.m_FilePath;
			}
			
			// ファイルが存在しているかどうか
			if(!CHTLoadResourceManager.GetInstance().FileExists(filePath,"CResourceManager::ResourceDLToAssetLoadAsync()"))
			{
				List<string> dl_path = new List<string>();
				dl_path.Add(data.m_FilePath);

				// The download manager gets the relative path without the persistent folder or
				// suffix.
				DlMgr.DownloadResourceFromLocal(CDownloadManager.eDownload_Mode.eDM_NORMAL,dl_path);
				yield return 0;

				while(!DlMgr.IsEnd())
				{
					yield return 0;
				}

				// エラー確認
				if(DlMgr.IsStopError()
				|| DlMgr.GetFileErrorType() != CDownloadManager.eFile_Error_Type.eError_None)
				{
					Debug.LogError("ResourceManager:ResourceDLToAssetLoadAsync:DownloadResourceFromLocal Error.");
					Debug.LogError("ResourceManager:ResourceDLToAssetLoadAsync:StopErrorType=" + DlMgr.GetFileErrorType());

					m_DLList.Clear();	// DL中は止める
					m_bDLNow = false;

					yield break;
				}
			}
			else
			{
				// A file already present is not downloaded again, and the load is simply repeated.
				Debug.LogError("ResourceManager:ResourceDLToAssetLoadAsync:file exist. filepath=" + filePath);
			}
			
			// DLが終わったので再度読み込み
			AssetLoadAsync(data.m_FilePath,data.m_Index,data.m_bIsAssetBundle,data.m_bIsTable,data.m_AssetName,data.m_RetryCnt+1);
			// 要素削除
			m_DLList.Remove(data);

			// The head was removed only after the repeated call, which may have appended a
			// follow-up entry with a higher retry count. The loop handles that entry when it comes
			// to the front.
			Debug.Log("ResourceManager:ResourceDLToAssetLoadAsync:m_DLList.Count=" + m_DLList.Count);
		}
		
		// DL完了
		m_bDLNow = false;
	}

	/// <summary>
	/// True while the download coroutine is running.
	/// </summary>
	public bool IsDownloadNow()
	{
		return m_bDLNow;
	}

	// ==================================================
	// [アセットバンドル管理バッファ定義]
	private struct stBUNDLE_DATA
	{
		/// <summary>
		/// An entry with m_bUse false is free. m_BundlePath is the full persistent path that
		/// FindAssetBundle matches.
		/// </summary>
		public AssetBundle m_Bundle;
		public string m_BundlePath;
		public bool m_bUse;
	}

	// ==================================================
	// [データ管理バッファ定義]
	public class stDATA
	{
		/// <summary>
		/// The load is carried by m_resReq, m_AssetData.m_AssetReq or m_TableData, and IsLoadEnd,
		/// GetData and UnloadProc check them in that order.
		/// </summary>
		public ResourceRequest m_resReq;
		public stASSET_DATA m_AssetData;
		public string m_TableData;
		public bool m_bUse;
		public int m_iDataID;
		public int m_iCategoryID;
		/// <summary>
		/// Number of Load calls that share this slot. IsLoadEndAll treats 0 as idle.
		/// </summary>
		public int m_iUseCount;

		public stDATA()
		{
			// m_BundleID is left at 0 here, and OnInitialize sets it to -1 for each slot.
			m_AssetData = new stASSET_DATA();
			m_bUse = false;
		}
	}

	public struct stASSET_DATA
	{
		public AssetBundleRequest m_AssetReq;
		/// <summary>
		/// Index into the bundle table, or -1 for none.
		/// </summary>
		public int m_BundleID;
	}

	// ==================================================
	// [カテゴリ管理バッファ定義]
	private struct stCATEGORY_DATA
	{
		/// <summary>
		/// A null m_List means the category list has not been loaded.
		/// </summary>
		public TextAsset m_List;
		public AssetBundle m_Bundle;
	}

	// ==================================================
	// [Async管理構造体]
	public struct stLoadAsyncData
	{
		public string m_FilePath;
		public int m_Index;
		public bool m_bIsAssetBundle;
		public bool m_bIsTable;
		public string m_AssetName;
		/// <summary>
		/// Number of download rounds this request has already gone through.
		/// </summary>
		public int m_RetryCnt;
	}
}
