using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

using UnityEngine;

using CielaSpike;

/// <summary>
/// ダウンロードを管理するクラス.
/// </summary>
public class CDownloadManager : CMonoSingleton<CDownloadManager>
{
    /* const */

    //----サーバーリストからの情報を取得するための識別子情報群----//
    public enum EResourceDataTypeCode
    {
        Normal,
        AssetBundle,
    };

    //-------------------------------------------------------------//

    //----取得するファイルがどんなデータ種目に該当するか情報群------//
    public enum eResourceType
    {
        eNormal,        /// 一般のデータ
        eSound,         /// サウンドデータ
        eVoice,         /// ボイスデータ
        eHtml,          /// つうちデータ
        eFileList,      /// ファイルリストデータ
        eMax            ///
    };
    //-------------------------------------------------------------//

    //----ダウンロードファイル識別文字群----//
    private const string kSOUND_IDENTIFICATION = "sound/";
    private const string kVOICE_IDENTIFICATION = "voice/";
    private const string kHTML_IDENTIFICATION = "html/";
    private const string kFILELIST_IDENTIFICATION = "Data/FileList/";
    private const string kANDROID_IDENTIFICATION = "android/";
    private const string kIOS_IDENTIFICATION = "ios/";
    //-------------------------------------------//
    //----フォルダ規定文字群----//
    private const string kSOUND_SAVE_DIR = "Sound/External/";               //ディレクトリを規定するための文字群
    private const string kVOICE_SAVE_DIR = "Sound/External/Voice/";
    private const string kHTML_SAVE_DIR = "Html/";
    private const string kFILELIST_SAVE_DIR = "Data/FileList/";
    //-------------------------//
    //----ダウンロードファイル種類----//

    public enum eDownload_Mode
    {
        eDM_NORMAL          = 0,
        eDM_VOICE           = 1,
        eDM_FIRSTGAME       = 2,
        eDM_PROLOGUEEND     = 3,
        eDM_MAX             = 4,
        eDM_NUM             = eDM_MAX
    };
    //-------------------------------//

    //----画面制御文字郡----//
    private enum eDownload_State
    {
        eDS_NONE = 0,
        eDS_NEW,
        eDS_UPDATE,
        eDS_DELETE,
        eDS_MAX
    };

    // ファイルエラー
    public enum eFile_Error_Type
    {
        eError_FailSaveResourceList		= 0,
        eError_FailLoadResourceList     = 1,
        eError_FailSaveBinary			= 2,
        eError_FailSaveResource			= 3,
        eError_Max						= 4,
        eError_None		                = -1
    }

    // リソースリスト一時保存数
    private const int kTEMP_RESOURCELIST_SAVECOUNT = 500;
    
    // リソースリスト初期化バイト数．サイズ値を超えると保存する．
    private const int kLOCALLIST_SAVE_BYTE_SIZE = 100000000;


    /*===========	以下からは保存先パス指定クラス   ============<CSaveDirectoryPathList>
     *　CSaveDirectoryPathList（クラス）クラス
     *
     *	概　要：
     *	ダウンロードしたデータを保存する場所を示す静的文字列データ群.
     *===============================================================================*/
    public class CSaveDirectoryPathList
    {
        public string m_ResourceSaveDirectoryPath;
        public string m_SoundSaveDirectoryPath;
        public string m_VoiceSaveDirectoryPath;
        public string m_HtmlSaveDirectoryPath;
        public string m_FileListSaveDirectoryPath;

        /* :関数::備考==========
         * Construction
         */
        public CSaveDirectoryPathList()
        {
        }

        /* :関数::備考==========
         * リソースの保存先パスを返す。
         *
         * Return -> String
         */
        public string GetResourceSaveDirectoryPath()
        {
            return m_ResourceSaveDirectoryPath;
        }
        /* :関数::備考==========
         * サウンドの保存先パスを返す。
         *
         * Return -> String
         */
        public string GetSoundSaveDirectoryPath()
        {
            return m_SoundSaveDirectoryPath;
        }
       
        /* :関数::備考==========
         * ボイスの保存先パスを返す。
         *
         * Return -> String
         */
        public string GetVoiceSaveDirectoryPath()
        {
            return m_VoiceSaveDirectoryPath;
        }
       
        /* :関数::備考==========
         * Htmlの保存先パスを返す。
         *
         * Return -> String
         */
        public string GetHtmlSaveDirectoryPath()
        {
            return m_HtmlSaveDirectoryPath;
        }

        /* :関数::備考==========
         * ファイルリストの保存先パスを返す。
         *
         * Return -> String
         */
        public string GetFileListSaveDirectoryPath()
        {
            return m_FileListSaveDirectoryPath;
        }

        /* :関数::備考==========
         * 指定したリソース形態に対応した保存先パスを返す。
         *
         * Return -> String
         */
        public string GetFileSaveDirectoryPath(eResourceType a_resourceType)
        {
            string[] path = new string[] { GetResourceSaveDirectoryPath(), GetSoundSaveDirectoryPath(), GetVoiceSaveDirectoryPath(), GetHtmlSaveDirectoryPath(), GetFileListSaveDirectoryPath() };
            return CheckPath(path[(int)a_resourceType]);
        }
    };

    CSaveDirectoryPathList m_saveDirectoryPathList;							//ダウンロードしたデータを保存先パス情報群

    /* :関数::備考==========
 * サーバーリストを初期化するのと　サーバーリストにあるファイル名情報群
 *
 * インナークラス用外部変数
 * m_files >>ResourceDataクラスの変数
 * Return -> なし
 */
    public class CResourceListIOFormat
    {
        /*
         * :変数::備考==========
         * サーバーリストの情報をリナンキ－
         * m_version　＝＝　リストのバージョン
         * m_files　　＝＝　通常は使わない
         * m_files_ab　＝＝　アセットハンドリング用のデータ一覧
         */
        public int version;
        public CResourceData[] files;
        public BCResourceData[] files_ab;

        /* :関数::備考==========
         * 初期化関数
         *
         * インナークラス用外部変数
         * m_version　＝＝　０
         * m_files　　＝＝　Null
         * m_files_ab　＝＝　Null
         *
         * Return -> なし
         */
        public CResourceListIOFormat()
        {
            version = 0;
            files = null;
            files_ab = null;
        }

        /// 引数に与えられたResourceDataInformationを元に、CResourceListIOFormatとして再パッケージ化して返します。
        public CResourceListIOFormat Initialize(CResourceDataInformation in_resourceDataInformation)
        {
            Acquire();
            switch (in_resourceDataInformation.m_typeCode)
            {
                case EResourceDataTypeCode.AssetBundle:
                    files_ab = new BCResourceData[1];
                    files_ab[0] = in_resourceDataInformation.m_resourceData;
                    break;
                case EResourceDataTypeCode.Normal:
                    files = new CResourceData[1];
                    files[0] = (CResourceData)in_resourceDataInformation.m_resourceData;
                    break;
                default:
                    Debug.LogError("Unknown Resource Data Format.");
                    break;
            }
            return this;
        }

        /// null入力を防ぐ為に、0つのサイズのResourceDataで初期化する.
        public CResourceListIOFormat InitializeAsADummy()
        {
            Acquire();
            return this;
        }

        /* :関数::備考==========
         *内部参照メソッドをできるだけ自動化する為のメソッド
         *
         *
         *Return -> 自身を返します。
         */
        public CResourceListIOFormat Acquire()
        {
            if (AcquireFiles() == null)
            {
                return null;
            }
            if (AcquireFilesAB() == null)
            {
                return null;
            }
            return this;
        }
        /* :関数::備考==========
         * サーバーリストの情報参照する為の外部メソッド
         *
         *
         * Return -> 自身を返します。
         */
        public CResourceListIOFormat AcquireFiles()
        {
            if (files != null)
            {
                return this;
            }
            files = new CResourceData[0];
            return this;
        }
        /* :関数::備考==========
         * サーバーリストにアセットハンドリング用のリストを取得する為の外部メソッド
         *
         *
         * Return -> 自身を返します。
         */
        public CResourceListIOFormat AcquireFilesAB()
        {
            if (files_ab != null)
            {
                return this;
            }
            files_ab = new CResourceData[0];
            return this;
        }

        /* :関数::備考==========
         *  CResourceListIOFormatを複製して返します。
         *　インスタンスは新しいものになります。
         *
         *
         *Return -> 複製したCResourceListIOFormatを返します。
         */
        public CResourceListIOFormat Clone()
        {
            CResourceListIOFormat cloned = new CResourceListIOFormat();
            cloned.version = this.version;

            cloned.files = new CResourceData[this.files.Length];
            for (int i = 0; i < this.files.Length; i++)
            {
                cloned.files[i] = this.files[i].Clone();
            }

            cloned.files_ab = new BCResourceData[this.files_ab.Length];
            for (int i = 0; i < this.files_ab.Length; i++)
            {
                cloned.files_ab[i] = this.files_ab[i].CloneBCResourceData();
            }
            return cloned;
        }

        /* :関数::備考==========
         *  サーバーリストのファイル名リストと、リソース以外のファイルリストもともに配列にまとめて返します。
         *
         *
         *Return -> ResourceDataを複数取得(Individual含む)
         */
        public BCResourceData[] GetLinkingFiles()
        {
            Acquire();
            List<BCResourceData> list = new List<BCResourceData>();
            list.AddRange(files);
            list.AddRange(files_ab);
            return list.ToArray();
        }

        /// サーバーリストのファイル名リストと、リソース以外のファイルリストもともに配列にまとめて返します.
        public CResourceDataInformation[] GetLinkingFilesInformation()
        {
            Acquire();
            var info_list = new List<CResourceDataInformation>();
            foreach (var resource_data in files)
            {
                info_list.Add(new CResourceDataInformation(EResourceDataTypeCode.Normal, resource_data));
            }
            foreach (var resource_data_ab in files_ab)
            {
                info_list.Add(new CResourceDataInformation(EResourceDataTypeCode.AssetBundle, resource_data_ab));
            }
            return info_list.ToArray();
        }
    }
    public class CResourceList
    {
        protected CResourceListIOFormat m_basedIOFormat;
        protected CSaveDirectoryPathList m_saveDirectoryPathList = null;


        public int version;
        protected CResourceDataInformation[] file;

        public CResourceList()
        {
        }

        /// リソースのリストを初期化する.
        public CResourceList Initialize(CResourceListIOFormat in_basedIOFormat, CSaveDirectoryPathList in_saveDirectoryPathList)
        {
            m_basedIOFormat = in_basedIOFormat;
            m_saveDirectoryPathList = in_saveDirectoryPathList;
            version = m_basedIOFormat.version;
            SetFileList(m_basedIOFormat.GetLinkingFilesInformation());
            Sort();
            return this;
        }


        /// リソースの情報一つからリストを作成する.
        public CResourceList Initialize(CResourceDataInformation in_resourceDataInformation, CSaveDirectoryPathList in_saveDirectoryPathList)
        {
            m_basedIOFormat = new CResourceListIOFormat().Initialize(in_resourceDataInformation);
            m_saveDirectoryPathList = in_saveDirectoryPathList;
            version = m_basedIOFormat.version;
            SetFileList(m_basedIOFormat.GetLinkingFilesInformation());
            Sort();
            return this;
        }

        /// リストを厳密に複製する.
        public CResourceList Clone()
        {
            return new CResourceList().Initialize(m_basedIOFormat.Clone(), m_saveDirectoryPathList);
        }

        /// ソートする.
        public CResourceList Sort()
        {
            Array.Sort(file, (CResourceDataInformation a, CResourceDataInformation b) => { return a.m_resourceData.GetFileInitializationName().CompareTo(b.m_resourceData.GetFileInitializationName()); });
            return this;
        }

        /// リソースのリストが有効に初期化されているか判定する.
        public bool IsResourceDatasExist()
        {
            return (file == null) ? false : true;
        }

        /// ファイルリストが有効でない場合のみ，指定したResourceDataInformationのリストで初期化する.
        protected CResourceList AcquireFileList()
        {
            if (file != null)
            {
                return this;
            }
            return SetFileList(m_basedIOFormat.GetLinkingFilesInformation());
        }


        protected CResourceList SetFileList(CResourceDataInformation[] in_file)
        {
            file = in_file;
            return this;
        }

        /// ResourceDataInformationを追加したリストを作成して返す.
        public CResourceList AddResourceData(CResourceDataInformation in_resourceDataInformation)
        {
            List<CResourceDataInformation> file_list = new List<CResourceDataInformation>();
            AddFilesRangeToList(file_list);
            file_list.Add(in_resourceDataInformation);
            file = file_list.ToArray();
            m_basedIOFormat.Acquire();
            if (in_resourceDataInformation.m_typeCode == EResourceDataTypeCode.AssetBundle)
            {
                List<BCResourceData> ab_list = new List<BCResourceData>(m_basedIOFormat.files_ab);
                ab_list.Add(in_resourceDataInformation.m_resourceData);
                m_basedIOFormat.files_ab = ab_list.ToArray();
            }
            else if (in_resourceDataInformation.m_typeCode == EResourceDataTypeCode.Normal)
            {
                List<CResourceData> n_list = new List<CResourceData>(m_basedIOFormat.files);
                n_list.Add((CResourceData)in_resourceDataInformation.m_resourceData);
                m_basedIOFormat.files = n_list.ToArray();
            }
            return this;
        }

        /// リソースのリストの基となっているインスタンスを返す.
        public CResourceListIOFormat GetBasedResourceListIOFormat()
        {
            return m_basedIOFormat;
        }

        /// バージョン情報を返す
        public int GetVersion()
        {
            return version;
        }

        /// 指定したインデックスからのつじつまの合った情報を取得する
        public CResourceDataInformation GetResourceDataInformation(int in_index)
        {
            return file[in_index];
        }

        /// 指定したインデックスからの図式的なbaseのデータを返す
        public BCResourceData GetResourceData(int in_index)
        {
            return GetResourceDataInformation(in_index).m_resourceData;
        }

        /// ファイル数を返します.
        public int GetFileListLength()
        {
            return file.Length;
        }

        /// フォーマットなしのファイル名を返す
        public string GetFormattingFilePath(int in_index)
        {
            return GetResourceData(in_index).GetFormattingFilePath();
        }

        /// 問題のある資源に関する情報リストを返す
        public List<string> GetProblematicResourcePaths()
        {
            var problematicResourcePaths = new List<string>();
            foreach (var resourceDataInformation in file)
            {
                var formattingPath = resourceDataInformation.m_resourceData.GetFormattingFilePath();
                var resource_type = resourceDataInformation.m_resourceData.GetResourceType();
                var save_dir = m_saveDirectoryPathList.GetFileSaveDirectoryPath(resource_type);
                var f_path = save_dir + formattingPath;
                if (!CDownloadManager.IsPathUnderDirectory(save_dir, f_path))
                {
                    continue;
                }
                if (resource_type == eResourceType.eHtml || resource_type == eResourceType.eSound || resource_type == eResourceType.eVoice)
                {
                    resourceDataInformation.m_resourceData.ver = 0;
                    problematicResourcePaths.Add(f_path);
                    continue;
                }
                if (!CHTLoadResourceManager.GetInstance().FileExists(f_path, "CDownloadManager::CheckResourceAndRecovery()"))
                {
                    resourceDataInformation.m_resourceData.ver = 0;
                    problematicResourcePaths.Add(f_path);
                    continue;
                }
                var bytedata = CHTLoadResourceManager.GetInstance().FileReadAllBytes(f_path, "CDownloadManager::CheckResourceAndRecovery()");
                if (bytedata == null)
                {
                    resourceDataInformation.m_resourceData.ver = 0;
                    problematicResourcePaths.Add(f_path);
                    continue;
                }
                var hashStr = CDownloadManager.GetHashCode_Sha1(bytedata);
                if (hashStr != resourceDataInformation.m_resourceData.fl_dlhash)
                {
                    resourceDataInformation.m_resourceData.ver = 0;
                    problematicResourcePaths.Add(f_path);
                    continue;
                }
            }
            return problematicResourcePaths;
        }

        /// テンポラリリストを合成し、指定したデータ群から更新データを取ってくる
        public CResourceList MergeTemporaryResourceListData(List<CResourceList> in_temporaryAppendResourceListData, List<CResourceList> in_temporaryUpdateResourceListData, List<CResourceList> in_temporaryDeleteResourceListData)
        {
            List<CResourceDataInformation> output_list = new List<CResourceDataInformation>();
            AddFilesRangeToList(output_list);
            foreach (CResourceList resourceList in in_temporaryAppendResourceListData)
            {
                foreach (CResourceDataInformation resourceDataInfo in resourceList.file)
                {
                    bool isFound = false;
                    for (int i = 0; i < output_list.Count; ++i)
                    {
                        if (output_list[i].m_resourceData.GetFileInitializationName().CompareTo(resourceDataInfo.m_resourceData.GetFileInitializationName()) == 0)//Merge時に重複する資源のインスタンスを変更する
                        {
                            output_list[i] = resourceDataInfo;
                            isFound = true;
                            break;
                        }
                    }
                    if (!isFound)
                    {
                        output_list.Add(resourceDataInfo);
                    }
                }
            }

            foreach (CResourceList resourceList in in_temporaryUpdateResourceListData)
            {
                foreach (CResourceDataInformation resourceDataInfo in resourceList.file)
                {
                    for (int i = 0; i < output_list.Count; ++i)
                    {
                        if (output_list[i].m_resourceData.GetFileInitializationName().CompareTo(resourceDataInfo.m_resourceData.GetFileInitializationName()) == 0)
                        {
                            output_list[i] = resourceDataInfo;
                            break;
                        }
                    }
                }
            }

            foreach (CResourceList resourceList in in_temporaryDeleteResourceListData)
            {
                foreach (CResourceDataInformation resourceDataInfo in resourceList.file)
                {
                    output_list.Remove(resourceDataInfo);
                }
            }
            file = output_list.ToArray();
            return this;
        }

        /// 現在のリストを指定したリストに格納して返す
        public List<CResourceDataInformation> AddFilesRangeToList(List<CResourceDataInformation> out_data_list)
        {
            out_data_list.AddRange(file);
            return out_data_list;
        }
    }

    /// サーバーリストから一つのDataを厳密に取得する為の構造体
    public class CResourceDataInformation
    {
        public EResourceDataTypeCode m_typeCode;
        public BCResourceData m_resourceData;
        public CResourceDataInformation(EResourceDataTypeCode in_typeCode, BCResourceData in_resourceData)
        {
            m_typeCode = in_typeCode;
            m_resourceData = in_resourceData;
        }
    }

    public class BCResourceData
    {
        public string fl_name;   //参照するファイルの名称

        public int fl_size;  //ダウンロードするファイルの容量
        public string fl_dlhash; //ダウンロードファイルのHash情報
        public int ver;      //リソースのバージョン情報

        public BCResourceData()
        {
            fl_name = string.Empty;
            fl_size = 0;
            fl_dlhash = string.Empty;
            ver = 0;
        }
        public BCResourceData(string in_fl_name, int in_fl_size, string in_fl_dlhash, int in_ver)
        {
            fl_name = in_fl_name;
            fl_size = in_fl_size;
            fl_dlhash = in_fl_dlhash;
            ver = in_ver;
        }

        /// ダウンロードサーバー内にて当該資源を扱う初期化的名称が格納されている変数を返す.
        public virtual string GetFileInitializationName()
        {
            // This file "has no" server-sided initialization.
            string targetFileInitializationName = null;

            if (string.IsNullOrEmpty(targetFileInitializationName))
            {
                return GetFileName();
            }
            else
            {
                return targetFileInitializationName;
            }
        }

        /// ファイル名を返します.
        public virtual string GetFileName()
        {
            return GetOriginalFileName() + ".unity3d";
        }

        /// オリジナルのファイル名を返します.
        protected string GetOriginalFileName()
        {
            return fl_name;
        }

        /// ダウンロード先url用のファイル名を返します．
        public virtual string GetDownloadName()
        {
            // Expect this file to be downloaded via "FileList".
            string targetDownloadName = null;

            if (string.IsNullOrEmpty(targetDownloadName))
            {
                return GetOriginalFileName() + ".zip";
            }
            else
            {
                return targetDownloadName;
            }
        }

        /// 自身を複製して返します.
        public BCResourceData CloneBCResourceData()
        {
            return new BCResourceData(fl_name, fl_size, fl_dlhash, ver);
        }

        /// 書式なしのファイルのパスを返す.
        public string GetFormattingFilePath()
        {
            string path = GetFileName();
            
            // OS削除
            path = path.Replace(kANDROID_IDENTIFICATION, string.Empty);
            path = path.Replace(kIOS_IDENTIFICATION, string.Empty);

            
            path = path.Replace(kSOUND_IDENTIFICATION, string.Empty);
            path = path.Replace(kVOICE_IDENTIFICATION, string.Empty);
            path = path.Replace(kHTML_IDENTIFICATION, string.Empty);
            path = path.Replace(kFILELIST_IDENTIFICATION, string.Empty);
            return path;
        }

        /// Resource種別を取得します.
        public eResourceType GetResourceType()
        {
            eResourceType resType = eResourceType.eNormal;
            string targetPath = GetFileInitializationName();

            if (targetPath.Contains(kSOUND_IDENTIFICATION))
            {
                if (targetPath.Contains(kVOICE_IDENTIFICATION))
                {
                    resType = eResourceType.eVoice;
                }
                else
                {
                    resType = eResourceType.eSound;
                }
            }
            else if (targetPath.Contains(kHTML_IDENTIFICATION))
            {
                resType = eResourceType.eHtml;
            }
            else if (targetPath.Contains(kFILELIST_IDENTIFICATION))
            {
                resType = eResourceType.eFileList;
            }
            return resType;
        }
    };

    public delegate void EndCallback();

    public class CResourceData : BCResourceData
    {
        public string fl_ininame;
        public string dl_name;   //アセットハンドリング用に独自に定義した命名規則

        public CResourceData()
        {
            fl_ininame = string.Empty;
            dl_name = string.Empty;
        }


        public CResourceData(string in_fl_ininame, string in_fl_name, int in_fl_size, string in_fl_dlhash, int in_ver, string in_dl_name) :
            base(in_fl_name, in_fl_size, in_fl_dlhash, in_ver)
        {
            fl_ininame = in_fl_ininame;
            dl_name = in_dl_name;
        }

        /// 自身を複製して返します.
        public CResourceData Clone()
        {
            return new CResourceData(this.fl_ininame, this.fl_name, this.fl_size, this.fl_dlhash, this.ver, this.dl_name);
        }

        /// 自身が持っている当該読み込むファイルの名称を返します．
        public override string GetFileInitializationName()
        {
            return fl_ininame;
        }

        /// 自身が持っている当該読み込むファイルの名称を返します．
        public override string GetFileName()
        {
            return fl_name;
        }

        /// ダウンロード先url用のファイル名を返します．
        public override string GetDownloadName()
        {
            return dl_name;
        }
    };

    /* :インナークラスの変数一覧==========
     *一時保存先の指定
     *
     * Return -> なし。
     */
    private class CTempResourceListData
    {
        // リソースリストファイル保存用インデックス.
        public int m_iResourceListIndex;

        // リソースリスト.
        public CResourceList m_ResourceList;
    };


    /* :インナークラスの変数一覧==========
     * MODEごとに違うパスなどは置く
     *
     * Return -> なし。
     */
    private class CDownloadData
    {
        public CResourceList m_DownloadResourceList;						// ダウンロードリソースリスト.
        public CResourceList m_LocalResourceList;							// 端末内のリソースリスト.
        public List<int> m_NewResourceIndex = new List<int>();					// 新規リソースリストのインデックス.
        public List<int> m_UpdateResourceIndex = new List<int>();				// 更新リソースリストのインデックス.
        public List<int> m_DeleteResourceIndex = new List<int>();				// 削除リソースリストのインデックス.

        public string m_ResourceListSavePath;										// リソースリストファイル保存先.
        public string m_ResourceListFileName;							// リソースリストファイル名.
        public string m_ResourceListZipFileName;							// リソースリストのzipファイル名.


        public string m_TempAddResourceListFileName;				// 一時保存する追加リソースリストファイル保存用名.
        public string m_TempUpdateResourceListFileName;			// 一時保存する更新リソースリストファイル保存用名.
        public string m_TempDeleteResourceListFileName;			// 一時保存する削除リソースリストファイル保存用名.

        // リソースリストファイル保存用のインデックスを保存するリストが入ったリスト.
        public List<CTempResourceListData> m_TempAddResourceList = new List<CTempResourceListData>();			// 一時保存用追加リソースリスト.
        public List<CTempResourceListData> m_TempUpdateResourceList = new List<CTempResourceListData>();			// 一時保存用更新リソースリスト.
        public List<CTempResourceListData> m_TempDeleteResourceList = new List<CTempResourceListData>();			// 一時保存用削除リソースリスト.

        // 分割して作成した各リストにリソースをいれていく作業用リスト.
        public List<CTempResourceListData> m_TempAddResourceListWork = new List<CTempResourceListData>();		// 一時保存用追加リソースリストデータ.
        public List<CTempResourceListData> m_TempUpdateResourceListWork = new List<CTempResourceListData>();		// 一時保存用更新リソースリストデータ.
        public List<CTempResourceListData> m_TempDeleteResourceListWork = new List<CTempResourceListData>();		// 一時保存用削除リソースリストデータ.

        /* :関数::備考==========
         * リストのクリア処理.
         *
         * Return -> なし。
         */
        public void ListClear()
        {
            this.m_NewResourceIndex.Clear();
            this.m_UpdateResourceIndex.Clear();
            this.m_DeleteResourceIndex.Clear();
            this.m_TempAddResourceList.Clear();
            this.m_TempUpdateResourceList.Clear();
            this.m_TempDeleteResourceList.Clear();
            this.m_TempAddResourceListWork.Clear();
            this.m_TempUpdateResourceListWork.Clear();
            this.m_TempDeleteResourceListWork.Clear();
        }
    };

    /*	-<Variable>-	*/
    // 変数ここから

    private CDownloadData[] m_DownloadData;                                 // DLデータ管理クラス.

    private CGetResourceListRequest m_GetResourceListReq;                   // リソースリスト取得リクエスト.
    private CGetVoiceListRequest m_GetVoiceListReq;                         // ボイスリスト取得リクエスト.
    private CGetFileRequest m_GetFileReq;                                   // リソースデータ取得リクエスト.

    private bool m_IsConnecting;											// 通信中フラグ.
    private eDownload_State m_downloadState;								// ダウンロード状態.
    private int m_downloadIndex;											// ダウンロードしてるインデックス.
    private int m_downloadPartsNum;											// ダウンロードの回数.
    private bool m_isPartsDownloadEnd;										// ダウンロードのパート終了フラグ.
    private eDownload_Mode m_downloadMode;									// 現在のダウンロードモード.
    private bool m_isError;													// 通信中にエラーが起こったか.
    private bool m_isRetry;													// エラーの時にゆーざーによってリトライが指定されたか.
    private bool m_isSavingResourceList;                                    // リソースリストの保存が終了したか.
    private bool m_isLoadingResourceList;                                   // リソースリストの読み込みが終了したか.
    private bool m_isDeletingResourceList;                                  // リソースリストの一時保存ファイルの削除が終了したか.
    private bool m_isSetResource;											// m_isSetResourceのファイルセットが終了したか.
    private int m_LocalListSaveByteSize;									// Localリストの保存判定サイズ.
    private bool m_isCancel;												// ダウンロード中断フラグ.
    private bool m_isRecovery;												// 簡易リカバリフラグ.

    List<byte[]> m_divideDownloadData = new List<byte[]>();					// DLファイル格納用変数.



    /*	-<Variable>-	*/
    // クラス変数ここから
    private CComposite m_Composite = new CComposite();						// 暗号化・復号化用のクラスの参照値.
    private eFile_Error_Type m_eFileErrorType = eFile_Error_Type.eError_None;

    /* :関数::備考==========
     * MonoBehaviorとしての基本メソッド
     */
    public override void OnInitialize()
    {
        Initialize();
        // DLに必要なディレクトリがなかったら作る
        CreateDirectory();
    }

    /* :関数::備考==========
     * すべてのリソースリストを削除する
     */
    public void DeleteAllResourceList()
    {
        DeleteTempResourceList();
        DeleteResourceList(eDownload_Mode.eDM_NORMAL);
        DeleteResourceList(eDownload_Mode.eDM_VOICE);
        DeleteResourceList(eDownload_Mode.eDM_FIRSTGAME);
        DeleteResourceList(eDownload_Mode.eDM_PROLOGUEEND);
    }

    /* :関数::備考==========
     * ダウンロードの初期化
     *
     * Return -> なし。
     */
    public void Initialize()
    {
        if (this.m_DownloadData == null)
        {
            this.m_DownloadData = new CDownloadData[(int)eDownload_Mode.eDM_MAX];
        }

        if (this.m_GetResourceListReq == null)
        {
            this.m_GetResourceListReq = new CGetResourceListRequest();
        }
        if (this.m_GetVoiceListReq == null)
        {
            this.m_GetVoiceListReq = new CGetVoiceListRequest();
        }
        if (this.m_GetFileReq == null)
        {
            this.m_GetFileReq = new CGetFileRequest();
        }

        for (int i = 0; i < this.m_DownloadData.Length; ++i)
        {
            if (this.m_DownloadData[i] == null)
            {
                this.m_DownloadData[i] = new CDownloadData();
            }
        }

        this.m_isError = false;
        this.m_isRetry = false;
        this.m_LocalListSaveByteSize = 0;
        this.m_isCancel = false;
        m_eFileErrorType = eFile_Error_Type.eError_None;
        InitializePath();
    }

    /* :関数::備考==========
     * ダウンロードの解放
     *
     * Return -> なし。
     */
    public void Release()
    {
        if (this.m_DownloadData != null)
        {
            for (int i = 0; i < (int)eDownload_Mode.eDM_MAX; ++i)
            {
                ReleaseDownloadData((eDownload_Mode)i);
            }
            this.m_DownloadData = null;
        }
        ReleaseRequestClass();
    }

    /* :関数::備考==========
     * DLした資源の情報を解放
     *
     * Return -> なし。
     */
    public void ReleaseDownloadData(eDownload_Mode a_mode)
    {
        if (this.m_DownloadData != null)
        {
            this.m_DownloadData[(int)a_mode] = null;
        }
    }

    /* :関数::備考==========
     * DLした資源の情報をリセット
     *
     * Return -> なし。
     */
    public void ClearDownloadDataList(eDownload_Mode a_mode)
    {
        if (this.m_DownloadData != null)
        {
            if (this.m_DownloadData[(int)a_mode] != null)
            {
                this.m_DownloadData[(int)a_mode].ListClear();
            }
        }
    }

    /* :関数::備考==========
     * ダウンロードに使用している通信クラスを解放
     *
     * Return -> なし。
     */
    public void ReleaseRequestClass()
    {
        if (this.m_GetResourceListReq != null)
        {
            this.m_GetResourceListReq = null;
        }
        if (this.m_GetVoiceListReq != null)
        {
            this.m_GetVoiceListReq = null;
        }
        if (this.m_GetFileReq != null)
        {
            this.m_GetFileReq = null;
        }
    }

    private void InitializePath()
    {
        m_saveDirectoryPathList = new CSaveDirectoryPathList();
        m_saveDirectoryPathList.m_ResourceSaveDirectoryPath = CResourceManager.GetResourceFullPath(CResourceManager.kEXTERNALFILE_DIR);
        m_saveDirectoryPathList.m_SoundSaveDirectoryPath = CResourceManager.GetResourceFullPath(CResourceManager.kEXTERNALFILE_DIR + kSOUND_SAVE_DIR);
        m_saveDirectoryPathList.m_VoiceSaveDirectoryPath = CResourceManager.GetResourceFullPath(CResourceManager.kEXTERNALFILE_DIR + kVOICE_SAVE_DIR);
        m_saveDirectoryPathList.m_HtmlSaveDirectoryPath = CResourceManager.GetResourceFullPath(CResourceManager.kEXTERNALFILE_DIR + kHTML_SAVE_DIR);
        m_saveDirectoryPathList.m_FileListSaveDirectoryPath = CResourceManager.GetResourceFullPath(CResourceManager.kEXTERNALFILE_DIR + kFILELIST_SAVE_DIR);

        if (m_DownloadData == null)
        {
            return;
        }

        CDownloadData data = m_DownloadData[(int)eDownload_Mode.eDM_NORMAL];
        if (data != null)
        {
            data.m_ResourceListSavePath = Application.persistentDataPath + "/";
            data.m_ResourceListFileName = "ydpw5kn7nfrskphad833m2d49tzb_axi.enc";
            data.m_ResourceListZipFileName = "h3ky7twi2mh_n8wdcisrdt3jbwzynw6k.zip";
            data.m_TempAddResourceListFileName = "2u8323nyki_b4xj546hf_bnhkke9cr5z";
            data.m_TempUpdateResourceListFileName = "tm_7im4x2j62dkdpduh8cmumchaewese";
            data.m_TempDeleteResourceListFileName = "gdwp3ik5g2racpu_ys8k3macbd2ukbnt";
        }

        data = m_DownloadData[(int)eDownload_Mode.eDM_VOICE];
        if (data != null)
        {
            data.m_ResourceListSavePath = Application.persistentDataPath + "/";
            data.m_ResourceListFileName = "7_3sk8nhcbes6w22tede95z895u76x_f.enc";
            data.m_ResourceListZipFileName = "d_tyg6ank4476xmj4mu7zjgyn3dnun4h.zip";
            data.m_TempAddResourceListFileName = "u5zc5nzanx82zsxd8966ksjgnwdh9kce";
            data.m_TempUpdateResourceListFileName = "hfa8x6f8zbmys3xpantczb3fgjx29xnd";
            data.m_TempDeleteResourceListFileName = "hjcct7z_g2i945auci76if79y9ienabc";
        }

        data = m_DownloadData[(int)eDownload_Mode.eDM_FIRSTGAME];
        if (data != null)
        {
            data.m_ResourceListSavePath = Application.persistentDataPath + "/";
            data.m_ResourceListFileName = "7nxcppcmki4t83y4bdkmgg2reuzpgimd.enc";
            data.m_ResourceListZipFileName = "f_bjhfbiddwd8x_x6_gxtc3hd8e5htu8.zip";
            data.m_TempAddResourceListFileName = "hujd97j7i5d3_wckbscaykzm8ridts6i";
            data.m_TempUpdateResourceListFileName = "iekpdi4z6yy64h6f3cr4jeape3pw7cff";
            data.m_TempDeleteResourceListFileName = "66j27dsf4xja5h6fr9abawda9itinh4m";
        }

        data = m_DownloadData[(int)eDownload_Mode.eDM_PROLOGUEEND];
        if (data != null)
        {
            data.m_ResourceListSavePath = Application.persistentDataPath + "/";
            data.m_ResourceListFileName = "7m848kfznjpf44gujnmsp7s7u7b8hf8n.enc";
            data.m_ResourceListZipFileName = "gxd56w6xx5tpej8y54s8uyk9sea6_449.zip";
            data.m_TempAddResourceListFileName = "gbxxzc95ceh8wk38sikrb3yrkuj6iukn";
            data.m_TempUpdateResourceListFileName = "hijgdhhhtdg53wkwtayjhyxr87e49z6i";
            data.m_TempDeleteResourceListFileName = "jrmbhssfn7_978up7s252eg2c2pwpwpp";
        }
    }



    /* :関数::備考==========
     * DLするディレクトリを作成
     *
     * Return -> なし。
     */
    private void CreateDirectory()
    {
        for (int i = 0; i < (int)eDownload_Mode.eDM_MAX; ++i)
        {
            if (CHTLoadResourceManager.GetInstance().DirectoryExists(this.m_DownloadData[i].m_ResourceListSavePath, "CDownloadManager::CreateDirectory()") == false)
            {
                CHTLoadResourceManager.GetInstance().DirectoryCreateDirectory(this.m_DownloadData[i].m_ResourceListSavePath, "CDownloadManager::CreateDirectory()");
            }
        }

        if (CHTLoadResourceManager.GetInstance().DirectoryExists(m_saveDirectoryPathList.m_ResourceSaveDirectoryPath, "CDownloadManager::CreateDirectory()") == false)
        {
            CHTLoadResourceManager.GetInstance().DirectoryCreateDirectory(m_saveDirectoryPathList.m_ResourceSaveDirectoryPath, "CDownloadManager::CreateDirectory()");
        }
        if (CHTLoadResourceManager.GetInstance().DirectoryExists(m_saveDirectoryPathList.m_SoundSaveDirectoryPath, "CDownloadManager::CreateDirectory()") == false)
        {
            CHTLoadResourceManager.GetInstance().DirectoryCreateDirectory(m_saveDirectoryPathList.m_SoundSaveDirectoryPath, "CDownloadManager::CreateDirectory()");
        }
        if (CHTLoadResourceManager.GetInstance().DirectoryExists(m_saveDirectoryPathList.m_VoiceSaveDirectoryPath, "CDownloadManager::CreateDirectory()") == false)
        {
            CHTLoadResourceManager.GetInstance().DirectoryCreateDirectory(m_saveDirectoryPathList.m_VoiceSaveDirectoryPath, "CDownloadManager::CreateDirectory()");
        }
        if (CHTLoadResourceManager.GetInstance().DirectoryExists(m_saveDirectoryPathList.m_HtmlSaveDirectoryPath, "CDownloadManager::CreateDirectory()") == false)
        {
            CHTLoadResourceManager.GetInstance().DirectoryCreateDirectory(m_saveDirectoryPathList.m_HtmlSaveDirectoryPath, "CDownloadManager::CreateDirectory()");
        }
        // ファイルリストは内部で使用しているので作らない
    }

    /* :関数::備考==========
     * 指定したフォルダ以下のファイルを削除
     *
     * Return -> なし。
     */
    private void DeleteDirectoryFile(string a_targetDirPath)
    {
        if (CHTLoadResourceManager.GetInstance().DirectoryExists(a_targetDirPath, "CDownloadManager::DeleteDirectoryFile") == false)
        {
            return;
        }
        
        // このディレクトリにあるファイル情報を取得し削除.
        string[] fileList = CHTLoadResourceManager.GetInstance().DirectoryGetFiles(a_targetDirPath, "CDownloadManager::DeleteDirectoryFile");
        foreach (string fileIns in fileList)
        {
            System.IO.File.SetAttributes(fileIns, FileAttributes.Normal);
            this.DeleteFile(fileIns);
        }

        // このディレクトリにあるディレクトリ情報を取得して、自身を再帰的に呼び出して終わり.
        string[] dirList = CHTLoadResourceManager.GetInstance().DirectoryGetDirectories(a_targetDirPath, "CDownloadManager::DeleteDirectoryFile");
        foreach (string dirIns in dirList)
        {
            DeleteDirectoryFile(dirIns);
        }
    }

    /* :関数::備考==========
     * リソースリストやファイルをダウンロードする用のクラスを返す
     *
     * Return -> CRequestBaseを継承したクラス。
     */
    private CRequestBase GetRequestClass()
    {
        CRequestBase returnValClass = null;
        switch (this.m_downloadMode)
        {
            case eDownload_Mode.eDM_NORMAL:
                this.m_GetResourceListReq.m_listName = string.Empty;
                returnValClass = this.m_GetResourceListReq;
                break;
            case eDownload_Mode.eDM_VOICE:
                returnValClass = this.m_GetVoiceListReq;
                break;
            case eDownload_Mode.eDM_FIRSTGAME:
                this.m_GetResourceListReq.m_listName = "FirstGameStartDownloadList";
                returnValClass = this.m_GetResourceListReq;
                break;
            case eDownload_Mode.eDM_PROLOGUEEND:
                this.m_GetResourceListReq.m_listName = "PrologueEndDownloadList";
                returnValClass = this.m_GetResourceListReq;
                break;
        }
        return returnValClass;
    }

    /* :関数::備考==========
     * ネットワークマネージャーに通信の依頼を出す
     *
     * Return -> なし。
     */
    private void RequestManager(CRequestBase a_request, int iRetryCnt = -1)
    {
        this.m_isError = false;
        this.m_isRetry = false;
        if (iRetryCnt != -1)
        {
            CMonoSingleton<CNetworkManager>.Instance.Request(a_request, iRetryCnt);
        }
        else
        {
            CMonoSingleton<CNetworkManager>.Instance.Request(a_request, 2);
        }
    }

    /* :関数::備考==========
     * リソースリストをダウンロードし指定した処理してから終了
     * a_isLoadLocalListはSimpleなダウンロードのときだけfalseになる
     * Return -> なし。
     */
    private void DownloadResourceList(eDownload_Mode a_mode, EndCallback a_callback, bool a_isLoadLocalList)
    {
        this.m_downloadMode = a_mode;                           // ダウンロードモードをここで選択していますっ！！！
        CDownloadData dlData = GetDownloadData((int)a_mode);    // データの取る方法


        // ローカルリストがロードされていない時.
        if (a_isLoadLocalList && dlData.m_LocalResourceList == null)
        {
            LoadResourceList();
        }

        // 通信中フラグを立てる.
        this.m_IsConnecting = true;

        // ダウンロードの準備.
        RequestManager(GetRequestClass(), -1);

        // Co-Routine開始.
        StartCoroutine(EnumDownloadResourceList(a_callback));
    }

    private IEnumerator EnumDownloadResourceList(EndCallback a_callback)
    {
        while (!GetRequestClass().IsRequestEnd() || !IsEndAllFileIO())
        {
            yield return 0;
        }

        if (this.m_isError)
        {
            while (!CMonoSingleton<CNetworkErrorManager>.Instance.IsEnd())
            {
                yield return 0;
            }
            if (this.m_isRetry)
            {
                RequestManager(GetRequestClass(), -1);
                StartCoroutine(EnumDownloadResourceList(a_callback));
            }
            yield break;
        }

        if (a_callback != null)
        {
            a_callback();
        }
    }


    /* :関数::備考==========
     * リソースリストをダウンロードし、更新データをダウンロードする
     *
     * Return -> なし。
     */
    public void DownloadResourceList(eDownload_Mode a_mode)
    {
        Initialize();
        DownloadResourceList(a_mode, () => {
            CompleteUpdateResource();
        }, true);
    }

    /* :関数::備考==========
     * リソースリストをダウンロードして、保存するだけ
     *
     * Return -> なし。
     */
    public void DownloadResourceListAndSave(eDownload_Mode a_mode)
    {
        Initialize();
        DownloadResourceList(a_mode, () => {
            LatestResourceList();
            CompleteUpdateResource();
        }, false);
    }

    /* :関数::備考==========
     * リソースリストをダウンロードして、資源チェックしてやめる.
     *
     * Return -> なし。
     */
    public void DownloadResourceListAndCheckResource(eDownload_Mode a_mode)
    {
        Initialize();
        DownloadResourceList(a_mode, () => {
            CheckResource();
            CompleteUpdateResource();
        }, true);
    }

    /* :関数::備考==========
     * リソースリストと資源を取得する
     *
     * Return -> なし。
     */
    public void DownloadResourceListAndResource(eDownload_Mode a_mode, EndCallback a_callback = null)
    {
        Initialize();
        DownloadResourceList(a_mode, () => {
            if (NeedUpdateResource())
            {
                DownloadResource(a_mode, a_callback);
            }
            else
            {
                if (a_callback != null) { a_callback(); }
                CompleteUpdateResource();
            }
        }, true);
    }

    /* :関数::備考==========
     * 資源を取得する
     *
     * Return -> なし。
     */
    public void DownloadResource(eDownload_Mode a_mode, EndCallback a_callback = null)
    {
        this.m_downloadMode = a_mode;
        CDownloadData dlData = GetDownloadData((int)a_mode);

        if (dlData.m_LocalResourceList == null || dlData.m_DownloadResourceList == null)
        {
            Debug.Log("CDownloadManager:DownloadResource:ResourceList is not downloaded");
            return;
        }

        // 通信中にする
        this.m_IsConnecting = true;

        CheckResource();                            // どれを取得するかチェック
        DeleteOldResource();                        // 古いファイルを削除
        DownloadNewResource(a_callback);            // 新しいファイルをDL
    }

    /* :関数::備考==========
     * DLしたリソースのリストを初期化する
     *
     * Return -> なし。
     */
    private void ClearResourceIndex(eDownload_Mode a_mode)
    {
        CDownloadData dlData = GetDownloadData((int)a_mode);
        dlData.m_NewResourceIndex.Clear();
        dlData.m_UpdateResourceIndex.Clear();
        dlData.m_DeleteResourceIndex.Clear();
    }

    /* :関数::備考==========
     * リソースを更新する必要があるかチェック
     *
     * Return -> TRUE:更新の必要性有り
     */
    public bool NeedUpdateResource()
    {
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        if (dlData.m_LocalResourceList != null && dlData.m_DownloadResourceList != null
            && dlData.m_LocalResourceList.version < dlData.m_DownloadResourceList.version)
        {
            return true;
        }
        return false;
    }

    /* :関数::備考==========
     * DLリソースのバージョンをゲットする
     *
     * Return -> 該当リソースのバージョン。
     */
    public int GetDownloadResourceVersion()
    {
        int version = -1;
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        if (dlData.m_DownloadResourceList != null)
        {
            version = dlData.m_DownloadResourceList.version;
        }
        return version;
    }

    /* :関数::備考==========
     * ローカルリソースのバージョンをゲットする
     *
     * Return -> 該当リソースのバージョン。
     */
    public int GetLocalResourceVersion()
    {
        int version = -1;
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        if (dlData.m_LocalResourceList != null)
        {
            version = dlData.m_LocalResourceList.version;
        }
        else
        {
            Debug.Log("CDownloadManager::GetLocalResourceVersion::Local Resource List Not Loaded.");
        }
        return version;
    }

    /* :関数::備考==========
     * リソースをチェック.
     *
     * Return -> なし。
     */
    private void CheckResource()
    {
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        if (dlData.m_LocalResourceList == null || dlData.m_DownloadResourceList == null)
        {
            return;
        }

        ClearResourceIndex(this.m_downloadMode);
        int iCheckLocalList = 0;
        int iCheckDLList = 0;

        while (iCheckLocalList < dlData.m_LocalResourceList.GetFileListLength()
            && iCheckDLList < dlData.m_DownloadResourceList.GetFileListLength())
        {
            BCResourceData localResource = dlData.m_LocalResourceList.GetResourceData(iCheckLocalList);
            BCResourceData dlResource = dlData.m_DownloadResourceList.GetResourceData(iCheckDLList);

            string localName = localResource.GetFileInitializationName();
            string dlName = dlResource.GetFileInitializationName();
            int iCompare = localName.CompareTo(dlName);
            bool ignoreDlVoice = (this.m_downloadMode != eDownload_Mode.eDM_VOICE) &&
                                     (dlResource.GetResourceType() == eResourceType.eVoice);
            bool ignoreLocalVoice = (this.m_downloadMode != eDownload_Mode.eDM_VOICE) &&
                                        (localResource.GetResourceType() == eResourceType.eVoice);

            if (iCompare > 0)
            {// ローカルに無い物.
                if (!ignoreDlVoice)
                {
                    this.DistributeNewResource(dlData, iCheckDLList, dlResource.GetResourceType());
                }
                ++iCheckDLList;
            }
            else if (iCompare == 0)
            {// あるよ.
                if (!ignoreDlVoice && localResource.ver < dlResource.ver)
                {
                    this.DistributeUpdateResource(dlData, iCheckDLList, dlResource.GetResourceType());
                }
                ++iCheckLocalList;
                ++iCheckDLList;
            }
            else
            {// もうないよ.
                if (!ignoreLocalVoice)
                {
                    this.DistributeDeleteResource(dlData, iCheckLocalList, localResource.GetResourceType());
                }
                ++iCheckLocalList;
            }
        }

        for (; iCheckLocalList < dlData.m_LocalResourceList.GetFileListLength(); ++iCheckLocalList)
        {// もうないよ.
            BCResourceData localResource = dlData.m_LocalResourceList.GetResourceData(iCheckLocalList);
            bool ignoreLocalVoice = (this.m_downloadMode != eDownload_Mode.eDM_VOICE) &&
                                        (localResource.GetResourceType() == eResourceType.eVoice);
            if (!ignoreLocalVoice)
            {
                this.DistributeDeleteResource(dlData, iCheckLocalList, localResource.GetResourceType());
            }
        }

        for (; iCheckDLList < dlData.m_DownloadResourceList.GetFileListLength(); ++iCheckDLList)
        {// ローカルに無い物.
            BCResourceData dlResource = dlData.m_DownloadResourceList.GetResourceData(iCheckDLList);
           
            bool ignoreDlVoice = (this.m_downloadMode != eDownload_Mode.eDM_VOICE) &&
                                      (dlResource.GetResourceType() == eResourceType.eVoice);
            if (!ignoreDlVoice)
            {
                this.DistributeNewResource(dlData, iCheckDLList, dlResource.GetResourceType());
            }
        }
    }

    /* :関数::備考==========
     * 新規ダウンロードリストに割り振り.
     *
     * Return -> なし。
     */
    private void DistributeNewResource(CDownloadData a_data, int a_index, eResourceType a_type)
    {
        bool isDigitPossible = false;

        switch (this.m_downloadMode)
        {
            case eDownload_Mode.eDM_NORMAL:
                if (a_type != eResourceType.eNormal)
                {
                    isDigitPossible = true;
                }
                else
                {
                    Debug.LogError("Download Pass. index:" + a_index);
                }
                break;
            case eDownload_Mode.eDM_VOICE:
                // 通常ボイスフォルダからファイルをみつけるのでダウンロードする.
                isDigitPossible = true;
                break;
            case eDownload_Mode.eDM_FIRSTGAME:
                // サウンド等もダウンロードする.
                isDigitPossible = true;
                break;
            case eDownload_Mode.eDM_PROLOGUEEND:
                // サウンド等もダウンロードする.
                if (!IsExistFileFromServerList(a_data, a_index))
                {
                    isDigitPossible = true;
                }
                break;
        }

        if (isDigitPossible)
        {
            a_data.m_NewResourceIndex.Add(a_index);
        }
    }

    /* :関数::備考==========
     * 更新ダウンロードリストに割り振り.
     *
     * Return -> なし。
     */
    private void DistributeUpdateResource(CDownloadData a_data, int a_index, eResourceType a_type)
    {
        bool isDigitPossible = false;

        switch (this.m_downloadMode)
        {
            case eDownload_Mode.eDM_NORMAL:
                if (a_type != eResourceType.eNormal)
                {
                    isDigitPossible = true;
                }
                else
                {
                    if (IsExistFileFromServerList(a_data, a_index))
                    {
                        isDigitPossible = true;
                    }
                }
                break;
            case eDownload_Mode.eDM_VOICE:
                // ボイスはServer見に行くので、No-check.
                isDigitPossible = true;
                break;
            case eDownload_Mode.eDM_FIRSTGAME:
                isDigitPossible = true;
                break;
            case eDownload_Mode.eDM_PROLOGUEEND:
                isDigitPossible = true;
                break;
        }

        if (isDigitPossible)
        {
            a_data.m_UpdateResourceIndex.Add(a_index);
        }
    }

    /* :関数::備考==========
     * 削除リソースリストに割り振り.
     *
     * Return -> なし。
     */
    private void DistributeDeleteResource(CDownloadData a_data, int a_index, eResourceType a_type)
    {
        a_data.m_DeleteResourceIndex.Add(a_index);
    }

    /* :関数::備考==========
     * 新規資源のダウンロード
     *
     * Return -> なし。
     */
    private void DownloadNewResource(EndCallback a_callback = null)
    {
        this.m_downloadState = eDownload_State.eDS_NEW;
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);

        if (dlData.m_NewResourceIndex.Count == 0)
        {
            // 一個もなければ次にするよ.
            DownloadUpdateResource(a_callback);
            return;
        }

        this.m_downloadIndex = 0;
        this.m_downloadPartsNum = 1;
        this.m_isPartsDownloadEnd = false;
        this.m_divideDownloadData.Clear();
        DownloadNewResourceSub(a_callback);
    }

    /* :関数::備考==========
     * 新規資源のダウンロードしてるよ
     *
     * Return -> なし。
     */
    private void DownloadNewResourceSub(EndCallback a_callback = null)
    {
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        // サーバーのリストに対する行番号的ななにかを取得.
        int index = dlData.m_NewResourceIndex[this.m_downloadIndex];
        CResourceDataInformation resDataInformation = dlData.m_DownloadResourceList.GetResourceDataInformation(index);

        // 実際に使うデータ本体を取得.
        BCResourceData resData = resDataInformation.m_resourceData;

        // DL & Save処理の下準備.
        this.m_GetFileReq.m_index = index;
        this.m_GetFileReq.m_fileName = resData.GetDownloadName();
        this.m_GetFileReq.m_version = resData.ver;
        this.m_GetFileReq.m_partnum = this.m_downloadPartsNum;

        Debug.LogWarning("DownloadNewResource:filename:" + this.m_GetFileReq.m_fileName);
        Debug.LogWarning("DownloadNewResource:version:" + this.m_GetFileReq.m_version);
        Debug.LogWarning("DownloadNewResource:partsnum:" + this.m_GetFileReq.m_partnum);
        // Co-Routine開始.
        RequestManager(this.m_GetFileReq, 10);
        StartCoroutine(EnumDownloadResource(() => {
            if (m_isCancel)
            {
                CompleteUpdateResource();
                return;
            }

            // 一時リストにリソースをつっこむ.
            AddSaveLocalResourceList(resDataInformation);

            // 次のリソースへ進む.
            ++this.m_downloadIndex;
            this.m_downloadPartsNum = 1;
            this.m_divideDownloadData.Clear();
            this.m_isPartsDownloadEnd = false;
            if (this.m_downloadIndex < dlData.m_NewResourceIndex.Count)
            {
                this.DownloadNewResourceSub(a_callback);
            }
            else
            {
                DownloadUpdateResource(a_callback);
            }
        }));
    }

    /* :関数::備考==========
     * 更新するファイルをダウンロードする
     *
     * Return -> なし。
     */
    private void DownloadUpdateResource(EndCallback a_callback = null)
    {
        this.m_downloadState = eDownload_State.eDS_UPDATE;
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        if (dlData.m_UpdateResourceIndex.Count == 0)
        {
            // 一個もなければ次にするよ.
            LatestResourceList();

            if (a_callback != null) { a_callback(); }

            CompleteUpdateResource();
            return;
        }

        this.m_downloadIndex = 0;
        this.m_downloadPartsNum = 1;
        this.m_isPartsDownloadEnd = false;
        this.m_divideDownloadData.Clear();
        this.DownloadUpdateResourceSub(a_callback);
    }

    /* :関数::備考==========
     * 更新資源のダウンロードしてるよ
     *
     * Return -> なし。
     */
    private void DownloadUpdateResourceSub(EndCallback a_callback = null)
    {
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        // サーバーのリストに対する行番号的ななにかを取得.
        int index = dlData.m_UpdateResourceIndex[this.m_downloadIndex];
        CResourceDataInformation resDataInformation = dlData.m_DownloadResourceList.GetResourceDataInformation(index);

        // 実際に使うデータ本体を取得.
        BCResourceData resData = resDataInformation.m_resourceData;

        // DL & Save処理の下準備.
        this.m_GetFileReq.m_index = index;
        this.m_GetFileReq.m_fileName = resData.GetDownloadName();
        this.m_GetFileReq.m_version = resData.ver;
        this.m_GetFileReq.m_partnum = this.m_downloadPartsNum;

        Debug.LogWarning("DownloadUpdateResource:filename:" + this.m_GetFileReq.m_fileName);
        Debug.LogWarning("DownloadUpdateResource:version:" + this.m_GetFileReq.m_version);
        Debug.LogWarning("DownloadUpdateResource:partnum:" + this.m_GetFileReq.m_partnum);
        // Co-Routine開始.
        RequestManager(this.m_GetFileReq, 10);
        StartCoroutine(EnumDownloadResource(() =>
        {
            if (m_isCancel)
            {
                CompleteUpdateResource();
                return;
            }

            // 一時リストにリソースをつっこむ.
            UpdateSaveLocalResourceList(resDataInformation);

            // 次のリソースへ進む.
            ++this.m_downloadIndex;
            this.m_downloadPartsNum = 1;
            this.m_divideDownloadData.Clear();
            this.m_isPartsDownloadEnd = false;
            if (this.m_downloadIndex < dlData.m_UpdateResourceIndex.Count)
            {
                this.DownloadUpdateResourceSub(a_callback);
            }
            else
            {
                LatestResourceList();

                if (a_callback != null) { a_callback(); }

                CompleteUpdateResource();
            }
        }));
    }

    /* :関数::備考==========
     * 古いファイルを削除する
     *
     * Return -> なし。
     */
    private void DeleteOldResource()
    {
        this.m_downloadState = eDownload_State.eDS_DELETE;
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        foreach (int index in dlData.m_DeleteResourceIndex)
        {
            // ローカルリストの資源データを取得.
            CResourceDataInformation resDataInformation = dlData.m_LocalResourceList.GetResourceDataInformation(index);
            // 実際に使うデータ本体を取得.
            BCResourceData resData = dlData.m_LocalResourceList.GetResourceData(index);

            string saveName = GetResourceFilePath(resData);
            if (CHTLoadResourceManager.GetInstance().FileExists(saveName, "CDownloadManager::DeleteOldResource()"))
            {
                System.IO.File.Delete(saveName);
                // 削除しちゃうリストから該当するインデックスの資源の情報が含まれているものを取り出し、削除する.
                DeleteSaveLocalResourceList(resDataInformation);

                Debug.LogWarning("DeleteOldResource:filename:" + saveName);
            }
            else
            {
                Debug.LogError("DeleteOldResource:file not found." + saveName);
            }
        }
    }

    /* :関数::備考==========
     * 最新のリソースリストにして終了する.
     *
     * Return -> なし。
     */
    private void LatestResourceList()
    {
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);

        if (dlData != null)
        {
            if (dlData.m_DownloadResourceList != null)
            {
                // LocalにDLしたリソースリストを入れる.
                dlData.m_LocalResourceList = dlData.m_DownloadResourceList.Clone();
                // FileにDLしたリソースリストを保存する.
                SaveResourceList(GetResourceListFilePath(), dlData.m_DownloadResourceList);
            }
        }

        // テンポラリを削除する
        DeleteTempResourceList();
    }

    /* :関数::備考==========
     * 資源の更新終了
     *
     * Return -> なし。
     */
    private void CompleteUpdateResource()
    {
        this.m_IsConnecting = false;
        this.m_downloadState = eDownload_State.eDS_NONE;
        this.m_downloadIndex = 0;
        this.m_downloadPartsNum = 0;
        this.m_isPartsDownloadEnd = false;
    }

    /* :関数::備考==========
     * ダウンローているかどうか確認
     *
     * Return -> なし。
     */
    private IEnumerator EnumDownloadResource(EndCallback a_callback)
    {
        while (!this.m_GetFileReq.IsRequestEnd() || !this.IsEndAllFileIO())
        {
            // キャンセルされた.
            if (this.m_isCancel)
            {
                CMonoSingleton<CNetworkManager>.Instance.RequestCancel(this.m_GetFileReq);
                break;
            }
            yield return 0;
        }

        if (this.m_isError)
        {
            while (!CMonoSingleton<CNetworkErrorManager>.Instance.IsEnd())
            {
                yield return 0;
            }
            if (this.m_isRetry)
            {
                RequestManager(this.m_GetFileReq, 10);
                StartCoroutine(EnumDownloadResource(a_callback));
            }
            yield break;
        }

        if (!this.m_isCancel && !this.m_isPartsDownloadEnd)
        {
            // エラーがなく、さらにパートダウンロード終了していない場合は、
            // そのままパートダウンロードの続きを行う.
            ++this.m_downloadPartsNum;
            this.m_GetFileReq.m_partnum = this.m_downloadPartsNum;
            RequestManager(this.m_GetFileReq, 10);
            StartCoroutine(EnumDownloadResource(a_callback));
            yield break;
        }

        if (a_callback != null)
        {
            a_callback();
        }
    }

    /* :関数::備考==========
     * バイナリのSave．
     *
     * Return -> true:成功。
     */
    private bool SaveBinary(byte[] a_data, string a_path)
    {
        try
        {
            CHTLoadResourceManager.GetInstance().BinaryWriterToPath(a_data, a_path, "CDownloadManager::SaveBinary()");
        }
        catch (Exception ex)
        {
            this.m_eFileErrorType = eFile_Error_Type.eError_FailSaveBinary;
            Debug.LogError(ex);
            return false;
        }
        return true;
    }

    /* :関数::備考==========
     * リソースリストをSaveする
     *
     * Return -> なし。
     */
    private void SaveResourceList(string a_filePath, CResourceList a_data)
    {
        this.StartCoroutineAsync(EnumSaveResourceList(a_filePath, a_data));
    }
    private IEnumerator EnumSaveResourceList(string a_filePath, CResourceList a_data)
    {
        // 若し保存中であれば、保存終了を待つ. 保存中は必ずどれかのレベルでTrueを示す事.
        while (this.m_isSavingResourceList)
        {
            yield return null;
        }
        this.m_isSavingResourceList = true;

        try
        {
            string json = CHTLoadResourceManager.GetInstance().Serialize(a_data.GetBasedResourceListIOFormat(), "CDownloadManager::EnumSaveResourceList()");
            byte[] byteData = m_Composite.Encrypt(json, ConfigManager.GetEnvironmentTypeStatic() == ConfigManager.EnvType.stg_3);
            CHTLoadResourceManager.GetInstance().FileWriteAllBytes(a_filePath, byteData, "CDownloadManager::EnumSaveResourceList()");

            // 保存終了.
            this.m_isSavingResourceList = false;
        }
        catch (Exception ex)
        {
            this.m_eFileErrorType = eFile_Error_Type.eError_FailSaveResourceList;
            this.m_isSavingResourceList = false;
            Debug.LogError(ex);
            yield break;
        }

        yield break;
    }

    /* :関数::備考==========
     * リソースリストを削除する
     *
     * Return -> なし。
     */
    public void DeleteResourceList(eDownload_Mode a_mode)
    {
        this.m_downloadMode = a_mode;
        string saveName = GetResourceListFilePath();
        DeleteFile(saveName);
    }

    /* :関数::備考==========
     * 不要となったテンポラリリストファイルの削除（時間のかかる削除なのでスレッド並列処理でやる）.
     *
     * Return -> なし。
     */
    private void DeleteTempResourceList()
    {
        string path = GetResourceListDirPath();

        string addListName = GetTempAddResourceListFileName();
        string updListName = GetTempUpdateResourceListFileName();
        string delListName = GetTempDeleteResourceListFileName();

        this.StartCoroutineAsync(EnumDeleteTempResourceList(path, addListName, updListName, delListName));
    }
    private IEnumerator EnumDeleteTempResourceList(string a_path, string a_addListName, string a_updListName, string a_delListName)
    {
        while (!IsEndAllFileIO())
        {
            yield return null;
        }

        this.m_isDeletingResourceList = true;

        string[] fs = CHTLoadResourceManager.GetInstance().DirectoryGetFilesPatternOption(a_path, a_addListName + "*", System.IO.SearchOption.AllDirectories, "CDownloadManager::EnumDeleteTempResourceList()");
        for (int i = 0; i < fs.Length; ++i)
        {
            DeleteFile(fs[i]);
        }

        fs = CHTLoadResourceManager.GetInstance().DirectoryGetFilesPatternOption(a_path, a_updListName + "*", System.IO.SearchOption.AllDirectories, "CDownloadManager::EnumDeleteTempResourceList()");
        for (int i = 0; i < fs.Length; ++i)
        {
            DeleteFile(fs[i]);
        }

        fs = CHTLoadResourceManager.GetInstance().DirectoryGetFilesPatternOption(a_path, a_delListName + "*", System.IO.SearchOption.AllDirectories, "CDownloadManager::EnumDeleteTempResourceList()");
        for (int i = 0; i < fs.Length; ++i)
        {
            DeleteFile(fs[i]);
        }

        this.m_isDeletingResourceList = false;
    }

    /* :関数::備考==========
     * ダウンロードされているリストを取得する
     *
     * Return -> なし。
     */
    private void LoadResourceList()
    {
        this.StartCoroutineAsync(EnumLoadResourceList());
    }
    private IEnumerator EnumLoadResourceList()
    {
        // 読み込み中であれば、読み込み終了を待つ.
        while (this.m_isLoadingResourceList)
        {
            yield return null;
        }
        this.m_isLoadingResourceList = true;

        try
        {
            string path = GetResourceListFilePath();
            CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
            if (CHTLoadResourceManager.GetInstance().FileExists(path, "CDownloadManager::EnumLoadResourceList();"))
            {
                byte[] byteData = CHTLoadResourceManager.GetInstance().FileReadAllBytes(path, "CDownloadManager::EnumLoadResourceList()");
                string json = m_Composite.Decrypt(
                    byteData,
                    ConfigManager.GetEnvironmentTypeStatic() == ConfigManager.EnvType.stg_3,
                    System.IO.Path.GetFileName(path),
                    false
                );
                dlData.m_LocalResourceList = new CResourceList().Initialize(
                    CHTLoadResourceManager.GetInstance().Deserialize<CResourceListIOFormat>(json, "CDownloadManager::EnumLoadResourceList()"),
                    this.m_saveDirectoryPathList
                );
            }
            else
            {
                // リストが無い場合は空のリストで初期化.
                dlData.m_LocalResourceList = new CResourceList().Initialize(new CResourceListIOFormat().InitializeAsADummy(), this.m_saveDirectoryPathList);
            }

            // テンポラリリストを読み込んでローカルリストに合成する.
            LoadTempAddResourceList();
            LoadTempUpdateResourceList();
            LoadTempDeleteResourceList();
            MergeTempResourceListToLocalResourceList();
            dlData.m_LocalResourceList.Sort();

            if (this.m_downloadMode == eDownload_Mode.eDM_NORMAL)
            {
                CMonoSingleton<CAppSetting>.Instance.ResDataVersion = dlData.m_LocalResourceList.version;
            }
            else
            {
                CMonoSingleton<CAppSetting>.Instance.ResVoiceVersion = dlData.m_LocalResourceList.version;
            }

            // 読み込み終了.
            this.m_isLoadingResourceList = false;
        }
        catch (Exception ex)
        {
            this.m_eFileErrorType = eFile_Error_Type.eError_FailLoadResourceList;
            this.m_isLoadingResourceList = false;
            Debug.LogError(ex);
            yield break;
        }

        yield break;
    }

    /* :関数::備考==========
     * Temporary Resource List Load Sub Methods.
    
     */
    private void LoadTempAddResourceList()
    {
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        this.LoadTempResourceListCommon(dlData.m_TempAddResourceList,GetTempAddResourceListFileName());
    }
    private void LoadTempUpdateResourceList()
    {
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        this.LoadTempResourceListCommon(dlData.m_TempUpdateResourceList,GetTempUpdateResourceListFileName());
    }
    private void LoadTempDeleteResourceList()
    {
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        this.LoadTempResourceListCommon(dlData.m_TempDeleteResourceList,GetTempDeleteResourceListFileName());
    }
    private void LoadTempResourceListCommon(List<CTempResourceListData> a_list, string a_fileName)
    {
        string path = GetResourceListDirPath();
        string[] fList = CHTLoadResourceManager.GetInstance().DirectoryGetFilesPatternOption(path,a_fileName + "*", System.IO.SearchOption.AllDirectories, "CDownloadManager::LoadTempResourceListCommon()");

        for (int i = 0; i < fList.Length; ++i)
        {
            byte[] byteData = CHTLoadResourceManager.GetInstance().FileReadAllBytes(fList[i], "CDownloadManager::LoadTempResourceListCommon()");
            var json = m_Composite.Decrypt(
                byteData,
                ConfigManager.GetEnvironmentTypeStatic() == ConfigManager.EnvType.stg_3,
                System.IO.Path.GetFileName(fList[i]),
                false
            );

            CTempResourceListData tList = new CTempResourceListData();
            Regex regs = new Regex(a_fileName + "(?<index>[0-9]*)");
            Match match = regs.Match(fList[i]);
            tList.m_iResourceListIndex = int.Parse(match.Groups["index"].Value);
            tList.m_ResourceList = new CResourceList().Initialize(
                CHTLoadResourceManager.GetInstance().Deserialize<CResourceListIOFormat>(json, "CDownloadManager::LoadTempResourceListCommon()"),
                this.m_saveDirectoryPathList
            );
            a_list.Add(tList);
        }
    }

    private void MergeTempResourceListToLocalResourceList()
    {
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        CResourceList localList = dlData.m_LocalResourceList;
        List<CResourceList> addList = new List<CResourceList>();
        List<CResourceList> updList = new List<CResourceList>();
        List<CResourceList> delList = new List<CResourceList>();

        foreach (var tmpResourceList in dlData.m_TempAddResourceList)
        {
            addList.Add(tmpResourceList.m_ResourceList);
        }
        foreach (var tmpResourceList in dlData.m_TempUpdateResourceList)
        {
            updList.Add(tmpResourceList.m_ResourceList);
        }
        foreach (var tmpResourceList in dlData.m_TempDeleteResourceList)
        {
            delList.Add(tmpResourceList.m_ResourceList);
        }

        localList.MergeTemporaryResourceListData(addList, updList, delList);
    }

    /* :関数::備考==========
     * リソースリストをダウンロードされたデータに入れ替える
     *
     * Return -> なし。
     */
    public void SetResourceList(byte[] a_data)
    {
        if (a_data == null)
        {
            return;
        }

        string str = CHTLoadResourceManager.GetInstance().DecompressionZipToString(a_data, "CDownloadManager::SetResourceList()");
        // 注意！SimpleJson側のPickupValueのバグによる逸脱的処理！
        if (ConfigManager.GetEnvironmentTypeStatic() == ConfigManager.EnvType.stg_3)
        {
            str = str.Replace(",\"file\":[{\"", ", \"files\":[{");
        }

        bool IsDecrypt = (ConfigManager.GetEnvironmentTypeStatic() == ConfigManager.EnvType.stg_3) ? true : false;
        bool IsSaveForAnalysis = false;
#if !UNITY_EDITOR
            IsDecrypt                   = true;
            IsSaveForAnalysis   = true;
#endif
        if (IsDecrypt)
        {
            str = m_Composite.Decrypt(
                System.Text.Encoding.UTF8.GetBytes(str),
                ConfigManager.GetEnvironmentTypeStatic() == ConfigManager.EnvType.stg_3,
                "ResourceList_" + DateTime.Now.ToString("yyMMdd_HHmmss"),
                IsSaveForAnalysis
            );
        }

        CResourceListIOFormat resourceListIOFormat = CHTLoadResourceManager.GetInstance().Deserialize<CResourceListIOFormat>(str, "CDownloadManager::SetResourceList()");
        CResourceList resourceList = new CResourceList().Initialize(resourceListIOFormat, this.m_saveDirectoryPathList);
        GetDownloadData((int)this.m_downloadMode).m_DownloadResourceList = resourceList;
    }

    /* :関数::備考==========
     * ダウンロードされたデータを格納する
     * 設定終了後にm_isSetResourceをfalseにしてあげる必要がある
     *
     * Return -> なし。
     */
    public void SetResource(byte[] a_byte, int a_index, bool a_isLastData)
    {
        if (a_byte != null)
        {
            this.m_divideDownloadData.Add(a_byte);
        }

        if (a_isLastData)
        {
            this.m_isSetResource = true;
            this.StartCoroutineAsync(this.SetResource(a_byte, a_index));
        }
    }
    private IEnumerator SetResource(byte[] a_byte, int a_index)
    {
        CDownloadData data = GetDownloadData((int)this.m_downloadMode);
        BCResourceData resData = data.m_DownloadResourceList.GetResourceData(a_index);
        string downloadName = resData.GetDownloadName();
        string fileName = resData.GetFileName();
        string initializationName = resData.GetFileInitializationName();

        // パートごとのデータをつなぎ合わせる.
        byte[] comb_data = this.CombinationData(this.m_divideDownloadData.ToArray());

        // 帰ってきたデータのハッシュを求める.
        string hash_code = GetHashCode_Sha1(comb_data);
        if (hash_code != resData.fl_dlhash)
        {// ハッシュが違ったらエラーにする.
            Debug.LogError("ResourceManager:SetResource:Hash Code Is Not Same!!");
            Debug.LogError("ResourceManager:SetResource:Download File Hash=" + hash_code);
            Debug.LogError("ResourceManager:SetResource:Server Hash=" + resData.fl_dlhash);
            Debug.LogError("ResourceManager:SetResource:File=" + resData.GetFileName());
            this.m_eFileErrorType = eFile_Error_Type.eError_FailSaveResource;
            this.m_isCancel = true;             // 中断扱い.
            this.m_isPartsDownloadEnd = true;    // 分割ダウンロードも終了したことにする.
            this.m_isSetResource = false;       // データセット終了.
            yield break;
        }

        // 拡張子名が .zip 形式の物はzipなので、解凍して保存する必要がある.
        string dl_extension = Path.GetExtension(downloadName);
        string fl_extension = Path.GetExtension(fileName);
        bool decompress = false;
        if (dl_extension.Contains("zip") && dl_extension.CompareTo(fl_extension) != 0)
        {
            decompress = true;
        }

        // ファイルのフォーマットされた名前をもらって.
        string file_name = data.m_DownloadResourceList.GetFormattingFilePath(a_index);
        // 資源の種類をもらって.
        eResourceType res_type = data.m_DownloadResourceList.GetResourceData(a_index).GetResourceType();
        if (res_type == eResourceType.eHtml)
        {// Html形式の際には、Zip形式でダウンロードした物を強制的に解凍してあげる.
            decompress = true;
        }
        // それによってPathの位置が決められ. 無いファイルが格納される.
        string save_dir = this.m_saveDirectoryPathList.GetFileSaveDirectoryPath(res_type);
        string file_path = save_dir + file_name;
        if (!IsPathUnderDirectory(save_dir, file_path))
        {
            Debug.LogError("ResourceManager:SetResource:Invalid File Path=" + resData.GetFileName());
            this.m_eFileErrorType = eFile_Error_Type.eError_FailSaveResource;
            this.m_isCancel = true;             // 中断扱い.
            this.m_isPartsDownloadEnd = true;    // 分割ダウンロードも終了したことにする.
            this.m_isSetResource = false;       // データセット終了.
            yield break;
        }


        // ファイル名抜きのディレクトリが入る.
        string format_fileName = Path.GetFileName(file_name);
        string file_dir = file_path.Replace(format_fileName, string.Empty);

        try
        {
            // フォルダがない場合は生成しておく.
            if (CHTLoadResourceManager.GetInstance().DirectoryExists(file_dir, "CDownloadManager::SerResource()") == false)
            {
                CHTLoadResourceManager.GetInstance().DirectoryCreateDirectory(file_dir, "CDownloadManager::SerResource()");
            }

            if (decompress)
            {// ZIPの解凍.
                CHTLoadResourceManager.GetInstance().DecompressionZipToFile(
                    comb_data,
                    file_dir, "CDownloadManager::SerResource()"
                );
            }
            else
            {// バイナリのSave.
                this.SaveBinary(comb_data, file_path);
            }
            this.m_isSetResource = false;
            this.m_isPartsDownloadEnd = true;
        }
        catch (Exception ex)
        {
            this.m_eFileErrorType = eFile_Error_Type.eError_FailSaveResource;
            this.m_isSetResource = false;
            Debug.LogError(ex);
            yield break;
        }

        yield break;
    }

    /* :関数::備考==========
     * パスの末尾にスラッシュ入れるやつ
     * Return -> 変換後文字列
     */
    public static string CheckPath(string a_path)
    {
        string path = a_path;
        if (a_path != string.Empty && a_path[a_path.Length - 1] != '/')
        {
            path += "/";
        }
        return path;
    }

    /* :関数::備考==========
     * パスの取得先名前がフォルダであるなら、フォルダが無い場合に読みだすディレクトリを生成しちゃうメソッド
     * Return -> 変換後文字列
     */
    public static string GetPerfectPathDirectory(string a_path)
    {
        ConfigManager.EnvType curEnv = ConfigManager.GetEnvironmentTypeStatic();
        string environment = (curEnv == ConfigManager.EnvType.prod) ? string.Empty : curEnv.ToString() + "/";
        string platform = string.Empty;
        string path = CheckPath(a_path) + platform + environment;

        if (CHTLoadResourceManager.GetInstance().DirectoryExists(Path.GetDirectoryName(path), "CDownloadManger::GetFileSaveDirectoryPath()") == false)
        {
            CHTLoadResourceManager.GetInstance().DirectoryCreateDirectory(Path.GetDirectoryName(path), "CDownloadManager::GetFileSaveDirectoryPath()");
        }
        return path;
    }

    /* :関数::備考==========
     * リソースリストファイルのディレクトリをゲットする
     *
     * Return -> ディレクトリパス。
     */
    public string GetResourceListDirPath()
    {
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        return GetPerfectPathDirectory(dlData.m_ResourceListSavePath);
    }

    /* :関数::備考==========
     * リソースリストファイルのパスをゲットする
     *
     * Return -> ファイルパス。
     */
    public string GetResourceListFilePath()
    {
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        return GetResourceListDirPath() + dlData.m_ResourceListFileName;
    }

    /* :関数::備考==========
     * リソースリスト圧縮ファイルの保存パスをゲットする
     *
     * Return -> ファイルパス。
     */
    public string GetResourceListZipFilePath()
    {
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        return GetResourceListDirPath() + dlData.m_ResourceListZipFileName;
    }

    /* :関数::備考==========
     * テンポラリ一時保存リソースリスト名をゲットする
     *
     * Return -> ファイル名。
     */
    public string GetTempAddResourceListFileName()
    {
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        return dlData.m_TempAddResourceListFileName;
    }

    /* :関数::備考==========
     * テンポラリ一時保存リソースリスト名をゲットする
     *
     * Return -> ファイル名。
     */
    public string GetTempUpdateResourceListFileName()
    {
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        return dlData.m_TempUpdateResourceListFileName;
    }

    /* :関数::備考==========
     * テンポラリ一時保存リソースリスト名をゲットする
     *
     * Return -> ファイル名。
     */
    public string GetTempDeleteResourceListFileName()
    {
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        return dlData.m_TempDeleteResourceListFileName;
    }

    /* :関数::備考==========
     * エラータイプをゲット
     *
     * Return -> エラータイプ。
     */
    public eFile_Error_Type GetFileErrorType()
    {
        return this.m_eFileErrorType;
    }

    /* :関数::備考==========
     * エラータイプのリセット
     *
     * Return -> なし。
     */
    public void ClearFileErrorType()
    {
        this.m_eFileErrorType = eFile_Error_Type.eError_None;
    }

    /* :関数::備考==========
     * 現在のダウンロード状況を終了しているか判定する
     *
     * Return -> true:終了している。
     */
    public bool IsEnd()
    {
        return !m_IsConnecting && !m_isRecovery && IsEndAllFileIO();
    }

    /* :関数::備考==========
     * アプリ起動開始時
     * 全体数 のゲット
     * Return -> 全体数
     */
    public int GetDownloadSumNum()
    {
        return GetDownloadedNum() + GetWillDownloadNum();
    }

    /* :関数::備考==========
     * アプリ起動開始時
     * 全体サイズ のゲット
     * Return -> 全体サイズ
     */
    public ulong GetDownloadSumSize()
    {
        return GetDownloadedSize() + GetWillDownloadSize();
    }

    /* :関数::備考==========
     * 現在までのファイル数のゲットする。
     * Return -> 現在までのファイル数を返す。
     */
    public int GetDownloadedNum()
    {
        int iDownloaded = 0;
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);

        switch (this.m_downloadState)
        {
            case eDownload_State.eDS_NEW:       // DL数 + 新規IndexのDL数
                iDownloaded += this.m_downloadIndex;
                break;
            case eDownload_State.eDS_UPDATE:    // DL数 + 新規ファイル数 + 更新ファイルIndexのDL数
                iDownloaded += dlData.m_NewResourceIndex.Count;
                iDownloaded += this.m_downloadIndex;
                break;
            default:                            // DL数 + 新規ファイル数 + 更新ファイル数
                iDownloaded += dlData.m_NewResourceIndex.Count;
                iDownloaded += dlData.m_UpdateResourceIndex.Count;
                break;
        }
        return iDownloaded;
    }

    /* :関数::備考==========
     * 現在までのファイルサイズのゲットする．
     * Return -> 現在までのファイルサイズを返す。
     */
    public ulong GetDownloadedSize()
    {
        ulong iSize = 0;
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);

        if (dlData.m_DownloadResourceList != null && dlData.m_LocalResourceList != null)
        {
            switch (this.m_downloadState)
            {
                case eDownload_State.eDS_NEW:       // DL済みサイズ + 新規IndexのDSLサイズ
                    iSize += this.GetNewDownloadResourceSize(this.m_downloadIndex);
                    break;
                case eDownload_State.eDS_UPDATE:    // DL済みサイズ + 新規ファイルサイズ + 更新ファイルIndexのDLサイズ
                    iSize += this.GetNewDownloadResourceSize(dlData.m_NewResourceIndex.Count);
                    iSize += this.GetUpdateDownloadResourceSize(this.m_downloadIndex);
                    break;
                default:                            // DL済みサイズ + 新規ファイルサイズ + 更新ファイルサイズ
                    iSize += this.GetNewDownloadResourceSize(dlData.m_NewResourceIndex.Count);
                    iSize += this.GetUpdateDownloadResourceSize(dlData.m_UpdateResourceIndex.Count);
                    break;
            }
        }

        // ダウンロードしたデータも教えてあげる.
        foreach (byte[] dlData_b in this.m_divideDownloadData.ToArray())
        {
            if (dlData_b != null)
            {
                iSize += (ulong)dlData_b.Length;
            }
        }

        return iSize;
    }

    public int GetWillDownloadNum()
    {
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        return dlData.m_NewResourceIndex.Count + dlData.m_UpdateResourceIndex.Count - this.GetDownloadedNum();
    }

    public ulong GetWillDownloadSize()
    {
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        ulong iNewSize = this.GetNewDownloadResourceSize(dlData.m_NewResourceIndex.Count);
        ulong iUpdateSize = this.GetUpdateDownloadResourceSize(dlData.m_UpdateResourceIndex.Count);
        return iNewSize + iUpdateSize - this.GetDownloadedSize();
    }

    public int GetUpdateSumNum()
    {
        return this.GetUpdatedNum() + this.GetWillUpdateNum();
    }

    public ulong GetUpdateSumSize()
    {
        return this.GetUpdatedSize() + this.GetWillUpdateSize();
    }

    public int GetUpdatedNum()
    {
        int iUpdate = this.GetDownloadedNum();
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);

        switch (this.m_downloadState)
        {
            case eDownload_State.eDS_NEW:       // DL数 + 新規IndexのDL数
            case eDownload_State.eDS_UPDATE:    // DL数 + 新規ファイル数 + 更新ファイルIndexのDL数
                break;
            case eDownload_State.eDS_DELETE:    // 更新 + 削除ファイルIndexのDL数
                iUpdate += this.m_downloadIndex;
                break;
            default:                            // 更新 + 削除ファイル数
                iUpdate += dlData.m_DeleteResourceIndex.Count;
                break;
        }
        return iUpdate;
    }

    public ulong GetUpdatedSize()
    {
        ulong iUpdate = this.GetDownloadedSize();
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);

        if (dlData.m_DownloadResourceList != null && dlData.m_LocalResourceList != null)
        {
            switch (this.m_downloadState)
            {
                case eDownload_State.eDS_NEW:       // DL数 + 新規IndexのDL数
                case eDownload_State.eDS_UPDATE:    // DL数 + 新規ファイル数 + 更新ファイルIndexのDL数
                    break;
                case eDownload_State.eDS_DELETE:    // 更新 + 削除ファイルIndexのDL数
                    iUpdate += this.GetDeleteResourceSize(this.m_downloadIndex);
                    break;
                default:                            // 更新 + 削除ファイル数
                    iUpdate += this.GetDeleteResourceSize(dlData.m_DeleteResourceIndex.Count);
                    break;
            }
        }
        return iUpdate;
    }

    public int GetWillUpdateNum()
    {
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        return dlData.m_NewResourceIndex.Count + dlData.m_UpdateResourceIndex.Count + dlData.m_DeleteResourceIndex.Count - this.GetUpdatedNum();
    }

    public ulong GetWillUpdateSize()
    {
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        ulong iNewSize = this.GetNewDownloadResourceSize(dlData.m_NewResourceIndex.Count);
        ulong iUpdateSize = this.GetUpdateDownloadResourceSize(dlData.m_UpdateResourceIndex.Count);
        ulong iDeleteSize = this.GetDeleteResourceSize(dlData.m_DeleteResourceIndex.Count);
        return iNewSize + iUpdateSize + iDeleteSize - this.GetUpdatedSize();
    }

    private ulong GetNewDownloadResourceSize(int a_index)
    {
        ulong iSize = 0;
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        for (int i = 0; i < a_index; ++i)
        {
            if (i < dlData.m_NewResourceIndex.Count)
            {
                iSize += (ulong)dlData.m_DownloadResourceList.GetResourceData(dlData.m_NewResourceIndex[i]).fl_size;
            }
        }
        return iSize;
    }

    private ulong GetUpdateDownloadResourceSize(int a_index)
    {
        ulong iSize = 0;
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        for (int i = 0; i < a_index; ++i)
        {
            if (i < dlData.m_UpdateResourceIndex.Count)
            {
                iSize += (ulong)dlData.m_DownloadResourceList.GetResourceData(dlData.m_UpdateResourceIndex[i]).fl_size;
            }
        }

        return iSize;
    }

    private ulong GetDeleteResourceSize(int a_index)
    {
        ulong iSize = 0;
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        for (int i = 0; i < a_index; ++i)
        {
            if (i < dlData.m_DeleteResourceIndex.Count)
            {
                iSize += (ulong)dlData.m_LocalResourceList.GetResourceData(dlData.m_DeleteResourceIndex[i]).fl_size;
            }
        }

        return iSize;
    }



    /// ローカルリストを保存する.
    private void AddSaveLocalResourceList(CResourceDataInformation a_data)
    {
        // データ初期化.
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        if (this.m_LocalListSaveByteSize == 0)
        {
            dlData.m_TempAddResourceListWork.Clear();
        }

        // 共通処理.
        this.CommonSaveLocalResourceList(dlData.m_TempAddResourceList, dlData.m_TempAddResourceListWork, a_data);
    }
    private void UpdateSaveLocalResourceList(CResourceDataInformation a_data)
    {
        // データ初期化.
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        if (this.m_LocalListSaveByteSize == 0)
        {
            dlData.m_TempUpdateResourceListWork.Clear();
        }

        // 共通処理.
        this.CommonSaveLocalResourceList(dlData.m_TempUpdateResourceList, dlData.m_TempUpdateResourceListWork, a_data);
    }
    private void DeleteSaveLocalResourceList(CResourceDataInformation a_data)
    {
        // データ初期化.
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        if (this.m_LocalListSaveByteSize == 0)
        {
            dlData.m_TempDeleteResourceListWork.Clear();
        }

        // 共通処理.
        this.CommonSaveLocalResourceList(dlData.m_TempDeleteResourceList, dlData.m_TempDeleteResourceListWork, a_data);
    }

    /// ローカルリストを保存する共通処理.
    private void CommonSaveLocalResourceList(List<CTempResourceListData> a_list, List<CTempResourceListData> a_work, CResourceDataInformation a_data)
    {
        // 指定した数だけバラバラに保存する.
        int workListIndex = a_list.Count - 1;
        int targetListIndex = -1;
        CResourceList targetList = null;
        if (workListIndex >= 0)
        {
            if (a_list[workListIndex].m_ResourceList.GetFileListLength() < kTEMP_RESOURCELIST_SAVECOUNT)
            {
                // 指定数に達していない.
                targetListIndex = workListIndex;
            }
        }
        if (targetListIndex == -1)
        {
            // 新規作成用.
            workListIndex = a_list.Count;
            targetList = new CResourceList().Initialize(a_data, this.m_saveDirectoryPathList);
            CTempResourceListData newWork = new CTempResourceListData();
            newWork.m_iResourceListIndex = workListIndex;
            newWork.m_ResourceList = targetList;
            a_list.Add(newWork);
            a_work.Add(newWork);
        }
        else
        {
            // 追加用.
            targetList = a_list[targetListIndex].m_ResourceList.AddResourceData(a_data);

            // 作業用リストから．指定した数に達していないリストを差し替える.
            bool isWorkFound = false;
            for (int iListIndex = 0; iListIndex < a_work.Count; ++iListIndex)
            {
                if (a_work[iListIndex].m_iResourceListIndex == a_list[targetListIndex].m_iResourceListIndex)
                {
                    a_work[iListIndex].m_ResourceList = targetList;
                    isWorkFound = true;
                    break;
                }
            }
            if (!isWorkFound)
            {
                CTempResourceListData newWork = new CTempResourceListData();
                newWork.m_iResourceListIndex = targetListIndex;
                newWork.m_ResourceList = targetList;
                a_work.Add(newWork);
            }
        }

        // データを保存する容量に達したかチェック.
        CheckTempResourceListSave(a_data.m_resourceData);
    }

    private bool CheckTempResourceListSave(BCResourceData a_data)
    {
        bool isSave = false;    // 保存したかどうか.
        this.m_LocalListSaveByteSize += a_data.fl_size;

        // サイズを越したらリストを保存.
        if (this.m_LocalListSaveByteSize >= kLOCALLIST_SAVE_BYTE_SIZE)
        {
            CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
            string dirPath = this.GetResourceListDirPath();

            // リソースリスト保存.
            foreach (CTempResourceListData temp in dlData.m_TempAddResourceListWork)
            {
                SaveResourceList(dirPath + GetTempAddResourceListFileName() + temp.m_iResourceListIndex + ".enc", temp.m_ResourceList);
            }
            // リソースリスト保存.
            foreach (CTempResourceListData temp in dlData.m_TempUpdateResourceListWork)
            {
                SaveResourceList(dirPath + GetTempUpdateResourceListFileName() + temp.m_iResourceListIndex + ".enc", temp.m_ResourceList);
            }
            // リソースリスト保存.
            foreach (CTempResourceListData temp in dlData.m_TempDeleteResourceListWork)
            {
                SaveResourceList(dirPath + GetTempDeleteResourceListFileName() + temp.m_iResourceListIndex + ".enc", temp.m_ResourceList);
            }
            isSave = true;
            this.m_LocalListSaveByteSize = 0;
        }
        return isSave;
    }

    private string GetFileNameWithoutExtension(string a_filename)
    {
        string ans = string.Empty;
        string checkWord = a_filename;

        ans = Path.GetFileNameWithoutExtension(a_filename);
        int f = ans.CompareTo(checkWord);
        if (f != 0)
        {
            ans = GetFileNameWithoutExtension(ans);
        }
        return ans;
    }


    /* :関数::備考==========
     * エラーのフラグを立てる。
     * リトライのフラグを立てる。
     * Return -> なし。
     */
    public void SetError(bool a_bFlag, bool a_bRetry)
    {
        this.m_isError = a_bFlag;
        this.m_isRetry = a_bRetry;
    }

    /* :関数::備考==========
     * 通信エラー、通信リトライを受け取う。
     * Return ->
     */
    public bool IsStopError()
    {
        return this.m_isError && !this.m_isRetry;
    }

    /* :関数::備考==========
     * 通信エラー参照する。
     * Return -> 通信エラー
     */
    public bool GetError()
    {
        return this.m_isError;
    }

    /* :関数::備考==========
     * ダウンロードのキャンセル指示
     * Return -> なし。
     */
    public void Cancel()
    {
        this.m_isCancel = true;
    }

    /* :関数::備考==========
     * 対応するDLデータを取得
     * Return -> CDownloadData
     */
    private CDownloadData GetDownloadData(int a_mode)
    {
        CDownloadData result = null;
        if (this.m_DownloadData == null)
        {
            this.m_DownloadData = new CDownloadData[(int)eDownload_Mode.eDM_MAX];
        }

        if (a_mode < this.m_DownloadData.Length)
        {
            if (this.m_DownloadData[a_mode] == null)
            {
                this.m_DownloadData[a_mode] = new CDownloadData();
            }
            result = this.m_DownloadData[a_mode];
        }
        return result;
    }

    /* :関数::備考==========
     * ファイルアクセスが終了したかどうか
     * Return ->
     */
    private bool IsEndAllFileIO()
    {
        return (!m_isLoadingResourceList &&
                !m_isSavingResourceList &&
                !m_isDeletingResourceList &&
                !m_isSetResource);
    }

    /* :関数::備考==========
     * byte配列の繋ぎ合わせ
     * Return ->
     */
    private byte[] CombinationData(byte[][] a_Data)
    {
        if (a_Data == null)
        {
            Debug.LogError("CombinationData:a_Data is Null!!");
            return null;
        }
        int iAllByte = 0;
        for (int i = 0; i < a_Data.Length; ++i)
        {
            iAllByte += a_Data[i].Length;
        }

        byte[] byAllByte = new byte[iAllByte];

        int iComb = 0;
        for (int i = 0; i < a_Data.Length; ++i)
        {
            a_Data[i].CopyTo(byAllByte, iComb);
            iComb += a_Data[i].Length;
        }
        return byAllByte;
    }

    /* :関数::備考==========
    * SHA1 Hash生成.
    *
    * @param	a_src [in]	生成対象となるバイト配列.
    *
    * Return -> hash文字列(160bit) ※文字列長は40文字になる(引数の長さに依存する訳ではない).
    */
    public static string GetHashCode_Sha1(byte[] a_src)
    {
        if (a_src == null)
        {
            return string.Empty;
        }

        // SHA1CryptoServiceProviderｵﾌﾞｼﾞｪｸﾄ作成
        SHA1 sha1 = new SHA1CryptoServiceProvider();
        // ﾊｯｼｭ値を求める
        byte[] bs = sha1.ComputeHash(a_src);

        // byte型配列を16進数の文字列に変換
        StringBuilder result = new StringBuilder();

        foreach (byte b in bs)
        {
            result.Append(b.ToString("x2"));
        }

        // 結果
        return result.ToString();
    }

    /// ローカルリストとサーバーリストが有効であることを判定します.
    public bool CheckResourceList(eDownload_Mode a_mode)
    {
        CDownloadData dlData = GetDownloadData((int)a_mode);
        if (dlData == null)
        {
            return false;
        }
        if (dlData.m_LocalResourceList == null)
        {
            return false;
        }
        if (dlData.m_DownloadResourceList == null)
        {
            return false;
        }
        return true;
    }

    /// ローカルのリソースリストを読み込みます.
    public void LoadLocalResourceList(eDownload_Mode a_mode)
    {
        this.Initialize();

        this.m_downloadMode = a_mode;
        CDownloadData dlData = GetDownloadData((int)a_mode);
        // ローカルリストの読み込みを行う.
        LoadResourceList();
    }

    /// 現在のdownload modeで指定したローカルリソースのpartial downloadを行います.
    public void DownloadResourceFromLocal(eDownload_Mode a_mode, List<string> a_fileList)
    {
        if (a_fileList == null)
        {
            return;
        }

        if (a_fileList.Count == 0)
        {
            return;
        }

        this.m_downloadMode = a_mode;
        CDownloadData dlData = GetDownloadData((int)a_mode);
        CResourceList resourceList = dlData.m_LocalResourceList;
        if (resourceList != null)
        {
            dlData.m_UpdateResourceIndex.Clear();
            for (int i = 0; i < a_fileList.Count; ++i)
            {
                for (int j = 0; j < resourceList.GetFileListLength(); ++j)
                {
                    string check = GetFileNameWithoutExtension(resourceList.GetResourceData(j).GetFileName());
                    string file = GetFileNameWithoutExtension(a_fileList[i]);
                    if (check.Equals(file))
                    {
                        dlData.m_UpdateResourceIndex.Add(j);
                        break;
                    }
                }
            }
            this.DownLoadUpdateResourceFromLocal();
        }
        else
        {
            Debug.LogWarning("CDownloadManager:DownloadResource:ResourceList is null");
            return;
        }
    }

    private void DownLoadUpdateResourceFromLocal()
    {
        this.Initialize();

        this.m_downloadState = eDownload_State.eDS_UPDATE;
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        dlData.m_DownloadResourceList = dlData.m_LocalResourceList;

        if (dlData.m_UpdateResourceIndex.Count == 0)
        {
            // 一個もなければ次にするよ.
            return;
        }

        // ダウンロード開始.
        this.m_IsConnecting = true;

        this.m_downloadIndex = 0;
        this.m_downloadPartsNum = 1;
        this.m_isPartsDownloadEnd = false;
        this.m_divideDownloadData.Clear();
        this.DownloadUpdateResourceSubFromLocal();
    }

    private void DownloadUpdateResourceSubFromLocal()
    {
        CDownloadData dlData = GetDownloadData((int)this.m_downloadMode);
        // サーバーのリストに対する行番号的ななにかを取得,
        int index = dlData.m_UpdateResourceIndex[this.m_downloadIndex];
        // を,実際に使うデータ本体を取得する．
        BCResourceData resData = dlData.m_DownloadResourceList.GetResourceData(index);

        // DL & Save処理の下準備.
        this.m_GetFileReq.m_index = index;
        this.m_GetFileReq.m_fileName = resData.GetDownloadName();
        this.m_GetFileReq.m_version = resData.ver;
        this.m_GetFileReq.m_partnum = this.m_downloadPartsNum;

        // Co-Routine開始.
        RequestManager(this.m_GetFileReq, 10);
        StartCoroutine(EnumDownloadResource(() => {
            if (m_isCancel)
            {
                CompleteUpdateResource();
                return;
            }

            // 次のリソースへ進む.
            ++this.m_downloadIndex;
            this.m_downloadPartsNum = 1;
            this.m_divideDownloadData.Clear();
            this.m_isPartsDownloadEnd = false;
            if (this.m_downloadIndex < dlData.m_UpdateResourceIndex.Count)
            {
                this.DownloadUpdateResourceSubFromLocal();
            }
            else
            {
                CompleteUpdateResource();
            }
        }));
    }

    /* :関数::備考==========
    * ファイルが存在する場合に削除する。
    *
    * Return -> なし。
    */
    private void DeleteFile(string a_path)
    {
        if (CHTLoadResourceManager.GetInstance().FileExists(a_path, "CDownloadManager::DeleteFile()"))
        {
            System.IO.File.Delete(a_path);
        }
    }

    /* :関数::備考==========
    * bCResourceDataと、指定したディレクトリから実際に格納するべきファイルのパスを捻じ伏せる。
    *
    *
    * Return -> string
    */
    private string GetResourceFilePath(BCResourceData a_data)
    {
        string path = string.Empty;

        if (a_data != null)
        {
            string dir = m_saveDirectoryPathList.GetFileSaveDirectoryPath(a_data.GetResourceType());
            string filePath = dir + a_data.GetFormattingFilePath();
            if (IsPathUnderDirectory(dir, filePath))
            {
                path = filePath;
            }
        }
        return path;
    }

    /// 指定したパスが指定したディレクトリ以下にあるかどうか.
    private static bool IsPathUnderDirectory(string a_dirPath, string a_filePath)
    {
        try
        {
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(a_dirPath) ? "." : a_dirPath);
            string fullPath = Path.GetFullPath(string.IsNullOrEmpty(a_filePath) ? "." : a_filePath);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()) && !baseFull.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            return fullPath.StartsWith(baseFull, StringComparison.Ordinal);
        }
        catch (Exception)
        {
            return false;
        }
    }

    /* :関数::備考==========
    * ローカルリスト/テンポラリ/Data/リソースフォルダ/リソースリストを完全削除する
    * ローカルリストも削除
    * Return -> なし。
    */
    public void RequestFullRecovery()
    {
        DeleteAllResourceList();

        // リソース保存先ディレクトリファイル削除
        DeleteDirectoryFile(m_saveDirectoryPathList.m_ResourceSaveDirectoryPath);

        // フォルダ作成
        CreateDirectory();

        // Nomalのローカルリストを初期化.
        CDownloadData normalDlData = GetDownloadData((int)eDownload_Mode.eDM_NORMAL);
        if (normalDlData.m_LocalResourceList != null)
        {
            normalDlData.m_LocalResourceList = null;
        }

        // サウンドのローカルリストを初期化.
        CDownloadData soundDlData = GetDownloadData((int)eDownload_Mode.eDM_VOICE);
        if (soundDlData.m_LocalResourceList != null)
        {
            soundDlData.m_LocalResourceList = null;
        }
    }

    /// リソースフォルダを完全削除する.
    public void DeleteExternalFileAll()
    {
        // リソース保存先ディレクトリファイル削除
        DeleteDirectoryFile(m_saveDirectoryPathList.m_ResourceSaveDirectoryPath);

        // フォルダ作成
        CreateDirectory();

        // Nomalのローカルリストを初期化.
        CDownloadData normalDlData = GetDownloadData((int)eDownload_Mode.eDM_NORMAL);
        if (normalDlData.m_LocalResourceList != null)
        {
            normalDlData.m_LocalResourceList = null;
        }

        // サウンドのローカルリストを初期化.
        CDownloadData soundDlData = GetDownloadData((int)eDownload_Mode.eDM_VOICE);
        if (soundDlData.m_LocalResourceList != null)
        {
            soundDlData.m_LocalResourceList = null;
        }
    }

    /*
    * ローカルリストの資源を確認し、異常があるファイルを削除してバージョンを戻すことで
    * ゲーム起動時に更新ファイルが取得される状態に仕立て上げることで、再起動後に自動的に
    * 更新は再開される。
    */
    public void RequestSimpleRecovery()
    {
        this.StartCoroutineAsync(EnumRequestSimpleRecovery());
    }

    public IEnumerator EnumRequestSimpleRecovery()
    {
        while (this.m_isRecovery)
        {
            yield return null;
        }
        this.m_isRecovery = true;

        List<string> Error_FilePaths = null;

        // Normal Resource Model
        {
            CDownloadData dlData = GetDownloadData((int)eDownload_Mode.eDM_NORMAL);
            if (dlData.m_LocalResourceList == null)
            {
                this.m_downloadMode = eDownload_Mode.eDM_NORMAL;
                yield return Ninja.JumpToUnity;
                LoadResourceList();
                yield return Ninja.JumpBack;
                yield return null;
            }

            while (!IsEndAllFileIO())
            {
                yield return null;
            }

            Error_FilePaths = CheckResourceAndRecovery(dlData);
            if (Error_FilePaths != null && Error_FilePaths.Count > 0)
            {
                this.m_downloadMode = eDownload_Mode.eDM_NORMAL;
                dlData.m_LocalResourceList.version = 0;
                dlData.m_LocalResourceList.GetBasedResourceListIOFormat().version = 0;
                yield return Ninja.JumpToUnity;
                SaveResourceList(GetResourceListFilePath(), dlData.m_LocalResourceList);
                yield return Ninja.JumpBack;
                yield return null;
            }

            while (!IsEndAllFileIO())
            {
                yield return null;
            }

            for (int i = 0; i < Error_FilePaths.Count; ++i)
            {// 異常ファイルの削除
                DeleteFile(Error_FilePaths[i]);

            }
        }

        // Voice Resource Model
        {
            CDownloadData dlData = GetDownloadData((int)eDownload_Mode.eDM_VOICE);
            if (dlData.m_LocalResourceList == null)
            {
                this.m_downloadMode = eDownload_Mode.eDM_VOICE;
                yield return Ninja.JumpToUnity;
                LoadResourceList();
                yield return Ninja.JumpBack;
                yield return null;
            }

            while (!IsEndAllFileIO())
            {
                yield return null;
            }

            Error_FilePaths = CheckResourceAndRecovery(dlData);
            if (Error_FilePaths != null && Error_FilePaths.Count > 0)
            {
                this.m_downloadMode = eDownload_Mode.eDM_VOICE;
                dlData.m_LocalResourceList.version = 0;
                dlData.m_LocalResourceList.GetBasedResourceListIOFormat().version = 0;
                yield return Ninja.JumpToUnity;
                SaveResourceList(GetResourceListFilePath(), dlData.m_LocalResourceList);
                yield return Ninja.JumpBack;
                yield return null;
            }

            while (!IsEndAllFileIO())
            {
                yield return null;
            }

            for (int i = 0; i < Error_FilePaths.Count; ++i)
            {// 異常ファイルの削除
                DeleteFile(Error_FilePaths[i]);

            }
        }

        this.m_isRecovery = false;
    }

    /* 非同期処理ではないので、陽ではなく陰
    */
    private List<string> CheckResourceAndRecovery(CDownloadData a_data)
    {
        return a_data.m_LocalResourceList.GetProblematicResourcePaths();
    }

    /// ダウンロードサーバー側に存在している指定したワークファイルの名称を指定しているかどうか
    private bool IsExistFileFromServerList(CDownloadData a_data, int a_index)
    {
        if (a_data.m_DownloadResourceList == null || !(a_data.m_DownloadResourceList.IsResourceDatasExist()))
        {
            return false;
        }

        if (a_index >= 0 && a_data.m_DownloadResourceList.GetFileListLength() > a_index)
        {
            // 該当するファイルの所在パスを取得
            BCResourceData iData = a_data.m_DownloadResourceList.GetResourceData(a_index);
            string localFilePath = GetResourceFilePath(iData);

            return CHTLoadResourceManager.GetInstance().FileExists(localFilePath, "CDownloadManager::IsExistFileFromServerList()");
        }

        return false;
    }
}
