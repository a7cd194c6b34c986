using UnityEngine;

/*===========================================================================================*/
/*! 
 *  メインUIパーツの基本
 *  
 *  @attention メインUIパーツの基本的な機能
 *					
 *  @date    2014/04/31
*/
/*===========================================================================================*/
public class CMusicPartsBase
{
	/// <summary>
	/// 制御するUI
	/// </summary>
	protected GameObject ng;


	/// <summary>
	/// Plain class, not a MonoBehaviour, so Unity never calls Update; the owner must. Virtual
	/// members are empty so each part overrides only what it needs.
	/// </summary>
	public CMusicPartsBase()
	{
		
	}


	/// <summary>
	/// リリース
	/// </summary>
	public virtual void Release()
	{
	}



	/// <summary>
	/// アクティブ設定
	/// </summary>
	/// <param name="a_bOn"></param>
	public void SetActive( bool a_bOn )
	{
		// ng is assigned in each subclass Setup; calling this before Setup throws
		// NullReferenceException.
		ng.SetActive( a_bOn );
	}


	/// <summary>
	/// 更新処理
	/// </summary>
	public virtual void Update()
	{
	}


	/// <summary>
	/// ポーズ
	/// </summary>
	/// <param name="a_bPause">ポーズ情報</param>
	public virtual void Pause( bool a_bPause )
	{
	}


	/// <summary>
	/// 復帰時のセーブ
	/// </summary>
	public virtual void RecoverySave()
	{
	}


	/// <summary>
	/// 復帰時のロード
	/// </summary>
	public virtual void RecoveryLoad()
	{
	}
}
