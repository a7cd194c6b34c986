/*
 * Static helpers for finding child objects and components, parenting objects under a grid and
 * laying it out again, and loading or cloning assets from Resources. Failed lookups return null
 * and log: GetChild, GetComp and the loaders log errors, and GetCompByPath adds warnings on top of
 * GetChild's error.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.solvedex.harvest;
using Object = UnityEngine.Object;

public class GameObjectUtil : MonoBehaviour
{
    /**	@brief	ゲームオブジェクトを階層構造で取得する(ゲームオブジェクト).
    *	@param	goParent    検索元の親となるゲームオブジェクトを指定する.
    *	@param	childPath   子ゲームオブジェクトのパス(\で区切る)を指定する.
    *	@return	(UnityEngine.GameObject) このメソッドの結果.
    */
    public static GameObject GetChild(GameObject goParent, string childPath, bool outputError = true)
    {
    	// FindChild takes a child name or a '/'-separated path below goParent, such as
    	// "Panel/Button"; goParent itself must not be null.
    	Transform transformChild = goParent.transform.FindChild(childPath);
    	
    	if (transformChild == null) {
            if (outputError) {
                Log.Error(string.Format("指定された子ゲームオブジェクトが見つかりません。パス={0}" , childPath));
            }
			return null;
		}
    	
    	return transformChild.gameObject;
	}
    
    /**	@brief	子ゲームオブジェクトの一覧を取得する.
    *	@param	go  親となるゲームオブジェクトを指定する.
    *	@return	(List<UnityEngine.GameObject>) このメソッドの結果.
    */
    public static List<GameObject> GetChildren(GameObject go)
    {
    	List<GameObject> goChildrenList = new List<GameObject>();
    	
    	// Enumerating a Transform yields only direct children, in sibling order, so grandchildren
    	// are not included.
    	foreach ( Transform goChild in go.transform )
    	{
    		goChildrenList.Add( goChild.gameObject );
    	}
    	
    	return goChildrenList;
	}

	// ジェネリック
    /**	@brief	ゲームオブジェクトにアタッチされているコンポーネントを取得する(ジェネリック).
    *	@param	go  ゲームオブジェクトを指定する.
    *	@return (T) このメソッドの結果.
    */
    public static T GetComp<T>(GameObject go) where T: Component
    {
		// A null object and a missing component both give null; the first is logged before the
		// lookup, the second after it.
		if( go == null )
		{
			Log.Error(string.Format( "指定されたゲームオブジェクトが見つかりません。" ));
			return null;
		}
    	T component = go.GetComponent<T>();
    	
    	if (component == null)
    	{
    		Log.Error(string.Format("指定されたコンポーネントが見つかりません。名前={0}" , typeof(T)));
    	}
    	
    	return component;
	}
    
    /**	@brief	ゲームオブジェクトを階層構造で取得してコンポーネントを取得する(ジェネリック).
    *	@param	goParent    検索元の親となるゲームオブジェクトを指定する.
    *	@param	childPath   子ゲームオブジェクトのパス(\で区切る)を指定する.
    *	@return (T) このメソッドの結果.
    */
    public static T GetCompByPath<T>(GameObject goParent, string childPath) where T: Component
    {
    	// GetChild already logs an error for a missing child, so that case logs both an error and
    	// this warning.
    	GameObject goChild = GetChild(goParent, childPath);
    	
    	if (goChild == null)
    	{
    		Log.Warn(string.Format("指定された子インスタンスが見つかりません。名前={0}", childPath), Log.ERichTextColor.normal);
    		return null;
    	}
    	
    	T component = goChild.GetComponent<T>();
    	
    	if (component==null)
    	{
    		Log.Warn(string.Format("指定されたコンポーネントが見つかりません。名前={0}" , typeof(T)), Log.ERichTextColor.normal);
    	}
    	
    	return component;
	}

    public static void AddChildren(GameObject goParent, List<GameObject> goChildren)
    {
    	foreach ( GameObject go in goChildren )
    	{
    		// Assigning transform.parent keeps the world position, so the local position, rotation
    		// and scale are reset to place each child at the parent's origin.
    		go.transform.parent = goParent.transform;
    		go.transform.localPosition = Vector3.zero;
    		go.transform.localRotation = Quaternion.Euler(0,0,0);
    		go.transform.localScale = Vector3.one;
		}
		
		// goParent must carry a UIGrid, since GetComp returns null otherwise; Reposition runs
		// once, after all children are attached.
		UIGrid uiGrid = GetComp<UIGrid>(goParent);
		uiGrid.Reposition();
	}
	
    public static void AddChild(GameObject goParent, GameObject goChild)
    {
		goChild.transform.parent = goParent.transform;
		goChild.transform.localPosition = Vector3.zero;
		goChild.transform.localRotation = Quaternion.Euler(0,0,0);
		goChild.transform.localScale = Vector3.one;
		
		UIGrid uiGrid = GetComp<UIGrid>(goParent);
		uiGrid.Reposition();
	}
	
    public static Object Instant(Object original, Vector3 position, Quaternion rotation)
    {
        // The clone is created for any Object, but the 'as GameObject' cast returns null when
        // original is not a GameObject.
        Object returnObject = Object.Instantiate(original, position, rotation) as GameObject;
        return returnObject;
    }

    public static GameObject Instant(Object original)
    {
        GameObject returnObject = Object.Instantiate(original) as GameObject;
        return returnObject;
    }

    public static GameObject Instant(string path)
    {
        GameObject objectPrefab             = Load(path);
        // Load returns null for a missing prefab, and Instantiate with null throws, so path must
        // name a prefab under a Resources folder.
        GameObject instatatedObject        = (GameObject)Object.Instantiate(objectPrefab); // ゲームオブジェクトのインスタンスを生成
        
        return instatatedObject; // 生成したインスタンスをリターン
    }

	public static GameObject Load(string path)
	{
        // The 'as' cast also yields null when the asset at path exists but is not a GameObject,
        // and that case is logged the same way.
        GameObject prefab = Resources.Load(path) as GameObject;
        
        if (prefab == null) {
            Log.Error(string.Format("指定されたプレハブが見つかりません。指定されたパス={0}" , path));
        }
        
        return prefab;
	}

    /**	@brief	テクスチャをロードするメソッド
    *	@param	path  テクスチャのロードパスを指定する
    *	@return UnityEngine.Texture2D テクスチャクラス
    */
    public static Texture2D LoadTexture(string path)
    {
        // テクスチャのロード
        Texture2D texture2D = Resources.Load(path) as Texture2D;

        if (texture2D == null)
        {
            Log.Error(string.Format("指定されたテクスチャが見つかりません。指定されたパス={0}", path));
        }

        return texture2D;
    }
}
