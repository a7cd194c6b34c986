/*
 * Plain base class that gives derived objects null checks and fallbacks. IsExist uses plain null
 * comparison, while the UnityEngine.Object checks use Unity's overloaded != so destroyed objects
 * also count as missing. Each SafetyExecute method logs an error when its input is missing and
 * returns a substitute: a new instance, the result of GameObjectUtil.Instant, or an added
 * component.
 */
using System;

using UnityEngine;

using com.solvedex.harvest;

/// <summary>
/// インスタンスオブジェクトの基底クラスです
/// </summary>
public class CHTObject
{
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CHTObject()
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
        // T is unconstrained, so this is a reference comparison: a destroyed Unity object passed
        // here still counts as existing, and any value type always does.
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
    /// </summary>
    /// <param name="obj">存在確認をするオブジェクト</param>
    /// <returns>存在確認結果</returns>
    public bool IsExistUnityObject( UnityEngine.Object obj )
    {
        // Unity's overloaded != treats destroyed objects as null as well as real null references.
        return ( obj != null );
    }
    
    /// <summary>
    /// in_instanceの確認をしてnullだったらダミーインスタンスを返す
    /// CHTObject派生のクラスのみ使用可能
    /// interfaceのように生成できないクラスを引数にぶち込むのは厳禁！
         /// </summary>
         /// <param name="in_instance">対象インスタンス</param>
         /// <returns>in_instanceがnullでない場合はin_instance、そうでない場合はダミーインスタンス</returns>
    public T SafetyExecute<T>( T in_instance ) where T : CHTObject, new()
    {
        if ( !IsExist( in_instance ) )
        {
            Log.Error( "Safety Execute Error!! Create Dummy!!" );
        }

        // The new() constraint lets a missing instance be replaced by a default-constructed T, so
        // T cannot be an interface or abstract type.
        return ( IsExist( in_instance ) ) ? in_instance : new T();
    }
    
    /// <summary>
    /// ゲームオブジェクトが存在しているか確認し、GameObjectのダミーオブジェクトを作る
    /// </summary>
    /// <param name="in_instance">元となるゲームオブジェクト</param>
    /// <param name="in_executeInstance">ダミーゲームオブジェクトの生成に使うインスタンス</param>
    /// <returns>in_instanceが存在する場合はin_instance、そうでない場合はダミーゲームオブジェクト</returns>
    public GameObject SafetyExecuteGameObject( GameObject in_instance, GameObject in_executeInstance )
    {
        if ( !IsExistUnityObject( in_instance ) )
        {
            Log.Error( "Safety Execute Error!! Create Dummy!!" );
        }

        // When in_instance is missing or destroyed, GameObjectUtil.Instant is applied to
        // in_executeInstance and its result is returned.
        return ( IsExistUnityObject( in_instance ) ) ? in_instance : GameObjectUtil.Instant( in_executeInstance );
    }
    
    /// <summary>
    ///  コンポーネントが存在しているか確認し、コンポーネントのダミーオブジェクトを作る
    /// </summary>
    /// <param name="in_instance">元となるコンポーネント</param>
    /// <param name="in_executeInstance">ダミーコンポーネントの生成に使うインスタンス</param>
    /// <returns>in_instanceが存在する場合はin_instance、そうでない場合はダミーコンポーネント</returns>
    public T SafetyExecuteComponent<T>( T in_instance, GameObject in_executeInstance ) where T : Component
    {
        if ( !IsExistUnityObject( in_instance ) )
        {
            Log.Error( "Safety Execute Error!! Create Dummy!!" );
        }

        // The fallback adds a new T component to in_executeInstance.
        return ( IsExistUnityObject( in_instance ) ) ? in_instance : in_executeInstance.AddComponent<T>();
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
        string  msg = Log.CreateCalledFunctionName( in_className, in_functionName );

        // The space separates the call text only when CreateCalledFunctionName returned non-empty
        // text.
        if ( !string.IsNullOrEmpty( msg ) ) {
            msg += " ";
        }

        msg += ( in_gameObject.name + " Called. This Function Is Non-Override." + "\n" + "[Object] : " + in_gameObject.name );

        Log.Warn( msg, Log.ERichTextColor.normal );
        return false;
    }
}
