/**
 * @file   CPrefabParts.cs
 * @brief  UIで使われているリソースに関する処理を取り扱うクラス
 *         テクスチャ,アトラス,フォント情報のセット
 * @date   2016/06/02.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/**
 * @class   CPrefabParts
 * @brief   UIで使われているリソースに関する処理を取り扱うクラス
 *          テクスチャ,アトラス,フォント情報のセット
 * @date    2016/06/02
 */
public class CPrefabParts : MonoBehaviour {

	/// <summary>
	/// Which component a part fills; chosen by the first assigned target in sprite, texture, label
	/// order.
	/// </summary>
	private enum TYPE {
		NULL,
		SPRITE,
		TEXTURE,
		LABEL,
	}
	[SerializeField]
	private UISprite  targetSprite  = null;
	[SerializeField]
	private UITexture targetTexture = null;
	[SerializeField]
	private UILabel   targetLabel   = null;
	[SerializeField]
	private string    resourceName  = null;


	/** パーツのリサイクルに利用 */
	private static List<CPrefabParts> partsList = new List<CPrefabParts>();

	/** パーツロード中かのフラグ */
	private bool isLoadingParts = false;


	/** パーツがロード中かの判定を返す */
	public static bool isLoading {
		get {
			// True while any registered part is between SetupResources and its assignment.
			foreach (CPrefabParts parts in partsList) {
				if (parts.isLoadingParts) {
					return true;
				}
			}
			return false;
		}
	}


	/**
	 * @return 割り当て対象のリソースタイプを返す
	 */
	private TYPE resourceType {
		get {
			if (targetSprite != null) {
				return TYPE.SPRITE;
			}
			if (targetTexture != null) {
				return TYPE.TEXTURE;
			}
			if (targetLabel != null) {
				return TYPE.LABEL;
			}
			return TYPE.NULL;
		}
	}


	/**
	 * @brief   Unityイベント関数
	 *          オブジェクト生成時
	 * @date    2016/06/06
	 */
	void Awake() {
		if (!partsList.Contains(this)) {
			partsList.Add(this);
		}
	}
	
	
	/**
	 * @brief   Unityイベント関数
	 *          オブジェクト破棄時
	 * @date    2016/06/06
	 */
	void OnDestroy() {
		partsList.Remove(this);
	}


	/**
	 * @brief   オブジェクト自身を含めた子オブジェクトのCPrefabPartsを
	 *          リストに登録する
	 * @date    2016/06/06
	 * @param[in] obj 対象となるオブジェクト
	 */
	public static void AddPartsListInChildren(GameObject obj) {
		// Inactive children are included because their Awake has not run and they would otherwise
		// never be registered.
		var children = obj.GetComponentsInChildren<CPrefabParts>(true);
		for (var num = 0; num < children.Length; ++num) {
			if (!partsList.Contains(children[num])) {
				partsList.Add(children[num]);
			}
		}
	}


	/**
	 * @brief   登録されているCPrefabPartsが必要とするリソースをロードし、
	 *          ロード完了後にリソースを割り当てて待機用のGameObjectを破棄する
	 * @date    2016/06/06
	 */
	public static void SetupResources() {
		// Dictionaries merge parts that share a resource so each id is loaded once; the value
		// holds the load handle, -1 until requested.
		var dictAtlasID   = new Dictionary<int, int>();
		var dictTextureID = new Dictionary<int, int>();
		var dictFontID    = new Dictionary<int, int>();
		
		// 必要なアトラス・テクスチャ・フォントのロードを行うためにハンドルIDを集める
		foreach(CPrefabParts parts in partsList) {
			switch (parts.resourceType) {
				case TYPE.SPRITE:
				{
					var id = CResourceManager.Instance.FindResourceID((int)RESOURCE_CATEGORY.ATLAS_CATEGORY, parts.resourceName);
					if (id == -1) {
						Debug.LogError("Atlas : " + parts.resourceName + " is not found.");
						// A part whose resource is not found is skipped and never flagged as
						// loading.
						continue;
					} else {
						dictAtlasID[id] = -1;
					}
					break;
				}
				case TYPE.TEXTURE:
				{
					// Textures are looked up and loaded in the atlas category, matching the apply
					// step below.
					var id = CResourceManager.Instance.FindResourceID((int)RESOURCE_CATEGORY.ATLAS_CATEGORY, parts.resourceName);
					if (id == -1) {
						Debug.LogError("Texture : " + parts.resourceName + " is not found.");
						continue;
					} else {
						dictTextureID[id] = -1;
					}
					break;
				}
				case TYPE.LABEL:
				{
					var id = CResourceManager.Instance.FindResourceID((int)RESOURCE_CATEGORY.FONT_CATEGORY, parts.resourceName);
					if (id == -1) {
						Debug.LogError("Font : " + parts.resourceName + " is not found.");
						continue;
					} else {
						dictFontID[id] = -1;
					}
					break;
				}
			}
			// Flagged only after its id is collected, so isLoading stays true until assignment.
			parts.isLoadingParts = true;
		}
		// Keys are copied first because writing to a dictionary while enumerating its keys would
		// throw.
		var listAtlasID = new List<int>(dictAtlasID.Keys);
		var listTextureID = new List<int>(dictTextureID.Keys);
		var listFontID = new List<int>(dictFontID.Keys);
		foreach(int id in listAtlasID) {
			dictAtlasID[id] = CResourceManager.Instance.Load((int)RESOURCE_CATEGORY.ATLAS_CATEGORY, id);
		}
		foreach(int id in listTextureID) {
			dictTextureID[id] = CResourceManager.Instance.Load((int)RESOURCE_CATEGORY.ATLAS_CATEGORY, id);
		}
		foreach(int id in listFontID) {
			dictFontID[id] = CResourceManager.Instance.Load((int)RESOURCE_CATEGORY.FONT_CATEGORY, id);
		}
		
		// ロード後にリソース情報を割り当てる処理
		WaitFunc(
			() =>
			{
				// Polled every frame; any handle still -1 or not finished keeps the wait going.
				foreach(int hRsc in dictAtlasID.Values) {
					if (hRsc == -1) {
						// ロードされていない
						return false;
					}
					if (!CResourceManager.Instance.IsLoadEnd(hRsc)) {
						// ロード終了していない
						return false;
					}
				}
				foreach(int hRsc in dictTextureID.Values) {
					if (hRsc == -1) {
						// ロードされていない
						return false;
					}
					if (!CResourceManager.Instance.IsLoadEnd(hRsc)) {
						// ロード終了していない
						return false;
					}
				}
				foreach(int hRsc in dictFontID.Values) {
					if (hRsc == -1) {
						// ロードされていない
						return false;
					}
					if (!CResourceManager.Instance.IsLoadEnd(hRsc)) {
						// ロード終了していない
						return false;
					}
				}
				return true;
			},
			() =>
			{
				// Every registered part is visited, including ones whose lookup failed earlier;
				// those have no loaded handle and are left unassigned.
				int hLoaded;
				foreach(CPrefabParts parts in partsList) {
					switch (parts.resourceType) {
						case TYPE.SPRITE:
						{
							var id = CResourceManager.Instance.FindResourceID((int)RESOURCE_CATEGORY.ATLAS_CATEGORY, parts.resourceName);
							if (dictAtlasID.TryGetValue(id, out hLoaded)) parts.Apply(hLoaded);
							break;
						}
						case TYPE.TEXTURE:
						{
							var id = CResourceManager.Instance.FindResourceID((int)RESOURCE_CATEGORY.ATLAS_CATEGORY, parts.resourceName);
							if (dictTextureID.TryGetValue(id, out hLoaded)) parts.Apply(hLoaded);
							break;
						}
						case TYPE.LABEL:
						{
							var id = CResourceManager.Instance.FindResourceID((int)RESOURCE_CATEGORY.FONT_CATEGORY, parts.resourceName);
							if (dictFontID.TryGetValue(id, out hLoaded)) parts.Apply(hLoaded);
							break;
						}
					}
					// Parts with no target reach here too and are simply marked done.
					parts.isLoadingParts = false;
				}
			}
		);
	}


	/**
	 * @brief   条件が満たされるまで待機し、その後コールバックを実行する
	 *          待機用のGameObjectは処理終了後に破棄される
	 * @date    2016/06/06
	 * @param[in] IsOK 待機を終えてよいかの判定処理を行う関数
	 * @param[in] Callback 待機終了時に実行されるコールバック関数
	 */
	private static void WaitFunc(System.Func<bool> IsOK, System.Action Callback) {
		// A separate host object runs the coroutine so waiting does not depend on any part staying
		// alive.
		var GO = new GameObject("LOAD_PREFAB_PARTS");
		var script = GO.AddComponent<CPrefabParts>();
		// Cleanup is appended so it runs after assignment, in the same call.
		Callback += () =>
		{
			// 処理終了後にGameObjectを削除
			Destroy(GO);
		};
		script.StartCoroutine(Wait(IsOK, Callback));
	}


	/**
	 * @brief   判定関数がtrueを返すまで毎フレーム待機し、コールバックを実行する
	 * @date    2016/06/06
	 * @param[in] IsOK 待機を終えてよいかの判定処理を行う関数
	 * @param[in] Callback 待機終了時に実行されるコールバック関数
	 * @return IEnumerator
	 */
	private static IEnumerator Wait(System.Func<bool> IsOK, System.Action Callback) {
		// Checks once before the first yield, so already finished loads complete in the same
		// frame.
		while (!IsOK()) {
			yield return null;
		}
		Callback();
	}


	/**
	 * @brief   保持するリソースタイプに応じて、リソースの適用関数を呼び出す
	 * @date    2016/06/06
	 * @param[in] hRsc 適用するリソースのハンドル
	 */
	private void Apply(int hRsc) {
		switch (resourceType) {
			case TYPE.SPRITE:
			{
				GameObject item = CResourceManager.Instance.GetData(hRsc) as GameObject;
				UIAtlas atlas = item.GetComponent<UIAtlas>();
				targetSprite.atlas = atlas;
				break;
			}
			case TYPE.TEXTURE:
			{
				Texture item = CResourceManager.Instance.GetData(hRsc) as Texture;
				targetTexture.mainTexture = item;
				break;
			}
			case TYPE.LABEL:
			{
				var item = CResourceManager.Instance.GetData(hRsc) as GameObject;
				UIFont font = item.GetComponent<UIFont>();
				targetLabel.bitmapFont = font;
				break;
			}
		}
	}

	/// <summary>
	/// Editor helper that fills the target and resource name from the component on this object.
	/// </summary>
	[ContextMenu("EXEC_ResourceNameSet")]
	private void ResourceNameSet() {
		var sprite = gameObject.GetComponent<UISprite>();
		if (sprite != null) {
			targetSprite = sprite;
			resourceName = targetSprite.atlas.name;
			return;
		}
		
		var texture = gameObject.GetComponent<UITexture>();
		if (texture != null) {
			targetTexture = texture;
			resourceName = texture.mainTexture.name;
			return;
		}

		var label = gameObject.GetComponent<UILabel>();
		if (label != null) {
			targetLabel = label;
			resourceName = targetLabel.trueTypeFont.name;
			return;
		}
	}
}
