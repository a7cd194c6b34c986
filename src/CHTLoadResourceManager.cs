/*
 * Wraps file, directory, Resources, AssetBundle, JSON and zip operations so that most calls run
 * through Process, which writes a before and an after timing entry to WWWTimer, tagged with the
 * caller's function name and a detail string such as the path. GetInstance lazily builds one
 * manager from a prefab, and Awake keeps it alive across scene loads. Semi-async Resources loads
 * are queued as CLoadAsyncRecord entries. Update starts a single coroutine that loads them one at
 * a time and resets state through FinishLoadSemiAsyncCoroutine when it finishes or after 60
 * seconds. The nested argument classes pack two parameters into one object to fit the one-argument
 * ProcessArgument delegate.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;

using UnityEngine;

#pragma warning disable 168, 219

/// <summary>
/// リソース読込を遅延させ、コルーチンで読み込みを行えるようにする
/// </summary>
public class CHTLoadResourceManager : MonoBehaviour
{
    /// <summary>
    /// Cached manager set by GetInstance. It stays null until the prefab load, the instantiation
    /// and GetComponent all succeed, so a failed attempt is repeated on the next call.
    /// </summary>
    private static  CHTLoadResourceManager  m_instance = null;


    /// <summary>
    /// Records waiting to be loaded. The drain coroutine swaps this list for a new empty one, so
    /// records pushed while a drain runs wait for the next drain.
    /// </summary>
    private List<CLoadAsyncRecord>  m_loadAsyncRecord;
    /// <summary>
    /// Handle of the running drain coroutine, or null when none runs.
    /// StartResourceLoadStackRecordsSemiAsyncCoroutine tests it so that only one drain runs at a
    /// time.
    /// </summary>
    private Coroutine               m_loadSemiAsyncCoroutine;
    /// <summary>
    /// Seconds of frame time counted by Update while a drain runs. FinishLoadSemiAsyncCoroutine
    /// sets it back to zero.
    /// </summary>
    private float                   m_outerWait;

    //---

    private CHTLoadResourceManager()
    {
        // Puts the coroutine handle and timeout counter into their idle state. Awake does the same
        // again after creating the record list.
        FinishLoadSemiAsyncCoroutine();
    }

    //---

    /// <summary>
    /// リソースマネージャを取得
    /// リソースマネージャがなければ生成
    /// </summary>
    public static  CHTLoadResourceManager  GetInstance()
    {
        // Only the first successful call builds the manager; later calls return the cached
        // component.
        if ( m_instance == null )
        {
            // リソースプレハブ読込
            GameObject managerPrefab = Resources.Load( "HTAssets/HTLoadResourceManager" ) as GameObject;
            GameObject fpsManager = null;
                
            // Resources.Load gives null when nothing is at the path, and the "as" cast gives null
            // when the asset is not a GameObject.
            if ( managerPrefab == null )
            {
                Debug.LogError( "CHTLoadResourceManager::GetInstance() Load Manager Failed." );    
                
                // m_instance is left null here, so the next GetInstance call tries the whole load
                // again.
                return null;
            }

            // インスタンス生成
                fpsManager = UnityEngine.Object.Instantiate( managerPrefab ) as GameObject;

            if ( fpsManager == null )
            {
                Debug.LogError( "CHTLoadResourceManager::GetInstance() Instantiate Manager Failed." );    
                
                return null;
            }
                
            // コンポーネント取得
            m_instance = fpsManager.GetComponent<CHTLoadResourceManager>();

            // Without the component on the prefab root, null is returned. The next call loads and
            // instantiates the prefab again.
            if ( m_instance == null )
            {
                Debug.LogError( "CHTLoadResourceManager::GetInstance() GetComponent Failed." );    
            }
        }

        return m_instance;
    }
    
    //---

    /// <summary>
    /// 初期化 εΘ( ͠⊙ ʖ̯ ͠⊙ )ɜ
    /// </summary>
    void Awake()
    {
        // The manager survives scene changes, so the cached m_instance and any running drain
        // coroutine stay valid.
        UnityEngine.Object.DontDestroyOnLoad( gameObject );

        // The list must exist before Update or PushResourcesLoadSemiAsyncRecord touches it. Unity
        // runs Awake before the first Update.
        m_loadAsyncRecord = new List<CLoadAsyncRecord>();

        FinishLoadSemiAsyncCoroutine();
    }

    void Update()
    {    
        // Starts a drain when records are queued and none is running, so records pushed with
        // PushResourcesLoadSemiAsyncRecord alone are picked up here.
        StartResourceLoadStackRecordsSemiAsyncCoroutine();
        
        if ( m_loadSemiAsyncCoroutine != null )
        {
            m_outerWait += Time.deltaTime;
            // The limit is counted from the drain's start, not per record. Example: 2,000 frames
            // at 0.031 s add up to 62 s, which trips it. Records still held in the stopped
            // coroutine's local list are not put back into m_loadAsyncRecord.
            if ( 60.0f < m_outerWait )
            {
                Debug.LogError( "CHTLoadResourceManager::Update() Coroutine TimeOut." );
                StopCoroutine( m_loadSemiAsyncCoroutine );
                // Clearing the handle lets the next Update start a fresh drain for any records
                // queued since.
                FinishLoadSemiAsyncCoroutine();
            }
        }
    }

    //---

    /// <summary>
    /// ファイルの存在確認
    /// </summary>
    /// <param name="in_path">ファイルのパス</param> 
    /// <returns>ファイルの存在</returns>
    public  bool    FileExists(string in_path, string in_functionName)
    {
        // Process calls File.Exists on the path and logs the timing with a "path : ..." detail.
        return Process<bool, string>( 
            in_path,
            in_functionName,
            "File.Exists.",
            GetPathInfo( in_path ),
            System.IO.File.Exists
        );
    }

    /// <summary>
    /// ファイル全バイト取得.
    /// </summary>
    /// <param name="in_path">ファイルのパス</param> 
    /// <returns>ファイルbyte</returns>
    public  byte[]  FileReadAllBytes(string in_path, string in_functionName)
    {
        return Process<byte[], string>( 
            in_path, 
            in_functionName,
            "File.ReadAllBytes.",
            GetPathInfo( in_path ),
            System.IO.File.ReadAllBytes
        );
    }

    /// <summary>
    /// パスからファイルを取得しbyte配列に格納
    /// </summary>
    /// <param name="in_path">ファイルのパス</param> 
    /// <returns>ファイルbyte</returns>
    public  byte[]  BinaryReadFromPath(string in_path, string in_functionName)
    {
        // The stream is opened outside Process, so the timing entries cover only the read.
        // FileMode.Open throws when the file does not exist.
        System.IO.FileStream    t_fs = new System.IO.FileStream( in_path, System.IO.FileMode.Open );

        byte[]  t_ret = Process<byte[], System.IO.FileStream>( 
            t_fs, 
            in_functionName,
            "(BinaryReader)bw.Read().",
            "path : " + in_path,
            BinaryReader
        );

        // BinaryReader has already closed this stream when it closed itself. A second Close on a
        // FileStream does nothing more.
        t_fs.Close();

        return t_ret;
    }
        
    /// <summary>
    /// ファイルからバイト
    /// </summary>
    /// <param name="in_fs">FileStream</param> 
    /// <returns>ファイルbyte</returns>
    protected  byte[]  BinaryReader(System.IO.FileStream in_fs)
    {
        System.IO.BinaryReader  t_br = new System.IO.BinaryReader( in_fs );

        // Reads the whole stream length from the current position. The int cast limits this to
        // lengths that fit in an int.
        byte[]  t_ret = t_br.ReadBytes( (int)t_br.BaseStream.Length );

        // Closing the reader also closes in_fs, the stream it wraps.
        t_br.Close();

        return t_ret;
    }

    /// <summary>
    /// ファイルの書き込み
    /// </summary>
    public  System.Boolean  FileWriteAllBytes( string in_path, byte[] in_data, string in_functionName )
    {
        // The path and data are packed into one object for the single-argument delegate.
        // in_data.Length is read for the log detail before anything is written.
        return Process<System.Boolean, CFileWriteAllBytesArgument>( 
            new CFileWriteAllBytesArgument( in_path, in_data ),
            in_functionName,
            "File.WriteWriteAllBytes().",
            "bytes : " + in_data.Length.ToString() + " path : " + in_path,
            FileWriteAllBytesOneArgument
        );
    }

    /// <summary>
    /// ファイルの書き込み
    /// </summary>
    /// <param name="in_argument">引数</param>
    /// <returns>成否</returns>
    protected  bool FileWriteAllBytesOneArgument( CFileWriteAllBytesArgument in_argument )
    {
        return FileWriteAllBytesNaked( in_argument.m_path, in_argument.m_data );
    }

    /// <summary>
    /// ファイルの書き込み
    /// </summary>
    protected  bool FileWriteAllBytesNaked( string in_path, byte[] in_data )
    {
        // WriteAllBytes creates or overwrites the file. Errors surface as exceptions, so the
        // result is true whenever this returns.
        System.IO.File.WriteAllBytes( in_path, in_data );

        return true;
    }

    /// <summary>
    /// パスからファイルのバイナリ書き込み
    /// </summary>
    public  System.Boolean BinaryWriterToPath( byte[] in_data, string in_path, string in_functionName )
    {
        // FileMode.Create truncates an existing file to zero length before writing.
        System.IO.FileStream t_fs = new System.IO.FileStream(
            in_path,
            System.IO.FileMode.Create,
            System.IO.FileAccess.Write
        );

        // BinaryWriter closes t_fs through BinaryWriterNaked, so the Close below has no further
        // effect.
        System.Boolean t_ret = BinaryWriter( t_fs, in_data, in_functionName );

        t_fs.Close();

        return t_ret;
    }
    
    /// <summary>
    /// ファイルのバイナリ書き込み
    /// </summary>
    public  System.Boolean  BinaryWriter( System.IO.FileStream in_fs, byte[] in_data, string in_functionName )
    {
        return Process<System.Boolean, CBinaryWriterArgument>( 
            new CBinaryWriterArgument( in_fs, in_data ), 
            in_functionName,
            "(BinaryWriter)bw.Write().",
            "bytes : " + in_data.Length.ToString(),
            BinaryWriterOneArgument
        );
    }

    /// <summary>
    /// ファイルのバイナリ書き込み
    /// </summary>
    /// <param name="in_argument">引数</param>
    /// <returns>成否</returns>
    protected  bool BinaryWriterOneArgument( CBinaryWriterArgument in_argument )
    {
        return BinaryWriterNaked( in_argument.m_fs, in_argument.m_data );
    }

    /// <summary>
    /// ファイルのバイナリ書き込み
    /// </summary>
    protected  System.Boolean  BinaryWriterNaked( System.IO.FileStream in_fs, byte[] in_data )
    {
        System.IO.BinaryWriter  t_bw = new System.IO.BinaryWriter( in_fs );

        t_bw.Write( in_data );

        // Closing the writer also closes the FileStream passed in, so a caller of BinaryWriter
        // cannot use in_fs afterwards.
        t_bw.Close();

        return true;
    }

    /// <summary>
    /// ファイルのストリーム書き込み
    /// </summary>
    public  System.Boolean  FileStreamAppendFromStringList( System.Collections.Generic.List<string> in_strings, string a_path, string in_functionName )
    {
        // FileMode.Append creates the file if it is missing and positions the stream at its end.
        System.IO.FileStream    t_fs = System.IO.File.Open( a_path, System.IO.FileMode.Append );

        foreach ( System.String str in in_strings )
        {
            // Each string is written as its own UTF-8 line ending in CRLF and gets its own timing
            // entries. The method returns true whatever the writes do, unless one throws.
            FileStreamWrite(
                t_fs,
                System.Text.Encoding.UTF8.GetBytes( str + "\r\n" ),
                in_functionName
            );
        }

        t_fs.Close();

        return true;
    }

    /// <summary>
    /// ファイルのストリーム書き込み
    /// </summary>

    public  System.Boolean  FileStreamWrite( System.IO.FileStream in_fs, byte[] a_data, string in_functionName )
    {
        System.Boolean t_ret = Process<System.Boolean, byte[]>(
            a_data,
            in_functionName,
            "(BinaryWriter)bw.Write().",
            "bytes : " + a_data.Length.ToString(),
            ( byte[] a_data2 ) => { 
                // The lambda ignores its parameter and writes the captured a_data. It is the same
                // array Process passes in, so the effect is the same.
                in_fs.Write(a_data, 0, a_data.Length);

                return true;
            }
        );

        return t_ret;
    }

    //---

    /// <summary>
    /// ディレクトリの存在確認
    /// </summary>
    public  System.Boolean  DirectoryExists( string in_dir, string in_functionName )
    {
        return Process<System.Boolean, System.String>( 
            in_dir,
            in_functionName,
            "Directory.Exists.",
            GetPathInfo( in_dir ),
            System.IO.Directory.Exists 
        );
    }
    
    /// <summary>
    /// ディレクトリの作成
    /// </summary>
    public  System.IO.DirectoryInfo  DirectoryCreateDirectory( System.String in_dir, string in_functionName )
    {
        // Directory.CreateDirectory also creates missing parent directories. It returns a
        // DirectoryInfo when the directory already exists, too.
        return Process<System.IO.DirectoryInfo, System.String>( 
            in_dir,
            in_functionName,
            "Directory.CreateDirectory.",
            GetPathInfo( in_dir ),
            System.IO.Directory.CreateDirectory 
        );
    }

    /// <summary>
    /// ファイル一覧
    /// </summary>
    public  System.String[] DirectoryGetFiles( System.String in_dir, string in_functionName )
    {
        return Process<System.String[], System.String>( 
            in_dir,
            in_functionName,
            "Directory.GetFiles.",
            GetPathInfo( in_dir ),
            System.IO.Directory.GetFiles
        );
    }
    
    /// <summary>
    /// ファイル一覧
    /// </summary>
    public  System.String[] DirectoryGetFilesPattern( System.String in_dir, System.String in_pattern, string in_functionName )
    {
        // Calls the Naked method directly, with no timing entries. in_functionName is not used.
        return DirectoryGetFilesPatternNaked( in_dir, in_pattern );
    }
    
    /// <summary>
    /// ファイル一覧
    /// </summary>
    protected  System.String[] DirectoryGetFilesPatternNaked( System.String in_dir, System.String in_pattern )
    {
        return System.IO.Directory.GetFiles( in_dir, in_pattern );
    }
    
    
    /// <summary>
    /// ファイル一覧
    /// </summary>
    public  System.String[] DirectoryGetFilesPatternOption( System.String in_dir, System.String in_pattern, System.IO.SearchOption in_option, string in_functionName )
    {
        // Like DirectoryGetFilesPattern, this calls the Naked method directly, so nothing is
        // logged and in_functionName is unused.
        return DirectoryGetFilesPatternOptionNaked( in_dir, in_pattern, in_option );
    }

    /// <summary>
    /// ファイル一覧
    /// </summary>
    protected  System.String[] DirectoryGetFilesPatternOptionNaked( System.String in_dir, System.String in_pattern, System.IO.SearchOption in_option )
    {
        return System.IO.Directory.GetFiles( in_dir, in_pattern, in_option );
    }

    /// <summary>
    /// ディレクトリ一覧
    /// </summary>
    public  System.String[] DirectoryGetDirectories( System.String in_dir, string in_functionName )
    {
        return Process<System.String[], System.String>( 
            in_dir,
            in_functionName,
            "Directory.GetDirectories.",
            GetPathInfo( in_dir ),
            System.IO.Directory.GetDirectories
        );
    }
    
    /// <summary>
    /// ロード
    /// </summary>
    public  UnityEngine.Object  ResourcesLoad( System.String in_path, string in_functionName )
    {
        // The method group resolves to the Resources.Load(string) overload, which matches
        // ProcessArgument<Object, string>.
        return Process<UnityEngine.Object, System.String>(
            in_path,
            in_functionName,
            "Resources.Load.",
            GetPathInfo( in_path ),
            Resources.Load
        );
    }

    /// <summary>
    /// 非同期ロード
    /// </summary>
    [System.Obsolete("重複コールで並行処理になるため直接コール非推奨.第二引数は自身からのコールされた際にログを無効化する用.Asyncは非同期の為,Updateでチェックするようにしないと開始時間しか取ることが出来ない.")]
    public  UnityEngine.ResourceRequest  ResourcesLoadAsync( CLoadAsyncRecord in_record, bool outputWWWLog = true )
    {
        // ResourcesLoadSingleSemiAsync passes false because the ProcessCoroutine around it already
        // writes the timing entries for this record.
        return Process<UnityEngine.ResourceRequest, CLoadAsyncRecord>( 
            in_record,
            in_record.m_functionName,
            "Resources.LoadAsync.",
            GetPathInfo( in_record.m_path ),
            ResourcesLoadAsyncNaked,
            outputWWWLog
        );
    }
    
    /// <summary>
    /// ※値などの格納はコルーチンでやる
    /// </summary>
    protected  UnityEngine.ResourceRequest  ResourcesLoadAsyncNaked( CLoadAsyncRecord in_record )
    {
        UnityEngine.ResourceRequest t_ret = Resources.LoadAsync( in_record.m_path );
        // The request is stored on the record so that ResourcesLoadSingleSemiAsync can poll isDone
        // through the record it received.
        in_record.m_stData.m_resReq = t_ret;

        return t_ret;
    }
    
    /// <summary>
    /// Starts one asynchronous load and yields a frame at a time until the request reports isDone
    /// or 90 seconds pass.
    /// </summary>
    public  System.Collections.IEnumerator  ResourcesLoadSingleSemiAsync( CLoadAsyncRecord in_record )
    {
        float t_wait = 0.0f;
        
        ResourcesLoadAsync( in_record, false );
        
        while ( !in_record.m_stData.m_resReq.isDone )
        {
            t_wait += Time.deltaTime;
            // This per-record limit starts no earlier than Update's 60-second limit for the whole
            // drain, so the Update limit normally trips first.
            if ( 90.0f < t_wait )
            {
                Debug.LogError( "CHTLoadResourceManager::ResourcesLoadStackRecordsSemiAsyncCoroutine() TimeOut." );
                
                yield break;
            }
            
            yield return null;
            
            if ( null == in_record.m_stData.m_resReq )
            {
                Debug.LogError( "Breakpoint!!" );
            }
        }
    }

    public  void  ResourcesLoadSemiAsync( CLoadAsyncRecord in_record )
    {
        // Queues the record, then tries to start a drain at once. When a drain is already running,
        // the record waits in the new list until Update starts the next drain.
        PushResourcesLoadSemiAsyncRecord( in_record );
        StartResourceLoadStackRecordsSemiAsyncCoroutine();
    }
        
    protected  IEnumerator  ResourcesLoadStackRecordsSemiAsyncCoroutine()
    {
        // Runs the whole drain inside ProcessCoroutine, so the drain gets one before and one after
        // timing entry. The record count in the detail is taken when the drain starts.
        yield return StartCoroutine(
            ProcessCoroutine<bool>(
                true, 
                " - Internal Call - ",
                "Resources.ResourcesLoadStackRecordsSemiAsyncCoroutineNaked.",
                "records : " + m_loadAsyncRecord.Count.ToString(),
                ResourcesLoadStackRecordsSemiAsyncCoroutineNaked
            )
        );
    }

    /// <summary>
    /// in_dummy is not used; the parameter exists only to fit the ProcessArgument&lt;IEnumerator,
    /// bool&gt; signature.
    /// </summary>
    public  IEnumerator  ResourcesLoadStackRecordsSemiAsyncCoroutineNaked( bool in_dummy )
    {
        SetLoadingFramerate();

        // The queue is detached, and new pushes go to a fresh list. This keeps the list being
        // iterated from growing under the loop.
        List<CLoadAsyncRecord> t_loadAsyncRecord = m_loadAsyncRecord;
        m_loadAsyncRecord = new List<CLoadAsyncRecord>();

        while ( 0 < t_loadAsyncRecord.Count )
        {
            // Records are handled in push order. Each one finishes, or times out, before the next
            // one starts.
            CLoadAsyncRecord    t_record = t_loadAsyncRecord[ 0 ];
        
            yield return StartCoroutine( 
                ProcessCoroutine<CLoadAsyncRecord>(
                    t_record, 
                    t_record.m_functionName,
                    "ResourcesLoadSingleSemiAsync.",
                    GetPathInfo( t_record.m_path ),
                    ResourcesLoadSingleSemiAsync
                )
            );

            // The record is removed only after its load coroutine has returned.
            t_loadAsyncRecord.RemoveAt( 0 );

            //---
        }
        
        // Resets the handle and timer so that Update can start a new drain for anything pushed
        // during this one.
        FinishLoadSemiAsyncCoroutine();
    }
    
    /// <summary>
    /// Prepare～ResourceLoadStackRecordsCoroutineを起動
    /// </summary>
    public  System.Boolean  StartResourceLoadStackRecordsSemiAsyncCoroutine()
    {
        // Requires both that no drain is running and that at least one record is waiting. The
        // result reports whether a drain was started.
        if ( ( m_loadSemiAsyncCoroutine == null ) 
            && ( 0 < m_loadAsyncRecord.Count ) )
        {
            m_loadSemiAsyncCoroutine = StartCoroutine( ResourcesLoadStackRecordsSemiAsyncCoroutine() );

            return true;
        }

        return false;
    }
    
    /// <summary>
    /// 生で積む場合はこれをPush
    /// </summary>
    public  System.Boolean  PushResourcesLoadSemiAsyncRecord( CLoadAsyncRecord in_record )
    {
        // Only queues the record. The drain starts on the next Update or on a call to
        // StartResourceLoadStackRecordsSemiAsyncCoroutine.
        m_loadAsyncRecord.Add( in_record );

        return true;
    }

    /// <summary>
    /// ファイルからAssetBundleを生成
    /// </summary>
    public  UnityEngine.AssetBundle CreateAssetBundleFromFile( string in_path, string in_functionName )
    {
        // Runs the AssetBundle.CreateFromFile call through Process, so the call is timed and
        // logged like the file operations.
        return Process<UnityEngine.AssetBundle, System.String>( 
            in_path,
            in_functionName,
            "AssetBundle.CreateFromFile.",
            GetPathInfo( in_path ),
            AssetBundle.CreateFromFile
        );
    }

    /// <summary>
    /// コルーチン終了処理
    /// </summary>
    public  bool    FinishLoadSemiAsyncCoroutine()
    {
        // Called on normal completion, on timeout in Update, and at startup, so the handle and
        // timer are in the idle state in each of these cases.
        m_loadSemiAsyncCoroutine = null;
        m_outerWait = 0.0f;

        SetDefaultFramerate();

        return true;
    }

    //---

    /// <summary>
    /// Zip解凍
    /// </summary>
    /// <param name="in_stream">圧縮ストリーム</param>
    public  System.Boolean  DecompressionCommon( System.IO.Stream in_stream, string in_destPath, string in_functionName )
    {
        // Packs the stream and destination into CDecompressionCommonArgument for the one-argument
        // delegate, with the destination as log detail.
        return Process<System.Boolean, CDecompressionCommonArgument>(
            new CDecompressionCommonArgument( in_stream, in_destPath ),
            in_functionName,
            "Zip::DecompressionCommon().", 
            "dest : " + in_destPath,
            DecompressionCommonOneArgument
        );
    }

    /// <summary>
    /// Zip解凍
    /// </summary>
    /// <param name="in_argument">引数</param>
    /// <returns>成否</returns>
    public  System.Boolean  DecompressionCommonOneArgument( CDecompressionCommonArgument in_argument )
    {
        return DecompressionCommonNaked( in_argument.m_stream, in_argument.m_destPath );
    }

    /// <summary>
    /// Zip解凍
    /// </summary>
    /// <param name="in_stream">圧縮ストリーム</param>
    public  System.Boolean  DecompressionCommonNaked( System.IO.Stream in_stream, string in_destPath )
    {
        Debug.Log( "Zip:Decompression:Start!" );

        // 展開先ディレクトリの絶対パス
        System.String   t_destFull = System.IO.Path.GetFullPath( string.IsNullOrEmpty( in_destPath ) ? "." : in_destPath );
        // The destination gets a trailing separator so the prefix test in IsPathInsideDirectory
        // matches whole directory names only. Example: with /data/out/ as the destination,
        // /data/outside/x.txt does not pass, though it starts with /data/out.
        if ( !t_destFull.EndsWith( System.IO.Path.DirectorySeparatorChar.ToString() )
            && !t_destFull.EndsWith( System.IO.Path.AltDirectorySeparatorChar.ToString() ) )
        {
            t_destFull += System.IO.Path.DirectorySeparatorChar;
        }

        // Zip入力ストリーム化
        ICSharpCode.SharpZipLib.Zip.ZipInputStream  t_zis = new ICSharpCode.SharpZipLib.Zip.ZipInputStream( in_stream );
        
        // Each GetNextEntry call moves to the next entry header, and Read then returns that
        // entry's data until it ends.
        ICSharpCode.SharpZipLib.Zip.ZipEntry    t_zipEntry;
        
        // ステップごとに読み込んで展開
        while ( null != ( t_zipEntry = t_zis.GetNextEntry() ) )
        {
            // File entries are written out; directory entries only create the directory.
            if ( !t_zipEntry.IsDirectory )
            {
                // 引数から受け取ったパスとエントリパスを結合
                System.String   t_file          = System.IO.Path.GetFileName( t_zipEntry.Name );
                System.String   t_dirInZip      = System.IO.Path.GetDirectoryName( t_zipEntry.Name );
                // Example: entry "a/b.txt" with destination "out" gives the directory "out/a" and
                // the file "out/a/b.txt". The path is built from in_destPath, not from t_destFull.
                System.String   t_extructTarget = System.IO.Path.Combine( in_destPath, t_dirInZip );
                
                // 出力ファイルパス結合
                System.String           t_outPath = System.IO.Path.Combine( t_extructTarget, t_file );

                // 展開先ディレクトリ外を指すエントリは展開しない
                if ( !IsPathInsideDirectory( t_outPath, t_destFull ) )
                {
                    // An entry such as "../x.txt" resolves above the destination. It is logged and
                    // skipped, and extraction goes on with the next entry.
                    Debug.LogError( "Zip:Decompression:Invalid Entry Path. " + t_zipEntry.Name );
                    continue;
                }
                
                // 展開ターゲットディレクトリが存在しない場合は生成
                System.IO.Directory.CreateDirectory( t_extructTarget );

                // ファイルストリームでZipエントリパスから吐き出し
                System.IO.FileStream    t_streamWriter = new System.IO.FileStream( t_outPath, System.IO.FileMode.Create, System.IO.FileAccess.Write );
                
                int size = 0;
                byte[] t_data = new byte[2048];
                // Copies the entry in 2048-byte chunks. Read returns 0 at the end of the current
                // entry, which ends the loop.
                while ( 0 < ( size = t_zis.Read( t_data, 0, t_data.Length ) ) )
                {
                    t_streamWriter.Write( t_data, 0, size );
                }
                
                // Each output file is closed before the next entry is read.
                t_streamWriter.Close();
            }
            else
            {
                // Directory entry names end with a separator. For example, "a/b/" gives "a/b", so
                // combining it with the destination gives the directory itself.
                System.String   t_dirInZip      = System.IO.Path.GetDirectoryName( t_zipEntry.Name );
                System.String   t_extructTarget = System.IO.Path.Combine( in_destPath, t_dirInZip );

                // 展開先ディレクトリ外を指すエントリは展開しない
                if ( !IsPathInsideDirectory( t_extructTarget, t_destFull ) )
                {
                    Debug.LogError( "Zip:Decompression:Invalid Entry Path. " + t_zipEntry.Name );
                    continue;
                }

                // フォルだが空だった場合はファイル出力がなされないのでここでディレクトリを作る
                System.IO.Directory.CreateDirectory( t_extructTarget );
            }
        }   // while ( null != ( t_zipEntry = t_zis.GetNextEntry() ) )
        
        Debug.Log( "Zip:Decompression:End!" );
        t_zis.Close();
        
        return true;
    }

    /// <summary>
    /// パスがディレクトリ内を指しているか
    /// </summary>
    private static bool IsPathInsideDirectory( string in_path, string in_dirFull )
    {
        // GetFullPath resolves ".." segments before the comparison. The prefix test is ordinal, so
        // it is case-sensitive. The two equality tests accept the destination itself: "/data/out"
        // plus a separator equals "/data/out/".
        string t_full = System.IO.Path.GetFullPath( in_path );

        return t_full.StartsWith( in_dirFull, System.StringComparison.Ordinal )
            || ( t_full + System.IO.Path.DirectorySeparatorChar ) == in_dirFull
            || ( t_full + System.IO.Path.AltDirectorySeparatorChar ) == in_dirFull;
    }

       
    /// <summary>
    /// Zip解凍
    /// </summary>
    /// <param name="in_stream">圧縮ストリーム</param>
    public  System.Byte[] DecompressionMemoryCommon( System.IO.Stream in_stream, string in_functionName )
    {
        // The memory and string variants log " - No Info -" as detail, because a stream has no
        // path to report.
        return Process<System.Byte[], System.IO.Stream>(
            in_stream,
            in_functionName,
            "Zip::DecompressionMemoryCommon().", 
            " - No Info -",
            DecompressionMemoryCommonNaked
        );
    }

    /// <summary>
    /// Zip解凍
    /// </summary>
    /// <param name="a_stream">圧縮ストリーム</param>
    public  System.Byte[] DecompressionMemoryCommonNaked( System.IO.Stream a_stream )
    {        
        // Stays null when the archive has no file entries.
        System.Byte[]   t_ret = null;

        Debug.Log( "Zip:Decompression:Start!" );

        // Zip入力ストリーム化
        ICSharpCode.SharpZipLib.Zip.ZipInputStream  t_zis = new ICSharpCode.SharpZipLib.Zip.ZipInputStream( a_stream );
        
        ICSharpCode.SharpZipLib.Zip.ZipEntry    t_zipEntry;
        
        // ステップごとに読み込んで展開
        while ( null != ( t_zipEntry = t_zis.GetNextEntry() ) )
        {
            if ( !t_zipEntry.IsDirectory )
            {
                System.IO.MemoryStream  t_stream        = new System.IO.MemoryStream();
            
                int size = 0;
                byte[] t_data = new byte[2048];
                while ( 0 < ( size = t_zis.Read( t_data, 0, t_data.Length ) ) )
                {
                    t_stream.Write( t_data, 0, size );
                }
                
                // Each file entry replaces t_ret, so for an archive with several files the bytes
                // of the last file entry are returned.
                t_ret = t_stream.ToArray();
                
                t_stream.Close();
            }
        }   // while ( null != ( t_zipEntry = t_zis.GetNextEntry() ) )
        
        Debug.Log( "Zip:Decompression:End!" );
        t_zis.Close();
        
        return t_ret;
    }

    /// <summary>
    /// Zip解凍
    /// </summary>
    /// <param name="in_stream">圧縮ストリーム</param>
    public  System.String DecompressionStringCommon( System.IO.Stream in_stream, string in_functionName )
    {
        return Process<System.String, System.IO.Stream>(
            in_stream,
            in_functionName,
            "Zip::DecompressionStringCommon().", 
            " - No Info -",
            DecompressionStringCommonNaked
        );
    }

    /// <summary>
    /// Zip解凍
    /// </summary>
    /// <param name="a_stream">圧縮ストリーム</param>
    public  System.String DecompressionStringCommonNaked( System.IO.Stream a_stream )
    {        
        // Stays empty when the archive has no file entries.
        System.String   t_ret = string.Empty;

        Debug.Log( "Zip:Decompression:Start!" );

        // Zip入力ストリーム化
        ICSharpCode.SharpZipLib.Zip.ZipInputStream  t_zis = new ICSharpCode.SharpZipLib.Zip.ZipInputStream( a_stream );
        
        ICSharpCode.SharpZipLib.Zip.ZipEntry    t_zipEntry;
        
        // ステップごとに読み込んで展開
        while ( null != ( t_zipEntry = t_zis.GetNextEntry() ) )
        {
            if ( !t_zipEntry.IsDirectory )
            {
                System.IO.MemoryStream  t_stream = new System.IO.MemoryStream();
            
                int size = 0;
                byte[] t_data = new byte[2048];
                while ( 0 < ( size = t_zis.Read( t_data, 0, t_data.Length ) ) )
                {
                    t_stream.Write( t_data, 0, size );
                }
                
                // As in the byte variant, each file entry replaces the result, so the UTF-8 text
                // of the last file entry is returned.
                t_ret = Encoding.GetEncoding( "utf-8" ).GetString( t_stream.ToArray() );
                
                t_stream.Close();
            }
        }   // while ( null != ( t_zipEntry = t_zis.GetNextEntry() ) )
        
        Debug.Log( "Zip:Decompression:End!" );
        t_zis.Close();
        
        return t_ret;
    }
    
    //---
    
    /// <summary>
    /// Json読込版復号化
    /// </summary>
    /// <param name="in_bytes">バイト</param>
    /// <returns>文字列</returns>
    public  System.String   Decrypt( byte[] in_bytes )
    {
        return null;
    }

    //---

    /// <summary>
    /// シリアライズ
    /// </summary>
    /// <returns>文字列化オブジェクト</returns>
    public  System.String   Serialize( System.Object in_value, string in_functionName )
    {
        System.String t_ = ( "value : " + in_value );

        // Only the log detail is shortened; the full value is still serialized. Example: a
        // 5,000-character detail becomes its first 2,048 characters plus "...", 2,051 in all.
        t_ = ( 2048 < t_.Length ? t_.Substring( 0, 2048 ) + "..." : t_ );

        return Process<System.String, System.Object>( 
                in_value,
                in_functionName,
                "JsonFx.Json.JsonWriter.Serialize.",
                t_,
                JsonFx.Json.JsonWriter.Serialize
            );
    }
    
    /// <summary>
    /// デシリアライズ
    /// </summary>
    /// <returns>オブジェクト</returns>
    public  Type    Deserialize<Type>( System.String in_json, string in_functionName )
    {
        System.String t_ = ( "json : " + in_json );

        // Same cut as in Serialize. The full JSON string still goes to
        // JsonReader.Deserialize<Type>.
        t_ = ( 2048 < t_.Length ? t_.Substring( 0, 2048 ) + "..." : t_ );

        return Process<Type, System.String>( 
                in_json,
                in_functionName,
                "JsonFx.Json.JsonReader.Deserialize.",
                t_,
                JsonFx.Json.JsonReader.Deserialize<Type>
            );
    }
    
    //---

    /// <summary>
    /// 値解凍
    /// </summary>
    /// <param name="in_value">値</param>
    public  System.String   DecompressionZipToString( byte[] in_value, string in_functionName )
    {
        // in_value.Length is read for the log detail before CZip.DecompressionString runs.
        return Process<System.String, byte[]>( 
                in_value,
                in_functionName,
                "CZip.DecompressionString.",
                "bytes : " + in_value.Length.ToString(),
                CZip.DecompressionString
            );
    }
    
    //---

    /// <summary>
    /// 解凍処理
    /// </summary>
    /// <param name="in_srcPath">元パス</param>
    /// <param name="in_dstPath">先パス</param>
    public  void    DecompressionZipToFile( string in_srcPath, string in_dstPath, string in_functionName )
    {
        // The Boolean result of Process is discarded, so failures show up only as exceptions.
        // Overload resolution picks DecompressionZipToFileOneArgument by argument type.
        Process<System.Boolean, CDecompressionZipToFileArgument>( 
                new CDecompressionZipToFileArgument( in_srcPath, in_dstPath ),
                in_functionName,
                "CZip.Decompression ftof.",
                "src : " + in_srcPath + " dest : " + in_dstPath,
                DecompressionZipToFileOneArgument
            );
    }
    
    /// <summary>
    /// 解凍処理
    /// </summary>
    /// <param name="in_argument">引数</param>
    /// <returns>成否</returns>
    public  System.Boolean  DecompressionZipToFileOneArgument( CDecompressionZipToFileArgument in_argument )
    {
        DecompressionZipToFileNaked( in_argument.m_srcPath, in_argument.m_dstPath );

        return true;
    }
    
    /// <summary>
    /// 解凍処理
    /// </summary>
    /// <param name="in_srcPath">元パス</param>
    /// <param name="in_dstPath">先パス</param>
    public  System.Boolean  DecompressionZipToFileNaked( string in_srcPath, string in_dstPath )
    {
        CZip.Decompression( in_srcPath, in_dstPath );

        return true;
    }
    
    /// <summary>
    /// 解凍処理
    /// </summary>
    /// <param name="in_srcBytes">元バイト配列</param>
    /// <param name="in_dstPath">先パス</param>
    public  void    DecompressionZipToFile( byte[] in_srcBytes, string in_dstPath, string in_functionName )
    {
        // Same as the path overload, but the argument type selects the byte-array
        // DecompressionZipToFileOneArgument.
        Process<System.Boolean, CDecompressionZipToFileArgument2>(
                new CDecompressionZipToFileArgument2( in_srcBytes, in_dstPath ),
                in_functionName,
                "CZip.Decompression btof.",
                "dest : " + in_dstPath + " bytes : " + in_srcBytes.Length.ToString(),
                DecompressionZipToFileOneArgument
            );
    }
    /// <summary>
    /// 解凍処理
    /// </summary>
    /// <param name="in_argument">引数</param>
    /// <returns>成否</returns>
    public  System.Boolean  DecompressionZipToFileOneArgument( CDecompressionZipToFileArgument2 in_argument )
    {
        DecompressionZipToFileNaked( in_argument.m_srcBytes, in_argument.m_dstPath );

        return true;
    }
    
    /// <summary>
    /// 解凍処理
    /// </summary>
    /// <param name="in_srcBytes">元バイト配列</param>
    /// <param name="in_dstPath">先パス</param>
    public  System.Boolean  DecompressionZipToFileNaked( byte[] in_srcBytes, string in_dstPath )
    {
        CZip.Decompression( in_srcBytes, in_dstPath );

        return true;
    }

    //---

    public  delegate    ValueType   ProcessArgument<ValueType, ArgumentType>( ArgumentType in_string );

    /// <summary>
    /// 指定された引数で指定された関数を実行し、WWW開始、終了時間をログに記録.
    /// </summary>
    /// <param name = "in_argunemt">
    /// コールバックに渡す引数.
    /// </param>
    /// <param name = "in_functionName">
    /// 呼びだされた関数名
    /// </param>
    /// <param name = "in_processInfo">
    /// 実行した処理の説明
    /// </param>
    /// <param name = "in_detailInfo">
    /// 処理に付加する情報、ファイルパスなど
    /// </param>
    /// <param name = "in_callback">
    /// 実際に実行したい処理
    /// </param>
    /// <param name = "outputWWWLog">
    /// WWWの開始終了のログを記録するかを指定できる用..ユーザー呼び出し時はfalseにする
    /// </param>
    public  ValueType   Process<ValueType, ArgumentType>( 
            ArgumentType in_argunemt,
            string in_functionName,
            string in_processInfo,
            string in_detailInfo, 
            ProcessArgument<ValueType, ArgumentType> in_callback,
            bool outputWWWLog = true )
    {
        // The start time is taken before the callback so that the after entry can carry both the
        // start and end times.
        string startTimeInfo = GetTimeString();
        
        if ( outputWWWLog )
        {
            PushWWWTimerBeforeLog( startTimeInfo, in_functionName, in_processInfo, in_detailInfo );
        }
        
        // An exception thrown by the callback leaves Process before the after entry is written.
        ValueType ret = in_callback( in_argunemt );
        
        if ( outputWWWLog )
        {
            PushWWWTimerAfterLog( GetTimeString(), in_functionName, in_processInfo, in_detailInfo, startTimeInfo );
        }
        
        return ret;
    }
    
    /// <summary>
    /// 指定された引数で指定されたコルーチンを実行し、WWW開始、終了時間をログに記録.
    /// </summary>
    /// <param name = "in_argunemt">
    /// コールバックに渡す引数.
    /// </param>
    /// <param name = "in_functionName">
    /// 呼びだされた関数名
    /// </param>
    /// <param name = "in_processInfo">
    /// 実行した処理の説明
    /// </param>
    /// <param name = "in_detailInfo">
    /// 処理に付加する情報、ファイルパスなど
    /// </param>
    /// <param name = "in_callback">
    /// 実際に実行したい処理
    /// </param>
    /// <param name = "outputWWWLog">
    /// WWWの開始終了のログを記録するかを指定できる用.ユーザー呼び出し時はfalseにする
    /// </param>
    public  IEnumerator     ProcessCoroutine<ArgumentType>( 
            ArgumentType in_argunemt,
            string in_functionName,
            string in_processInfo,
            string in_detailInfo,
            ProcessArgument<IEnumerator, ArgumentType> in_callback,
            bool outputWWWLog = true)
    {
        // Taken when the coroutine first runs, not when ProcessCoroutine is called.
        string startTimeInfo = GetTimeString();
        
        if ( outputWWWLog )
        {
            PushWWWTimerBeforeLog( startTimeInfo, in_functionName, in_processInfo, in_detailInfo );
        }
        
        // The inner routine is started on this MonoBehaviour and waited for, so the after entry is
        // written only when the inner routine ends.
        yield return  StartCoroutine( in_callback( in_argunemt ) );
        
        if ( outputWWWLog )
        {
            PushWWWTimerAfterLog( GetTimeString(), in_functionName, in_processInfo, in_detailInfo, startTimeInfo );
        }
    }
    
    /// <summary>
    /// 時間情報の取得
    /// </summary>
    public  string  GetTimeString()
    {
        // Two-digit year and millisecond precision, in local time.
        return "Time : " + System.DateTime.Now.ToString( "yy-MM-dd HH:mm:ss.fff" );
    }
    
    /// <summary>
    /// パス情報の取得
    /// </summary>
    public  string  GetPathInfo( string in_path )
    {
        return "path : " + in_path;
    }

    /// <summary>
    /// WWWタイマーログのビフォー書き込み
    /// </summary>
    public  bool    PushWWWTimerBeforeLog( string in_timeInfo, string in_funcInfo, string in_processInfo, string in_detailInfo )
    {
        return PushWWWTimerLog( in_timeInfo + " " + in_funcInfo, "before", in_processInfo, in_detailInfo );
    }
    
    /// <summary>
    /// WWWタイマーログのアフター書き込み
    /// </summary>
    public  bool    PushWWWTimerAfterLog( string in_timeInfo, string in_funcInfo, string in_processInfo, string in_detailInfo, string in_startInfo )
    {
        // The start time is appended to the detail. For example, "path : a" becomes "path : a
        // StartTime : ...", because GetTimeString starts with "Time : ".
        return PushWWWTimerLog( in_timeInfo + " " + in_funcInfo, "after", in_processInfo, in_detailInfo + " Start" + in_startInfo );
    }
    
    /// <summary>
    /// WWWタイマーログの書き込み
    /// </summary>
    public  bool    PushWWWTimerLog( string in_callInfo, string in_stepInfo, string in_processInfo, string in_detailInfo )
    {
        // The parts are joined with single spaces in the order call, step, process, detail.
        WWWTimer.PushStatic( new WWWTimer.APIArgument(
                in_callInfo + " " + in_stepInfo + " " + in_processInfo + " " + in_detailInfo
            )
        );

        return true;
    }
    
    /// <summary>
    /// デフォルトフレームレート設定
    /// </summary>
    public  bool    SetDefaultFramerate()
    {
        return true;
    }

    /// <summary>
    /// ローディング中のフレームレート設定
    /// </summary>
    public  bool    SetLoadingFramerate()
    {
        return true;
    }
    
    //---
    //---
    //---

    public  class   CLoadAsyncRecord
    {
        /// <summary>
        /// Resources path given to Resources.LoadAsync.
        /// </summary>
        public  string              m_path;
        /// <summary>
        /// Caller name used in the timing entries for this record.
        /// </summary>
        public  string              m_functionName;
        /// <summary>
        /// ResourcesLoadAsyncNaked stores the ResourceRequest in its m_resReq field, which the load
        /// coroutine polls.
        /// </summary>
        public  CResourceManager.stDATA m_stData;

        public CLoadAsyncRecord( string in_path, string in_functionName, CResourceManager.stDATA in_stData )
        {
            m_path = in_path;
            m_functionName = in_functionName;
            m_stData    = in_stData;
        }
    }
    
    /// <summary>
    /// Carries the path and data for FileWriteAllBytes through the one-argument delegate.
    /// </summary>
    public  class   CFileWriteAllBytesArgument
    {
        public  string  m_path;
        public  byte[]  m_data;
        
        public CFileWriteAllBytesArgument( string in_path, byte[] in_data )
        {
            m_path  = in_path;
            m_data  = in_data;
        }
    }
    
    /// <summary>
    /// Carries the stream and data for BinaryWriter through the one-argument delegate.
    /// </summary>
    public  class   CBinaryWriterArgument
    {
        public  System.IO.FileStream    m_fs;
        public  byte[]                  m_data;
        
        public CBinaryWriterArgument( System.IO.FileStream in_fs, byte[] in_data )
        {
            m_fs    = in_fs;
            m_data  = in_data;
        }
    }

    /// <summary>
    /// 引数圧縮Common
    /// </summary>
    public  class   CDecompressionCommonArgument
    {
        /// <summary>
        /// Carries the compressed stream and extraction directory for DecompressionCommon.
        /// </summary>
        public  System.IO.Stream    m_stream;
        public  System.String       m_destPath;
        
        public CDecompressionCommonArgument( System.IO.Stream in_stream, System.String in_dstPath )
        {
            m_stream    = in_stream;
            m_destPath  = in_dstPath;
        }
    }

    /// <summary>
    /// 引数圧縮ZipToFile
    /// </summary>
    public  class   CDecompressionZipToFileArgument
    {
        /// <summary>
        /// Carries the archive path and destination for the path overload of
        /// DecompressionZipToFile.
        /// </summary>
        public  System.String   m_srcPath;
        public  System.String   m_dstPath;
        
        public CDecompressionZipToFileArgument( System.String in_srcPath, System.String in_dstPath )
        {
            m_srcPath  = in_srcPath;
            m_dstPath  = in_dstPath;
        }
    }
        
    /// <summary>
    /// 引数圧縮ZipToFile
    /// </summary>
    public  class   CDecompressionZipToFileArgument2
    {
        /// <summary>
        /// Carries the archive bytes and destination for the byte-array overload of
        /// DecompressionZipToFile.
        /// </summary>
        public  System.Byte[]   m_srcBytes;
        public  System.String   m_dstPath;
        
        public CDecompressionZipToFileArgument2( System.Byte[] in_srcBytes, System.String in_dstPath )
        {
            m_srcBytes  = in_srcBytes;
            m_dstPath  = in_dstPath;
        }
    }
}
