using UnityEngine;

using com.solvedex.harvest;

/// <summary>
/// MonoBehaviour の基底クラスです
/// </summary>
public class CHTMonoBehaviour : MonoBehaviour
{
    /// <summary>
    /// 初期化
    /// </summary>
    void Start()
    {
    }

    /// <summary>
    /// 更新処理
    /// </summary>
    void Update()
    {
    }

    //-------
    // ユーティリティ
    //-------

    /// <summary>
    /// インスタンスの存在確認を確認する
    /// <para>in_instanceがnullかの確認をします</para>
    /// </summary>
    /// <param name="in_instance">インスタンス</param>
    /// <returns>存在確認結果</returns>
    public bool IsExist<T>( T in_instance )
    {
        // For a generic T this is a plain reference comparison, so Unity's overloaded null check
        // is not used. A destroyed Unity object still counts as existing here.
        return !( null == in_instance );
    }
    
    /// <summary>
    /// コンポーネントの存在確認を確認する
    /// <para>コンポーネントがnullかの確認をします</para>
    /// </summary>
    /// <param name="in_component">コンポーネント</param>
    /// <returns>存在確認結果</returns>
    public bool IsExistComponent( Component in_component )
    {
        return IsExistUnityObject( in_component );
    }

    /// <summary>
    /// UnityEngine.Object型の存在確認を確認する
    /// <para>objがUnityEngine.Objectのnullかの確認をします</para>
    /// </summary>
    /// <param name="obj">インスタンス</param>
    /// <returns>存在確認結果</returns>
    public bool IsExistUnityObject( UnityEngine.Object obj )
    {
        // Uses Unity's overloaded comparison, so destroyed objects count as null.
        return ( obj != null );
    }
    
    /// <summary>
    /// 非オーバーライドの関数が呼ばれたらログを出す処理
    /// </summary>
    /// <param name="in_gameObject">エラーがなったゲームオブジェクト</param>
    /// <param name="in_className">エラーが起こったクラスの名前</param>
    /// <param name="in_functionName">エラーが起こった関数の名前(__FUNCTION__ を使うことを推奨)</param>
    /// <returns>通常常に false が返ってきます</returns>
    public bool CalledNonOverrideFunction( GameObject in_gameObject, string in_className = null, string in_functionName = null )
    {
        // A non-empty prefix is separated from the message by a single space.
        string  msg = Log.CreateCalledFunctionName( in_className, in_functionName );

        if ( !string.IsNullOrEmpty( msg ) ) {
            msg += " ";
        }

        // in_gameObject must not be null, because its name is read twice.
        msg += ( in_gameObject.name + " Called. This Function Is Non-Override." + "\n" + "[Object] : " + in_gameObject.name );

        Log.Warn( msg, Log.ERichTextColor.normal );
        // Always returns false, so callers can return this result directly.
        return false;
    }
}
