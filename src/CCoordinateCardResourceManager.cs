/*
 * Caches card images on disk and in a fixed pool of 20 memory slots, and hands callers a slot
 * index to read a texture or raw bytes from. Remote images are fetched by coroutines that SaveURL
 * or SaveURLFriend start, and are written under the temporary cache "Capture" folder. m_KeyCode
 * tracks each download until it ends, so IsEndSaveURL can report completion. Load and LoadBinary
 * map a set and character pair, or a friend id, to a file name, claim a slot and fill it from that
 * file. Slots stay occupied until Release or AllRelease destroys the texture and clears the slot's
 * tags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class CCoordinateCardResourceManager : CMonoSingleton<CCoordinateCardResourceManager>{
		/// <summary>
		/// Every saved and looked-up file name begins with this prefix; DeleteMatchFile also uses
		/// it to find a user's downloaded files.
		/// </summary>
		private const string kFILE_HEADER="SSD_Photo_";		//キャプチャファイルのプレフィックス
		private const int kCARD_MAX=20;					//最大のX　プレイヤーアイコン＋カード(7)	9(文字プラス)
		private const int kSCREEN_DEF_WIDTH = 1136;			//キャプチャ画像の判定基準横幅
		private const int kSCREEN_DEF_HEIGHT= 640;			//キャプチャ画像の判定基準縦幅
		private const eDATA_TYPE kDEF_DATA_TYPE=eDATA_TYPE.eWEBP;
		public  enum eDATA_TYPE{
				eNONE=0,
		ePNG,
		eJPG,
		eWEBP,
		}

		/// <summary>
		/// One pool slot. m_bUse marks it taken so SearchIdx skips it. The duplicate checks compare
		/// m_iSetId and m_iMstChrId, or m_sFriendId, and these reset to -1 and the empty string on
		/// release. Load fills m_Tex and LoadBinary fills m_Bin.
		/// </summary>
		public class CCoordinateCardData{
				public Texture2D m_Tex;	//ジャケ画像
				public byte[] m_Bin;
				public bool m_bLoad;	//読み込みの判定
				public bool m_bUse;	//使用中の判定
				public int m_iSetId=-1;
				public int m_iMstChrId=-1;
				public string m_sFriendId=string.Empty;
		}
		CCoordinateCardData[] m_Data=new CCoordinateCardData[kCARD_MAX];

		/// <summary>
		/// An id is added before its download coroutine starts and removed when that coroutine
		/// ends, whether or not any bytes arrived.
		/// </summary>
		List<string> m_KeyCode=new List<string>();//保存中のユーザーID

		// Use this for initialization
		void Start () {
				// Every slot object is created here; until Start runs the array holds only nulls,
				// and any slot access fails.
				for (int i=0; i<m_Data.Length; ++i) {
						m_Data [i] = new CCoordinateCardData ();
				}
		}

		/// <summary>
		/// A negative index, as returned by a failed Load, makes this return true.
		/// </summary>
		public bool isLoadEnd(int a_iIdx)
		{
				bool flag = true;
				if (a_iIdx > -1) {
						flag=m_Data [a_iIdx].m_bLoad;
				}
			return flag;
		}

		/// <summary>
		/// Returns the first slot not in use, or -1 when all 20 are taken.
		/// </summary>
		private int SearchIdx()
		{
				int idx = -1;
				for (int i=0; i<m_Data.Length; ++i) {
						if (m_Data [i].m_bUse == false) {
								idx = i;
								break;
						}
				}
				return idx;
		}

	/// <summary>
	/// Writes the bytes into the capture folder and creates the folder when it is absent. The
	/// combined path is normalized and must still lie under the folder; a name such as "../x"
	/// resolves outside it, so the write is skipped and an error is logged.
	/// </summary>
	public  void Save(string a_FileName, byte[] a_Data){
			string path = CMonoSingleton<CCoordinateCardResourceManager>.Instance.DirPath ();
			string base_path = System.IO.Path.GetFullPath(path);
			string full_path = System.IO.Path.GetFullPath(path + a_FileName);
			if(!full_path.StartsWith(base_path, System.StringComparison.Ordinal)){
					Debug.LogError("[CCoordinateCardResourceManager] Invalid File Name!:"+a_FileName);
					return;
			}
			if(!CHTLoadResourceManager.GetInstance().DirectoryExists(path,
			          "CCoordinateCardResourceManager::Save()")){
					//キャプチャディレクトリ作成
					CHTLoadResourceManager.GetInstance().DirectoryCreateDirectory(path,
					           "CCoordinateCardResourceManager::Save()");
			}


		CHTLoadResourceManager.GetInstance().FileWriteAllBytes(path+a_FileName,a_Data ,
		          "CCoordinateCardResourceManager::Save()");
	}

		/// <summary>
		/// Encodes the texture in the chosen format and saves it with that format's extension
		/// appended, so a_FileName is passed without an extension.
		/// </summary>
		public void Save(string a_FileName , Texture2D a_Tex,eDATA_TYPE a_Type=kDEF_DATA_TYPE){
				byte[] tex=null;
				string ext=GetFileExt(a_Type);
				if(a_Type==eDATA_TYPE.ePNG){
						tex=a_Tex.EncodeToPNG();
				}
				if (a_Type == eDATA_TYPE.eJPG) {
						tex=a_Tex.EncodeToJPG();
				}
				if (a_Type == eDATA_TYPE.eWEBP) {
						WebP.Error error;
						tex=WebP.Texture2DExt.EncodeToWebP(a_Tex,20,out error);
						if(error!=WebP.Error.Success){
								Debug.LogError("ERROR: EncodeToWebP");
						}
				}
		
				Save(a_FileName+ext ,tex);
		}

		/// <summary>
		/// Loads the card for a set and character into a slot and returns the slot index, or -1. A
		/// slot already tagged with this pair is reused, and if that slot is still in use it is
		/// returned as it is, without reading the file again. Otherwise the first free slot is
		/// claimed.
		/// </summary>
		public int Load(int a_iSetNum,int a_mst_character_id,eDATA_TYPE a_eType=kDEF_DATA_TYPE){
				int idx = -1;
				string Path=GetFullPath(a_iSetNum,a_mst_character_id , a_eType);
				idx = CheckPlayerDupeId(a_iSetNum, a_mst_character_id);

				if(idx == -1){
					//重複ロード回避のためにロード前に確保
					idx = SearchIdx();
				}

				if( (idx != -1) &&
				   (!m_Data[idx].m_bUse) && 
				   (Load(Path,idx,a_eType)==false) ){
						idx = -1;
				}
				// The tags are written after loading because the Release inside the load clears
				// them; they also let the next call for the same pair find this slot.
				if(idx != -1){
						m_Data[idx].m_iSetId = a_iSetNum;
						m_Data[idx].m_iMstChrId = a_mst_character_id;
				}
				return idx;
		}

		/// <summary>
		/// The requested name is the header plus the friend id, but downloads are saved as header,
		/// id, '_' and hash, so the file actually read is found through GetMatchFilePath's prefix
		/// match.
		/// </summary>
		public int Load(string a_FriendID,eDATA_TYPE a_eType=kDEF_DATA_TYPE){
				int idx = -1;
				string Path=GetFullPath(a_FriendID, a_eType);
				idx = CheckFriendDupeId(a_FriendID);
				if(idx == -1){
						//重複ロード回避のためにロード前に確保
						idx = SearchIdx();
				}

				if( (idx != -1) && (!m_Data[idx].m_bUse) ){
						if(Load(Path,idx,a_eType)==false){
								idx = -1;
						}else if( idx != -1){
								m_Data[idx].m_sFriendId = a_FriendID;
						}
				}
				return idx;
		}

		/// <summary>
		/// Reads the resolved file into slot a_iIdx as a texture. The slot is released first, which
		/// destroys any previous texture and clears its tags. A missing file leaves the slot
		/// untouched and returns false. A WebP decode error or exception is only logged: the slot
		/// stays marked loaded and in use, and the method returns true.
		/// </summary>
		public bool Load(string a_sPath,int a_iIdx , eDATA_TYPE a_eType){
				string sPath=GetMatchFilePath(a_sPath);
				bool flag=false;
				if( CHTLoadResourceManager.GetInstance().FileExists(sPath, 
     				     "CCoordinateCardResourceManager::Load()") ){
						byte[] data = CHTLoadResourceManager.GetInstance().BinaryReadFromPath(sPath,
								"CCoordinateCardResourceManager::Load()");
						if(a_iIdx > -1){
								Release(a_iIdx);
						}

						if(a_iIdx == -1){
								Debug.LogError("[CCoordinateCardResourceManager] Load Error!");
								return false;
						}
						m_Data[a_iIdx].m_bLoad = true;
						m_Data[a_iIdx].m_bUse = true;
						if(a_eType == eDATA_TYPE.eWEBP){
								WebP.Error error;
								try{
										m_Data[a_iIdx].m_Tex = WebP.Texture2DExt.CreateTexture2DFromWebP (data,false,false,out error);
								}catch(System.Exception e){
										Debug.Log(e.ToString());
										error=WebP.Error.BadData;
								}

								if(error!=WebP.Error.Success){
										Debug.LogError("[CCoordinateCardResourceManager] WebP Create Error!:"+(int)error);
								}
						}else{
							// The starting size is only a placeholder, because LoadImage resizes
							// the texture to the decoded PNG or JPG.
							m_Data[a_iIdx].m_Tex = new Texture2D(kSCREEN_DEF_WIDTH , kSCREEN_DEF_HEIGHT);
							m_Data[a_iIdx].m_Tex.LoadImage(data);
						}
						flag = true;
				}else{
						Debug.LogWarning("[CCoordinateCardResourceManager] Target File Not Found!:"+sPath);
				}
				return flag;
		}

		/// <summary>
		/// Works like Load but keeps the raw file bytes in m_Bin for GetBinary or
		/// GetBinaryToBase64. It does not look for a slot already tagged with this pair and always
		/// takes the first free one. When no slot is free, -1 reaches LoadBinary, which logs an
		/// error if the file exists and returns false.
		/// </summary>
		public int LoadBinary(int a_iSetNum,int a_mst_character_id,eDATA_TYPE a_eType=kDEF_DATA_TYPE){
				int idx = -1;
				string Path=GetFullPath(a_iSetNum,a_mst_character_id , a_eType);
				idx = SearchIdx();
				if(LoadBinary(Path,idx,a_eType)==false){
					idx = -1;
				}else if( idx != -1){
					m_Data[idx].m_iSetId = a_iSetNum;
					m_Data[idx].m_iMstChrId = a_mst_character_id;
				}
				return idx;
		}

		/// <summary>
		/// Reads exactly the path given, with no prefix matching.
		/// </summary>
		public bool LoadBinary(string a_sPath,int a_iIdx , eDATA_TYPE a_eType){
				bool flag=false;
				if( CHTLoadResourceManager.GetInstance().FileExists(a_sPath, 
				                                                    "CCoordinateCardResourceManager::LoadBinary()") ){
						byte[] data = CHTLoadResourceManager.GetInstance().BinaryReadFromPath(a_sPath,
						        "CCoordinateCardResourceManager::LoadBinary()");
						if(a_iIdx > -1){
								Release(a_iIdx);
						}
						
						if(a_iIdx == -1){
								Debug.LogError("[CCoordinateCardResourceManager] Load Error!");
								return false;
						}
						m_Data[a_iIdx].m_bLoad = true;
						m_Data[a_iIdx].m_bUse = true;
						m_Data[a_iIdx].m_Bin = data;
						
						flag = true;
				}else{
						Debug.LogWarning("[CCoordinateCardResourceManager] Target File Not Found!:"+a_sPath);
				}
				return flag;
		}

		/// <summary>
		/// True once no download is pending.
		/// </summary>
		public bool IsEndSaveURL(){
						return m_KeyCode.Count == 0;
		}

		/// <summary>
		/// True when no pending download belongs to this user id.
		/// </summary>
		public bool IsEndSaveURL(string a_user_id){
			foreach(string code in m_KeyCode)
			{
				if(code == a_user_id)
				{
					return false;
				}
			}
			return true;
		}

		//コーディを保存する
		public void SaveURL(){
			foreach(CAsCoordinateImage img in CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetCoordinateImage()){
					SaveURL(img);
			}
		}
		//コーディを保存する
		public void SaveURL(CAsCoordinateImage a_Image){
				// Starts a download for one coordinate image unless a cached file for its current
				// URL is already present.
				if(a_Image==null){
						return;
				}
				
				if(string.IsNullOrEmpty(a_Image.image_url)){
						return;
				}
				
				// DeleteMatchFile returns true when a file for this user and hash already exists,
				// so only a missing or changed image is downloaded; it also deletes older files
				// for the same user. The user id is the part of key before the first '_': key
				// "12_3" gives "12".
				if(!DeleteMatchFile(a_Image)){
						string[] user_responce = a_Image.key.Split('_');
						string hash = GetURLHash(a_Image.image_url);
						m_KeyCode.Add(user_responce[0]);

						StartCoroutine(DownloadURL(a_Image.image_url, user_responce[0],hash));
				}
		}
		//フレンドのコーディを保存する
		public void SaveURLFriend(){
				foreach(CAsGetMyFriend img in CMonoSingleton<CParamManager>.Instance.m_FriendParam.GetMyFriendData()){
						SaveURLFriend(img);
				}
		}
		//コーディを保存する
		public void SaveURLFriend(CAsGetMyFriend a_Friend){
				// Friend counterpart of SaveURL, with the friend's id as the user id.
				if(a_Friend==null){
						return;
				}
				
				if(string.IsNullOrEmpty(a_Friend.image_url)){
						return;
				}
				
				if(!DeleteMatchFile(a_Friend)){
						string user_responce = a_Friend.id;
						string hash = GetURLHash(a_Friend.image_url);
						m_KeyCode.Add(user_responce);
						
						StartCoroutine(DownloadURL(a_Friend.image_url, user_responce,hash));
				}
		}

		private string GetURLHash(string a_url)
		{
			string user_responce = string.Empty;
			//------コーデ保存-----
			string [] file_names;
			//これが無いとGMOのフレームワークがダウンロードして正しいかダウンロード申請を出してしまう
			int idx = a_url.LastIndexOf("file_name=");
			string fileName = string.Empty;
			if(idx == -1)
			{
				idx = a_url.LastIndexOf("/");
				fileName = a_url.Substring(idx+1);
				file_names = fileName.Split('.');
				user_responce = file_names[0];
			}
			else
			{
				//不要な文字を削る
				fileName = a_url.Substring (idx);
				user_responce = fileName.Replace ("file_name=", string.Empty);
			}
			//------コーデ保存-----
			return user_responce;
		}
		
		/// <summary>
		/// Waits for the request, then saves the body as header, id, '_', hash and ".webp", which
		/// is the name DeleteMatchFile later looks for. An empty body writes nothing, but the id is
		/// still removed. Remove drops only the first matching entry, so two pending downloads for
		/// one id need two removals.
		/// </summary>
		private IEnumerator DownloadURL(string url,string a_user_id,string a_hash) {
				WWW www = new WWW(url);
				// www.bytes を参照する際まで実行が待機される
				yield return www;
				string name = a_user_id+"_"+a_hash;
				string fullName=kFILE_HEADER+name+GetFileExt(eDATA_TYPE.eWEBP);

				if(www.bytes.Length>0){
						//取得したデータの保存
						Save ( fullName , www.bytes);				
				}
				m_KeyCode.Remove(a_user_id);
		}
		
		/// <summary>
		/// Resolves a requested path to an existing file in the same folder. The base name is the
		/// requested file name up to its first dot, and a file matches when its name without
		/// extension equals the base or starts with base plus '_'. For "SSD_Photo_77.webp" the file
		/// "SSD_Photo_77_abc.webp" matches. The first match in listing order wins; with no match,
		/// or no folder, the requested path is returned unchanged.
		/// </summary>
		private  string GetMatchFilePath(string a_sPath){
				string FullPath = a_sPath;
				int Idx = a_sPath.LastIndexOf("/");
				string DirPath = a_sPath.Substring(0 , Idx);
				if(CHTLoadResourceManager.GetInstance().DirectoryExists(DirPath, 
				                                                        "CCoordinateCardResourceManager::GetMatchFilePath()") ){
						string[] iDirFiles = CHTLoadResourceManager.GetInstance().DirectoryGetFiles(DirPath,
						                                                                            "CCoordinateCardResourceManager::GetMatchFilePath()");
						if(iDirFiles != null){
								string FileNameExt = a_sPath.Substring(Idx+1);
								string[] FileExt = FileNameExt.Split('.');
								
								foreach(string f in iDirFiles){
										// The file name must equal the base name or start with the
										// base name followed by '_'.
										string fname = System.IO.Path.GetFileName(f);
										if(System.IO.Path.GetFileNameWithoutExtension(f) == FileExt[0] ||
										   fname.StartsWith(FileExt[0] + "_", System.StringComparison.Ordinal)){
												//見つかった
												FullPath = f;
												break;
										}
								}
						}
				}
				return FullPath;
		}

		private bool DeleteMatchFile(CAsCoordinateImage a_CoordinateImage){
				string[] user_responce = a_CoordinateImage.key.Split('_');
				string hash = GetURLHash(a_CoordinateImage.image_url);

				return DeleteMatchFile(user_responce[0],hash);
		}

		private bool DeleteMatchFile(CAsGetMyFriend a_Friend){
				string user_responce = a_Friend.id;
				string hash = GetURLHash(a_Friend.image_url);
				
				return DeleteMatchFile(user_responce,hash);
		}

		/// <summary>
		/// Returns false when the capture folder does not exist. Otherwise it scans for files named
		/// header plus user id plus '_'. A file whose path contains the exact expected name is kept
		/// and makes the result true, and every other file for that user is deleted.
		/// </summary>
		private bool DeleteMatchFile(string a_user_id , string a_hash){
				bool flag=false;
				string DirPath = CMonoSingleton<CCoordinateCardResourceManager>.Instance.DirPath ();
				if(!CHTLoadResourceManager.GetInstance().DirectoryExists(DirPath, 
				                                                        "CCoordinateCardResourceManager::DeleteMatchFile()") ){
						return flag;
				}

				string name = a_user_id+"_"+a_hash;
				string fullName=kFILE_HEADER+name+GetFileExt(eDATA_TYPE.eWEBP);
				//重複データを削除する
				string[] iDirFiles = CHTLoadResourceManager.GetInstance().DirectoryGetFiles(DirPath,
				                                                                            "CCoordinateCardResourceManager::DeleteMatchFile()");
				if(iDirFiles != null){
						
						foreach(string f in iDirFiles){
								// Only files named with the header and this exact user id followed
								// by '_' are matched.
								string fname = System.IO.Path.GetFileName(f);
								if(fname.StartsWith(kFILE_HEADER + a_user_id + "_", System.StringComparison.Ordinal)){
										//見つかった
										if(f.Contains(fullName)){
											//同一ファイルは削除無し
												flag = true;
										}else{
											//別のユーザーが見つかったので削除
												File.Delete(f);
										}
								}
						}
				}
				return flag;
		}

		/// <summary>
		/// Linear search for a slot tagged with this pair, whether in use or not; returns -1 when
		/// there is none.
		/// </summary>
		private int CheckPlayerDupeId(int a_iSetNum,int a_mst_character_id) {
				int idx = -1;
				for(int i=0;i<m_Data.Length;++i){
						if ( (m_Data [i].m_iSetId == a_iSetNum)&&
						    (m_Data [i].m_iMstChrId == a_mst_character_id)) {
								idx = i;
								break;
						}
				}
				return idx;
		}

		/// <summary>
		/// Free slots hold the empty string, so an empty friend id finds the first free slot.
		/// </summary>
		private int CheckFriendDupeId(string a_sFriendID) {
			int idx = -1;
			for(int i=0;i<m_Data.Length;++i){
				if ( (m_Data [i].m_sFriendId == a_sFriendID) ) {
					idx = i;
					break;
				}
			}
			return idx;
		}

	//使う時はReleaseにDestroyが必須
	public Texture GetTexture(int a_iIdx)
	{
			Texture data=null;
			if (a_iIdx > -1) {
				data = m_Data [a_iIdx].m_Tex;
			}
			return data;
	}

	/// <summary>
	/// Returns the texture's pixel data in the texture's own format.
	/// </summary>
	public byte[] GetRawTextureData(int a_iIdx){
			byte[] data=null;
			if (a_iIdx > -1) {
					data = m_Data [a_iIdx].m_Tex.GetRawTextureData();
			}
			return data;
	}
	
	public byte[] GetBinary(int a_iIdx)
	{
			byte[] data=null;
			if (a_iIdx > -1) {
				data = m_Data [a_iIdx].m_Bin;
			}
			return data;
	}

	/// <summary>
	/// Returns an empty string when the slot has no binary or the index is negative.
	/// </summary>
	public string GetBinaryToBase64(int a_iIdx){
			byte[] data=GetBinary(a_iIdx);
			string Base64=string.Empty;
			if(data!=null){
					Base64=System.Convert.ToBase64String(data);
			}
			return Base64;
	}

	/// <summary>
	/// The path ends in '/' so a file name can be appended to it directly.
	/// </summary>
	public string DirPath(){
			string FilePath = UnityEngine.Application.temporaryCachePath+"/"+"Capture"+"/";
			return FilePath;
	}

	/// <summary>
	/// Set and character are zero-padded to two digits: set 3 and character 7 with WebP give
	/// "SSD_Photo_03_07.webp". Values of 100 or more keep all their digits.
	/// </summary>
	public string GetFileName(int a_iSetNum,int a_mst_character_id,eDATA_TYPE a_Type){
			string FileName = kFILE_HEADER + a_iSetNum.ToString("D2") + "_" + a_mst_character_id.ToString("D2");
			
			string Ext=GetFileExt(a_Type);
			string Path=FileName+Ext;
			return Path;
	}

	public string GetFileName(string a_sFriendID,eDATA_TYPE a_Type){
			string FileName = kFILE_HEADER + a_sFriendID;
			
			string Ext=GetFileExt(a_Type);
			string Path=FileName+Ext;
			return Path;
	}

	/// <summary>
	/// eNONE gives an empty extension.
	/// </summary>
	private string GetFileExt(eDATA_TYPE a_Type){
			string Ext=string.Empty;
			if(a_Type==eDATA_TYPE.ePNG){
					Ext=".png";
			}
			if(a_Type==eDATA_TYPE.eJPG){
					Ext=".jpg";
			}
			if(a_Type==eDATA_TYPE.eWEBP){
					Ext=".webp";
			}
			return Ext;
	}

	public string GetFullPath(int a_iSetNum,int a_mst_character_id,eDATA_TYPE a_Type){
			string FilePath = DirPath();
			string FileName = GetFileName(a_iSetNum,a_mst_character_id,a_Type);
			string Path=FilePath+FileName;
			return Path;
	}

	public string GetFullPath(string a_sFriendID,eDATA_TYPE a_Type){
			string FilePath = DirPath();
			string FileName = GetFileName(a_sFriendID,a_Type);
			string Path=FilePath+FileName;
			return Path;
	}

	/// <summary>
	/// Destroys the slot's texture and clears its flags and tags so SearchIdx can hand the slot out
	/// again; negative indices are ignored.
	/// </summary>
	public void Release(int a_iIdx){
			if (a_iIdx > -1) {
				m_Data [a_iIdx].m_bLoad = false;
				if (m_Data [a_iIdx].m_Tex != null) {
						Destroy (m_Data [a_iIdx].m_Tex);
				}
				m_Data [a_iIdx].m_Tex = null;
				m_Data [a_iIdx].m_Bin = null;
				m_Data [a_iIdx].m_bUse = false;
				m_Data [a_iIdx].m_iMstChrId = -1;
				m_Data [a_iIdx].m_iSetId = -1;
				m_Data [a_iIdx].m_sFriendId = string.Empty;
			}
	}

	/// <summary>
	/// Only slots that are in use are released.
	/// </summary>
	public void AllRelease(){
			for (int i=0; i<m_Data.Length; ++i) {
					if (m_Data [i].m_bUse) {
						Release (i);
					}
			}
	}
}
