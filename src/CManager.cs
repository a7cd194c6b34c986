using UnityEngine;
using com.solvedex.harvest;

/**
 **  @file CManager.cs
 **
 **    @brief Managerの基底クラス.
 */

public class CManager<T> : SingletonMonoBehaviour<T> where T : CHTMonoBehaviour
{
	/// <summary>
	/// Serialized so it can be ticked per scene object in the Inspector.
	/// </summary>
	[SerializeField]
	protected bool m_dontDestroyFlag;
    /// <summary>
    /// Shared with subclasses, which reset and set it around their own setup; every Init override
    /// checks it first so repeated calls are no-ops.
    /// </summary>
    protected bool inited = false;

    /**
     **    @brief コンストラクタ
     */
    public CManager()
    {
    }
	
    /**
     **    @brief Managerの初期化.
     */
    public virtual void Init()
    {
        //初期化済みチェック
        if( inited ) {
            Log.Info( string.Format( "初期化済みのため{0}の初期化処理をスキップします", typeof(T) ),Log.ERichTextColor.normal );
            return;
        }
		
		Log.Info( "Manager Init Start [type]" + typeof(T).Name ,Log.ERichTextColor.normal);
    	
        //DestroyOnLoadしない
        if (m_dontDestroyFlag) {
            // The parent is kept across scene loads, not this object; a manager at the scene
            // root keeps itself.
            DontDestroyOnLoad(transform.parent != null ? transform.parent : gameObject);
        }

		//初期化済みフラグON
        inited = true;

        Log.Info("Manager Init End [type]"  + typeof(T).Name, Log.ERichTextColor.normal);
    }

   /**
   *  @brief 安全に任意の関数を実行する.
   *  @param [in] in_functionId 呼び出す関数のID.
   *  @param [in] in_arguments 引数群.
   *  @return 処理の戻り値.
   *  @details 戻り値がない関数を実行したい場合は、SafetyExecuteFunctionVoid()を使用します.
   */
    public Val SafetyExecuteFunction<Val>( int in_functionId = 0, SafetyExecuteFunctionDelegatorArgument in_argument = null ) {
        // Goes through the wrapping delegator, so the manager is initialised before the chosen
        // function runs.
        return SafetyExecuteFunction<Val>(GetExecuteFunctionDelegator<Val>(in_functionId), in_argument);
    }

    /**
    *  @brief 安全に任意の関数を実行する.
    *  @param [in] in_functionId 呼び出す関数のID.
    *  @param [in] in_arguments 引数群.
    *  @return 処理の戻り値.
    */
    public void SafetyExecuteFunctionVoid( int in_functionId = 0, SafetyExecuteFunctionDelegatorArgument in_argument = null ) {
        SafetyExecuteFunctionVoid(GetExecuteFunctionDelegatorVoid(in_functionId), in_argument);
    }

    /**
    *  @brief 安全に任意の関数を実行する.
    *  @param [in] in_function 実際に呼び出される関数.
    *  @param [in] in_arguments 引数群.
    *  @return 処理の戻り値.
    */
    public Val SafetyExecuteFunction<Val>(SafetyExecuteFunctionDelegator<BCValueType> in_function, SafetyExecuteFunctionDelegatorArgument in_argument = null) {
        // The delegator must return a CValueType of exactly Val; any other result makes the cast
        // throw InvalidCastException.
        return ((CValueType<Val>)in_function(in_argument)).m_val;
    }

    /**
     *  @brief 安全に任意の関数を実行する.
     *  @param [in] in_function 実際に呼び出される関数.
     *  @param [in] in_arguments 引数群.
     *  @return 処理の戻り値.
     */
    public void SafetyExecuteFunctionVoid(SafetyExecuteFunctionDelegatorVoid in_function, SafetyExecuteFunctionDelegatorArgument in_argument = null) {
        in_function(in_argument);
    }

    /**
    *  @brief 任意の関数を実行する情報が詰め込まれた関数を取得する.
    *  @param [in] in_functionId 呼び出す関数のID.
    *  @details 内部でManagerがInit()されていなければInit()する.
    */
    public SafetyExecuteFunctionDelegator<BCValueType> GetExecuteFunctionDelegator<Val>( int in_functionId = 0 ) {
        // The inner function is resolved once, at fetch time; only the init check runs on each
        // call.
        SafetyExecuteFunctionDelegator<BCValueType> innerDelegator = GetExecuteOnlyFunctionDelegator<Val>(in_functionId);
        return (in_argument) =>
        {
            // The check runs when the delegator is invoked, not when it is created, so a delegator
            // can be fetched before Init.
            if (!inited) Init();
            return innerDelegator(in_argument);
        };
    }

    /**
    *  @brief 任意の関数を実行する情報が詰め込まれた関数を取得する.
    *  @param [in] in_functionId 呼び出す関数のID.
    *  @details 内部でManagerがInit()されていなければInit()する.
    */
    public SafetyExecuteFunctionDelegatorVoid GetExecuteFunctionDelegatorVoid( int in_functionId = 0 ) {
        SafetyExecuteFunctionDelegatorVoid innerDelegator = GetExecuteOnlyFunctionDelegatorVoid(in_functionId);
        return (in_argument) =>
        {
            if (!inited) Init();
            innerDelegator(in_argument);
        };
    }

    /**
    *   @brief 実際に実行する処理が定義された関数を取得する
    *   @param [in] in_functionId 呼び出す関数のID.
    *   @details 実行したい関数の数だけ導入する.
    */
    public virtual SafetyExecuteFunctionDelegator<BCValueType> GetExecuteOnlyFunctionDelegator<Val>( int in_functionId = 0 ) {
        // Subclasses override this and map each function ID to a lambda; unknown IDs fall through
        // to the default below.
        switch (in_functionId) {
            case 0: return (in_argument) => {
                // The argument must be a SampleArgument of the same Val; a null argument throws
                // when its fields are read.
                SampleArgument<Val> argument = (SampleArgument<Val>)in_argument;
                return new CValueType<Val>(SampleFunction<Val>(argument.v, argument.a, argument.b));
            };
        }

        //統合
        return (in_argument) => {
            SampleArgument<Val> argument = (SampleArgument<Val>)in_argument;
            return new CValueType<Val>(SampleFunction<Val>(argument.v, argument.a, argument.b));
        };
    }

    /**
    *   @brief 実際に実行する処理が定義された関数を取得する
    *   @param [in] in_functionId 呼び出す関数のID.
    *   @details 実行したい関数の数だけ導入する.
    */
    public virtual SafetyExecuteFunctionDelegatorVoid GetExecuteOnlyFunctionDelegatorVoid( int in_functionId = 0 ) {
        switch (in_functionId) {
            case 0: return (in_argument) => {
                SampleArgumentVoid argument = (SampleArgumentVoid)in_argument;
                SampleFunctionVoid(argument.a, argument.b);
            };
        }

        //統合
        return (in_argument) =>
        {
            SampleArgumentVoid argument = (SampleArgumentVoid)in_argument;
            SampleFunctionVoid(argument.a, argument.b);
        };
    }

    /**
    *   @brief 関数実行時の引数用クラス
    *   @details 定義された子クラスには実行したい関数の引数群を定義する.
    */
    public abstract class SafetyExecuteFunctionDelegatorArgument { }

    //全ての戻り値の大元.
    public abstract class BCValueType{}
    /// <summary>
    /// Wraps any return type so one delegate type covers every function; SafetyExecuteFunction
    /// unwraps m_val.
    /// </summary>
    public class CValueType<Val> : BCValueType {
        public Val m_val;
        public CValueType(Val in_val) {
            m_val = in_val;
        }
    }

    /**
    *   @brief 引数に使用する子クラスのサンプル
    *   @details 制約がゆるい時点でこのようなキャストで渡す形...
    */
    public class SampleArgument<ValType> : SafetyExecuteFunctionDelegatorArgument {
        public ValType v;
        public int a;
        public int b;
    }
    public class SampleArgumentVoid : SafetyExecuteFunctionDelegatorArgument {
        public int a;
        public int b;
    }
    
    //SafetyExecuteFunctionDelegator用の型宣言部.
    //利用者は、この型を支障なく扱えるメソッドを個別に用意(GetExecuteFunctionDelegatorなど).
    public delegate Val SafetyExecuteFunctionDelegator<Val>(SafetyExecuteFunctionDelegatorArgument in_argument = null);
    public delegate void SafetyExecuteFunctionDelegatorVoid(SafetyExecuteFunctionDelegatorArgument in_argument = null);

    //任意の関数として使える関数群. GetExecuteOnlyFunctionDelegator()で実行される.
    public Val SampleFunction<Val>(Val val, int a, int b) {
        return val;
    }
    public void SampleFunctionVoid(int a, int b) {
    }
}
