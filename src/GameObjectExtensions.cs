using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// GameObject の拡張メソッド
/// </summary>
public static class GameObjectExtensions
{
	/// <summary>
	/// 子孫から名前で探す(自分は含めない、見つからなければ null)
	/// </summary>
	/// <param name="a_Name">探す名前</param>
	/// <param name="a_bIncludeInactive">非アクティブなものも探すか (CCustomMotion finds "neck" with the default in a model whose parts CActorBase.SetActive has just hidden)</param>
	public static GameObject FindDeep( this GameObject a_Self, string a_Name, bool a_bIncludeInactive = true )
	{
		foreach ( Transform child in a_Self.transform ) {
			if ( !a_bIncludeInactive && !child.gameObject.activeInHierarchy ) {
				continue;
			}
			if ( child.name == a_Name ) {
				return child.gameObject;
			}
			GameObject found = child.gameObject.FindDeep( a_Name, a_bIncludeInactive );
			if ( found != null ) {
				return found;
			}
		}
		return null;
	}

	/// <summary>
	/// 子の一覧(a_bAll なら子孫すべて、そうでなければ直下のみ)
	/// </summary>
	public static GameObject[] GetChildren( this GameObject a_Self, bool a_bAll = false )
	{
		List<GameObject> list = new List<GameObject>();
		AddChildren( a_Self, a_bAll, list );
		return list.ToArray();
	}

	/// <summary>
	/// レイヤーの設定(a_bChildren なら子孫すべても)
	/// </summary>
	public static void SetLayer( this GameObject a_Self, int a_iLayer, bool a_bChildren = false )
	{
		a_Self.layer = a_iLayer;
		if ( !a_bChildren ) {
			return;
		}
		foreach ( GameObject child in a_Self.GetChildren( true ) ) {
			child.layer = a_iLayer;
		}
	}

	private static void AddChildren( GameObject a_Self, bool a_bAll, List<GameObject> a_List )
	{
		foreach ( Transform child in a_Self.transform ) {
			a_List.Add( child.gameObject );
			if ( a_bAll ) {
				AddChildren( child.gameObject, true, a_List );
			}
		}
	}
}
