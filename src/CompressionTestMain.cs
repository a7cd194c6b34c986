using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using CustomLitJson;

/// <summary>
/// The target folder and the extraction folder are the same directory; the zip file is written
/// beside that folder, not inside the folder it is made from.
/// </summary>
public class CompressionTestMain : MonoBehaviour {

    // 圧縮対象となるフォルダパス.
    private string kCmpTarget;
    // 圧縮後の出力先zipファイルへのパス.
    private string kCmpOutput;
    // zip後の出力先 パス.
    private string kDcmpOutput;

	// Use this for initialization
	void Start () {

        // 圧縮対象となるフォルダパス.
        kCmpTarget = Application.persistentDataPath + "/AssetBundle/Data/3D/chara/99_sample/";
        // 圧縮後の出力先zipファイルへのパス.
        kCmpOutput = Application.persistentDataPath + "/AssetBundle/Data/3D/chara/compressionFiles.zip";
        // zip後の出力先 パス.
        kDcmpOutput = Application.persistentDataPath + "/AssetBundle/Data/3D/chara/99_sample/";

	}

    /// <summary>
    /// 圧縮対象パスと出力先zipパスを指定して圧縮処理を呼ぶ
    /// </summary>
    public void OnClickButtonOne()
    {
        // Passes the folder as the source and the zip path as the destination.
        CZip.Compression(kCmpTarget, kCmpOutput);
    }

    /// <summary>
    /// 指定したzipファイルを解凍
    /// </summary>
    public void OnClickButtonTwo()
    {
        // Extracts the zip back into the folder it was created from.
        CHTLoadResourceManager.GetInstance().DecompressionZipToFile( kCmpOutput, kDcmpOutput, "CompressionTestMain::OnClickButtonTwo()");
    }
}
