/*
 * Moves a sprite along a path. Subclasses override OnUpdate to move it one step per call and
 * return true when it arrives, and Release tears it down. SetEndEffect stores a character, its
 * data and a score, which Release applies before it destroys the object.
 */
using UnityEngine;

/*****************************************************
アイテムの軌道の基底クラス
 * 継承して使用
*****************************************************/
public class CFlyingItemBase : MonoBehaviour
{
	CMusicUserCharacter m_character;
	CMusicUserCharacterManager.stUserCharacterData m_data;
	int m_setScore;

	protected UISprite m_itemSprite;

	public void SetSprite( string a_spriteName )
	{
		m_itemSprite = GetComponent< UISprite >();
		m_itemSprite.spriteName = a_spriteName;
	}

	public void Release()
	{
		// Without an earlier SetEndEffect the character is null, so Release only detaches and
		// destroys the object.
		if( m_character != null )
		{
			m_character.SetTermPoint( m_data.m_PlayerPattern, m_data.m_PointTerm );
			m_character.CreateAddScore( m_setScore );
		}
		
		transform.parent = null;
		gameObject.SetActive( false );
		Destroy( gameObject );
	}
	
	// 動いた結果、取得位置についたならtrueを返す
	public virtual bool OnUpdate() { return true; }
	
	/// <summary>
	/// リリース時に戻すキャラとそのデータを保存（気力回復用）
	/// </summary>
	/// <param name="a_character">戻すキャラクター</param>
	/// <param name="a_data">戻すデータ</param>
	/// <param name="a_score">情報加算（気力回復等）</param>
	public void SetEndEffect(CMusicUserCharacter a_character, CMusicUserCharacterManager.stUserCharacterData a_data, int a_score)
	{
		m_character = a_character;
		m_data = a_data;
		m_setScore = a_score;
	}
}
