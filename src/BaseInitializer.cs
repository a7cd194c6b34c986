/*
 * Sets up the game's managers once at startup. It first makes sure a shared persistent manager
 * object exists, instantiated from a resource prefab whose Adjust environment follows the build
 * environment. It then gathers every IBaseManager under the scene's HTManager object and under
 * that persistent object, initializes ConfigManager first and the rest after it, and finally calls
 * the overridable Init hook. The persistent object lives in a static field, so later initializers
 * reuse it instead of loading another copy.
 */
using UnityEngine;
using System.Collections.Generic;
using com.solvedex.harvest;

public class BaseInitializer : CHTMonoBehaviour {
	private bool inited = false;

	public static GameObject m_dontDestroyManager = null;

	protected virtual void Start() {
		if( this.IsInited() ) {
			Log.Info(string.Format("初期化済みのため{0}の初期化処理をスキップします", typeof(BaseInitializer)));
			return;
		}

		Log.Info("Initializer Start() Start");
		
		// Set before any work, so a repeated Start on this instance returns early even if
		// something below throws.
		inited = true;
		//先にDonDestroyのManagerを作っておく(シーンにおいてあるやつと競合しないように)
		GameObject goDontDestroy = CreateDontDestroyManager();
		


		GameObject manager = GameObject.Find("HTManager");
		IBaseManager[] managerArray = manager.GetComponentsInChildren<IBaseManager>();
		List<IBaseManager> mergeList = new List<IBaseManager>();

		//DontDestroyのManagerを作ったなら
		//HTManagerにあるManagerと作ったManagerの2つ以上あるはずなので
		//初期化関数を回してあげる
		if(goDontDestroy != null){
			IBaseManager[] dontDestroyArray = goDontDestroy.GetComponentsInChildren<IBaseManager>();
		    mergeList = MergeAndToList(managerArray, dontDestroyArray);
			
			// Merged order is HTManager managers first, then persistent ones, and that is the
			// order in which they are initialized.
			this.InitManager(manager, mergeList);
		}
		else
		{
			mergeList.AddRange(managerArray);
			this.InitManager(manager, mergeList);
		}	

		// Subclass hook that runs only after every gathered manager has been initialized.
		Init();
		Log.Info("Initializer Start() End");
	}

	protected bool IsInited(){
		return inited;
	}
	
	private void InitManager(GameObject goManager, List<IBaseManager> mergeList)
	{
		//先にやらないと他のが使えない
		ConfigManager configManager  = goManager.GetComponentInChildren<ConfigManager>();
		// ConfigManager is taken only from the HTManager hierarchy, and the loop below skips every
		// ConfigManager, so none is initialized twice.
		configManager.Init();
		
		foreach(IBaseManager manager in mergeList)
		{
			if(manager is ConfigManager){
				continue;
			}
			manager.Init();
		}	
		Log.Info("All Manager Inited");
	}


	public virtual void Init() {

		
	}

	/// <summary>
	/// Concatenates arg1 followed by arg2, keeping any duplicates.
	/// </summary>
	private List<IBaseManager> MergeAndToList(IBaseManager[] arg1, IBaseManager[] arg2 ){
		List<IBaseManager> list = new List<IBaseManager>();
		List<IBaseManager> list2 = new List<IBaseManager>();
		list.AddRange(arg1);
		list2.AddRange(arg2);
		list.AddRange(list2);

		return list;
	}


  /// <summary>
  /// DontDestroyOnLoade用のGameobjectを作成する
  /// </summary>
  /// <returns></returns>
  public GameObject CreateDontDestroyManager(){


  	if( IsExistUnityObject(m_dontDestroyManager) != true) {
  		//元
    	GameObject res = (GameObject)Resources.Load("HTAssets/Manager/DontDestroyManager");
		GameObject goAdjust = GameObjectUtil.GetChild( res ,"Adjust" , true);
		com.adjust.sdk.Adjust adjust = null;
		if( IsExistUnityObject(goAdjust) == true){
			adjust = GameObjectUtil.GetComp<com.adjust.sdk.Adjust>(goAdjust);
		}
		else{
			Log.Error("DontDestroyからAdjustを取得できませんでした.");
		}

		//prodのAPIをたたく場合はエラーとなるので ConfigManagerの取得はしない
		if(ConfigManager.GetEnvironmentTypeStatic() != ConfigManager.EnvType.prod)
		{
			// The environment is written onto the loaded prefab asset before Instantiate, so the
			// copy inherits it; every non-prod environment gets Sandbox.
			adjust.environment = com.adjust.sdk.AdjustEnvironment.Sandbox;
		}
		else
		{
			adjust.environment = com.adjust.sdk.AdjustEnvironment.Production;
		}


		//コピー
		m_dontDestroyManager = Instantiate(res) as GameObject;
		//シーンに登録されるまで名前がつかないので先につけておく
		m_dontDestroyManager.name = "DontDestroyManager";

   	
   	}

   	// Returns the stored object, whether it was just created or already existed.
   	return m_dontDestroyManager;
  }	

	void OnDestroy() {
		Log.Info(this.gameObject.name + "OnDestroy");
	}

}
