using System.Collections.Generic;
using UnityEngine;
using com.solvedex.harvest;

//インスタンス管理クラスの継承元
/**
 **  @file CInstanceManager.cs
 **
 **    @brief インスタンス管理の基底クラス.
 */
public class CInstanceManager<InstanceType, MemberType>: CManager<InstanceType> 
	where InstanceType : CInstanceManager<InstanceType, MemberType> 
	where MemberType : class {
    //ローカル変数
    protected List<CInstanceInformation> m_instances;

    /**
     **    @brief コンストラクタ
     */
    public CInstanceManager() {}
	
    /**
     **    @brief Managerの初期化.
     */
    public override void Init() {
        //初期化済みチェック
        if( inited ) {
            Log.Info( string.Format( "初期化済みのため{0}の初期化処理をスキップします", typeof( CInstanceManager<InstanceType, MemberType> ) ),Log.ERichTextColor.normal );
            return;
        }
        
        // base.Init() sets inited to true, so it is reset here and raised again only after the
        // list exists; otherwise GetCursor could see inited true with a null list.
        base.Init();
    	inited = false;
    	
    	Log.Info( "Start Init GameSEManager" ,Log.ERichTextColor.normal);
        
        //インスタンスを保存する用のリストを作成
        m_instances = new List<CInstanceInformation>();

        //終了
        inited = true;

        Log.Info("End Init GameSEManager" ,Log.ERichTextColor.normal);
    }

    /**
     **    @brief 管理しているValue(オブジェクト)を取得する.
     **    @param [in] in_id valueに対応するID.
     **    @return 指定したIDに対応したvalue値.
     **    @attention 失敗時には、nullを返す.
     */
    public T Get<T>(SaveKey.Id in_id) where T : MemberType
    {
    	int iCursor = GetCursor(in_id);

        //指定したvalueがなかったら、nullを返す
        if ( 0 <= iCursor ) {
            // The cast to T is unchecked; asking for a subtype the stored value is not throws
            // InvalidCastException.
            return (T)m_instances[iCursor].m_value;
        }
        Log.Error(Log.CreateCalledFunctionName("CInstanceManager","Get") + " Is Not Setted Value.\n" + "[ID] : " + in_id.ToString());
        // For a reference T this is null, so callers must check the result before use.
        return default(T);
    }

    /**
     **    @brief 指定したValue(オブジェクト)の登録を行う.
     **    @param [in] in_id valueに対応するID.
     **    @param [in] in_value 登録するオブジェクト.
     **    @return なし.
     */
    public void Set( SaveKey.Id in_id, MemberType in_value )
    {
        //valueが登録済みか?
        int iCursor = GetCursor( in_id );

        //登録済み
        if( 0 <= iCursor ) {
            // An ID keeps one entry: setting an existing ID overwrites in place, so the list never
            // holds duplicates from this path.
            m_instances[iCursor].m_value = in_value;
            return;
        }

        //登録
        CInstanceInformation newInstanceInformation = new CInstanceInformation(in_id, in_value);
        // A null value stored here is treated as absent by GetCursor, so a later Set for the same
        // ID reuses that entry instead of appending a second one.
        int iSame = m_instances.FindIndex( x => x.m_id == in_id );
        if( 0 <= iSame ) {
            m_instances[iSame].m_value = in_value;
            return;
        }
        m_instances.Add( newInstanceInformation );
    }

    /**
     **    @brief 指定したValue(オブジェクト)の登録解除を行う.
     **    @param [in] in_id valueに対応するID.
     **    @return なし.
     */
     public void Clear( SaveKey.Id in_id ) {
        //valueが登録済みか?
        int iCursor = GetCursor(in_id);

        //登録済み
        if ( 0 <= iCursor ) {
            //削除
            m_instances.RemoveAt(iCursor);
            return;
        }

        //指定したIDのオブジェクトが登録されていない
        Log.Warn(Log.CreateCalledFunctionName("CInstanceManager", "Clear") + " Failed. Value Is Not Exist.\n" + "[ID] : " + in_id.ToString(), Log.ERichTextColor.normal);
    }
	
    /**
     **    @brief 登録している情報を全て解除する.
     **    @return なし.
     */
     public void ClearAll() {
    	// The returned index is not used; the whole list is emptied whatever the lookup finds.
    	int iCursor = GetCursor(SaveKey.Id.takeoverflag);

        //登録解除
        m_instances.Clear();

    }

    /**
     ** @brief 該当するオブジェクトが登録されているかをチェック.
     **  @param [in] in_id 探すオブジェクトに対応するID.
     **  @return 見つかればtrue 見つからなければfalse.
     **  @details 将来拡張を見据えidを int型にしていません。
     */
    public bool IsValueExist( SaveKey.Id in_id) {
        return 0 <= GetCursor(in_id);
    }

    /**
     ** @brief 指定したオブジェクトが登録されているインデックスを検索.
     **  @param [in] in_id 探すオブジェクトに対応するID.
     **  @return 見つかれば見つかったインデックス(0以上) 見つからなければ-1.
     */
    protected int GetCursor( SaveKey.Id in_id) {
    
        // Lookups trigger lazy initialization, so Get, Set, Clear and IsValueExist all work before
        // Init is called explicitly.
        if ( !inited ) Init();
	    // ID検索
	    for (int ii = 0; ii < m_instances.Count; ii++)
	    {
	        if ( m_instances[ii].m_id == in_id) {
	            // The search stops at the first entry with a matching ID; if its value is null the
	            // result is -1, even when a later entry with that ID holds a value.
	            if (m_instances[ii].m_value != null) {
	                return ii;
	            }
	            else {
	                break;
	            }
	        }
	    }

	    // -1 is the not-found value; every caller tests with 0 <= index.
	    return -1;

	}


	//----------------------------------------------------------------------------------------------
	// @
	// @	Instance管理クラスの型宣言
	// @
    //
    public class CInstanceInformation {
        //パブリック
        public SaveKey.Id m_id;
        public MemberType m_value;

        /**
         *  @brief  コンストラクタ.
         */
        public CInstanceInformation(SaveKey.Id in_id, MemberType in_value)
        {
            m_id = in_id;
            m_value = in_value;
        }
    }
}
