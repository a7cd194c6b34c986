/*
 * Wraps a runtime-created root GameObject as an actor. Create builds an empty root, parents it
 * under a node found from this component's own GameObject, marks it inactive and starts a motion
 * load if the setup names one. Callers then poll IsLoadEnd until both creation and the CMotion
 * load have finished. Update advances the motion and any timed position or rotation move held in
 * the shared CTransformCompletion. Release frees the motion, the resource indices, the renderer
 * materials and the root. Most other members read or change the root's transform, layer, textures,
 * UVs and vertices, finding child objects by name.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class CActorBase : MonoBehaviour
{
	// クラス定義
	//================================================================
	public class CSetupParameter
	{
		/// <summary>
		/// The -1 values mark a category, model or motion as unset. Create compares the motion ID
		/// against kINVALID_MOTIONID to decide whether to load a motion.
		/// </summary>
		public const int kINVALID_CATEGORY = -1;
		public const int kINVALID_MODELID = -1;
		public const int kINVALID_MOTIONID = -1;

		//================================================================
		//! @name  Gets / Sets / Enums
		/*! @{ */
		public int m_iCategory { get; set; }			//!< モデルデータのカテゴリ
		/// <summary>
		/// Stays null unless a caller assigns it. While it is null, IsSameActor returns false.
		/// </summary>
		public int[] m_iModelIDList;					//!< モデルデータのIDリスト
		public int m_iMotionID { get; set; }			//!< モーションID
		/*! @} */
		//================
        //コンストラクタ
		public CSetupParameter()
		{
			// Both start unset, so Create skips LoadMotion unless a caller assigns a real motion
			// ID.
			m_iCategory = kINVALID_CATEGORY;
			m_iMotionID = kINVALID_MOTIONID;
		}
		//================
        //更新処理
		public virtual void Create()
		{
		}
	} //end class CSetupParameter

	//================================================================
	//! @name  メンバ変数
	/*! @{ */
	public const int kINVALID_ID = 0;	//!< キャラIDなどで使用します

	/// <summary>
	/// The root exists from Create until Release. Most accessors return a default or do nothing
	/// while it is null. SetLayer, the layer backup and restore, the mesh and material helpers and
	/// GetGameObjectInChild read it without a check, so they require Create to have run first.
	/// </summary>
	protected GameObject m_Object = null;									//!< キャラクター本体
	/// <summary>
	/// Holds -1 until BackupLayerNum records a layer. RestoreLayerNum does nothing while it is -1.
	/// </summary>
	private int m_iBackupLayerNum;
	/// <summary>
	/// Timed position and rotation moves use slot 0 here. They advance only through the call in
	/// Update.
	/// </summary>
	protected CTransformCompletion m_TransformCompletion = new CTransformCompletion();		//!< Transform補完クラスの実体

	//Setup実行時に設定されるもの
	public bool m_bActive;
	
	/// <summary>
	/// Loads against m_Object, so a motion can only be attached after Create has built the root.
	/// </summary>
	protected CMotion m_Motion = new CMotion();	//!< キャラのモーションクラス

	public CSetupParameter m_SetupParam;
	/// <summary>
	/// Release passes each entry other than -1 to CResourceManager.Unload. A null array is skipped.
	/// </summary>
	protected int[] m_iLoadIndex;				//!< ロードしたリソースのインデックス
	/*! @} */

	//================================================================
	//! @name  プロパティ変数
	/*! @{ */
	public bool m_bCreate { get; protected set; }					//!< 生成フラグ
	/// <summary>
	/// Starts at kINVALID_ID, which is 0.
	/// </summary>
	public int m_iID { get; set; }									//!< モデルID
	/*! @} */

	//================================================================
	//! @name  基本操作
	/*! @{ */

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public CActorBase()
	{
		//生成前の初期化
		m_bCreate = false;
		m_iID = kINVALID_ID;
		// -1 means no layer has been backed up yet.
		m_iBackupLayerNum = -1;
	}

	/// <summary>
	/// 生成開始
	/// </summary>
	/// <param name="a_SetupParam">各種設定(角度・色、etc…)</param>
	/// <returns>成功したらtrue, 失敗したらfalse</returns>
	public virtual bool Create(CSetupParameter a_SetupParam)
	{
		// A null setup leaves every field untouched and returns the current m_bCreate, which is
		// false on a fresh actor.
		if (null != a_SetupParam) {
			m_SetupParam = a_SetupParam;

			//ルートを生成
			m_Object = new GameObject();
			// Searches this component's GameObject for a node carrying that object's own name and
			// parents the root under the result. If nothing is found, the root stays at the top of
			// the scene.
			Attach(base.gameObject, base.gameObject.name);
			// A new root has no children yet, so in practice this only sets m_bActive to false.
			SetActive(false);

			//モーションがあったのでロード
			if (CSetupParameter.kINVALID_MOTIONID != m_SetupParam.m_iMotionID)
			{
				// The load may finish on a later frame, which is why IsLoadEnd also checks
				// IsLoadMotionEnd.
				LoadMotion(m_SetupParam.m_iMotionID);
			}

			//準備完了
			m_bCreate = true;
		}
		return m_bCreate;
	}

	/// <summary>
	/// Empty in the base class. Derived actors can override it.
	/// </summary>
	public virtual void Setup(CActorBase.CSetupParameter a_SetupParam)
	{
	}

	/// <summary>
	/// コンポーネントの生成が終了したか
	///		: 生成が終了したらtrueを返す。※その他のコンポーネントは内部で生成を終了する。
	/// </summary>
	/// <returns>全コンポーネントの生成が終了したらtrue, まだならfalse</returns>
	public virtual bool IsLoadEnd()
	{
		//モーション以外のロードが終わっていて、モーションのロードが終了しているか
		return (m_bCreate && IsLoadMotionEnd());
	}

	/// <summary>
	/// 破棄
	/// </summary>
	/// <returns>true:破棄開始  false:まだなにかしら破棄するもの残ってる	</returns>
	public virtual bool Release()
	{
		if (null != m_Motion)
		{
			m_Motion.Release();
		}

		if (null != m_iLoadIndex)
		{
			foreach (int index in m_iLoadIndex)
			{
				if (-1 != index)
				{
					// Each loaded resource is returned to the resource manager by its index.
					CMonoSingleton<CResourceManager>.Instance.Unload(index);
				}
			}
		}

		if (null != m_Object) {
			// UnityEngine.Material のリークを防ぐ
			foreach (Renderer r in m_Object.GetComponentsInChildren<Renderer> (true)) {
				// Reading Renderer.materials yields per-renderer instances. Each one is destroyed
				// at once so it does not outlive the root.
				foreach (Material m in r.materials) {
					DestroyImmediate (m);
				}
			}
			// Destroy only takes effect at the end of the frame. Clearing the field right away
			// makes every null-checking accessor treat the actor as released.
			Destroy(m_Object);
			m_Object = null;
		}
		// The base class always reports completion.
		return (true);
	}

	/// <summary>
	/// MonoBehaviorをつけたくないのでこちらを使うこと
	/// </summary>
	public virtual void Update()
	{
		// Motion first, then the transform moves started by SetPosition or SetRotate.
		m_Motion.Update();
		m_TransformCompletion.Update();
	}

	/// <summary>
	/// 親子付け
	/// </summary>
	/// <param name="a_ParentObj">親子付けする対象の情報</param>
	/// <param name="a_NodeName">親子付けする対象のノード名</param>
	public void Attach(GameObject a_ParentObj, string a_NodeName)
	{
		// With a null parent, the search falls back to a scene-wide GameObject.Find. If no node
		// matches, nothing is reparented.
		GameObject ParentObj = SearchObj(a_ParentObj, a_NodeName);
		if (null != ParentObj)
		{
			Attach(ParentObj.transform);
		}
	}

	/// <summary>
	/// 親子付け
	/// </summary>
	/// <param name="a_parent">親子付けする対象のTransform</param>
	public void Attach(Transform a_parent)
	{
		if (null != m_Object && null != a_parent)
		{
			Vector3 backPos = new Vector3();
			backPos = m_Object.transform.localPosition;
			Quaternion backRot = new Quaternion();
			backRot = m_Object.transform.localRotation;
			Vector3 backScale = new Vector3();
			backScale = m_Object.transform.localScale;

			// Setting transform.parent keeps the world pose, which changes the local values.
			// Restoring the saved locals places the root at its old local offset under the new
			// parent.
			m_Object.transform.parent = a_parent;

			m_Object.transform.localPosition = backPos;
			m_Object.transform.localRotation = backRot;
			m_Object.transform.localScale = backScale;
		}
	}

	/// <summary>
	/// 親子付け（親は自身）
	/// </summary>
	/// <param name="a_child">親子付けする対象</param>
	/// <param name="a_targetNodeName">指定するノードの名前,省略した場合はActorそのオブジェクトの下にアタッチされる</param>
	public void AttachToOwn(Transform a_child, string a_targetNodeName = "")
	{
		// A null or empty node name targets the root itself. If a named node is not found, the
		// child is left where it is.
		GameObject targetObject = m_Object;
		if (!string.IsNullOrEmpty(a_targetNodeName))
		{
			targetObject = SearchObj(m_Object, a_targetNodeName);
		}
		if (null != targetObject && null != a_child)
		{
			Vector3 backPos = new Vector3();
			Quaternion backRot = new Quaternion();
			Vector3 backScale = new Vector3();
			backPos = a_child.localPosition;
			backRot = a_child.localRotation;
			backScale = a_child.localScale;

			a_child.parent = targetObject.transform;

			a_child.localPosition = backPos;
			a_child.localRotation = backRot;
			a_child.localScale = backScale;
		}
	}

	//--------------------------------------------------------------------------------------
	//階層検索
	protected GameObject SearchObj(GameObject a_ParentObj, string a_NodeName)
	{
		GameObject SearchObj = null;

		// A null parent means a scene-wide search by name. Otherwise the search runs below the
		// given object.
		if (null == a_ParentObj)
		{
			SearchObj = GameObject.Find(a_NodeName);
		}
		else
		{
			SearchObj = a_ParentObj.FindDeep(a_NodeName);
		}

		return SearchObj;
	}

	/// <summary>
	/// モーションデータ読み込み
	/// </summary>
	/// <param name="a_MotID">
	/// モーションID</param>
	public void LoadMotion(int a_MotID)
	{
		// The root is the motion target, so call this only after Create.
		m_Motion.LoadMotion(m_Object, a_MotID);
	}

	/// <summary>
	/// モーションデータのロードが終わったか
	/// </summary>
	/// <returns>ロードが終わったらtrue、まだならfalse</returns>
	public bool IsLoadMotionEnd()
	{
		return m_Motion.IsLoadEnd();
	}

	/// <summary>
	/// モーションクラスの取得
	/// </summary>
	/// <returns>モーションクラス</returns>
	public CMotion GetMotion()
	{
		return m_Motion;
	}

	/// <summary>
	/// 表示設定
	/// </summary>
	/// <param name="a_Active">表示:true,非表示:false</param>
	/// 
	public void SetActive(bool a_Active)
	{
		if (null != m_Object)
		{
			m_bActive = a_Active;
			// Only the root's direct children are toggled, never the root itself. m_bActive
			// changes only while the root exists.
			foreach (Transform t in m_Object.transform)
			{
				t.gameObject.SetActive(a_Active);
			}
		}
	}

	/// <summary>
	/// 表示状態を取得
	/// </summary>
	/// 
    public bool GetActive()
    {
        return m_bActive;
    }

	/// <summary>
	/// トランスフォームを取得
	/// </summary>
	/// <param name="a_nodeName">ノードの名前、指示がなかった場合自身のノードを対象とする</param>
	public Transform GetTransform(string a_nodeName = "")
	{
		Transform target = null;

		if (null == m_Object)
		{
			return target;
		}

		// Only the exact empty string selects the root. A null name goes to the deep search.
		if (a_nodeName == string.Empty)
		{
			target = m_Object.transform;
		}
		else
		{
			//下位に存在するものはクエリで検索
			GameObject getObj = m_Object.FindDeep(a_nodeName);
            
			if (null != getObj)
			{
				target = getObj.transform;
			}
		}
		return target;
	}

	/// <summary>
	/// 座標設定
	/// </summary>
	/// <param name="a_Pos">座標</param>
    /// <param name="a_fTime">移動にかける時間 0だったら瞬間移動</param>
    public void SetPosition(Vector3 a_Pos, float a_fTime = 0.0f, int a_iType = 0)
	{
        SetPosition(a_Pos.x, a_Pos.y, a_Pos.z, a_fTime, a_iType);
	}

	/// <summary>
	/// 座標設定
	/// </summary>
	/// <param name="a_fPosX">X座標</param>
	/// <param name="a_fPosY">Y座標</param>
	/// <param name="a_fPosZ">Z座標</param>
    /// <param name="a_fTime">移動にかける時間 0だったら瞬間移動</param>
    public void SetPosition(float a_fPosX, float a_fPosY, float a_fPosZ, float a_fTime = 0.0f, int a_iType = 0 )
	{
        if (null == m_Object)
        {
            return;
        }

        // 目標座標
        Vector3   targetPos = new Vector3( a_fPosX, a_fPosY, a_fPosZ );

        // Exactly 0 sets the local position immediately and leaves slot 0 of the transition data
        // untouched. Any other value, including a negative one, starts a timed move.
        if( a_fTime == 0.0f ){
            // 指定座標まで移動。
		    m_Object.transform.localPosition = targetPos;
            return;
        }

        // Uses slot 0 with a lambda that always returns the captured target. a_iType is forwarded
        // unchanged, and the other arguments are fixed.
        m_TransformCompletion.SetTransitionPosInfo(
                                0,
                                m_Object,
                                a_fTime,
                                (CTransformCompletion.stTransitionPosInfo a_info) => {
                                    return targetPos;
                                },
                                a_iType,     
                                null,
                                1.0f,
                                false,
                                true );
	}

	/// <summary>
	/// 座標[local]を取得
	/// </summary>
	public Vector3 GetPosition()
	{
		Vector3 targetPos = Vector3.zero;

		if (null == m_Object)
		{
			return targetPos;
		}

		targetPos = m_Object.transform.localPosition;
		return targetPos;
	}

    /// <summary>
    /// 座標変移が終わっているか判定
    /// </summary>
    public bool IsEndMovePosition()
    {
        // Checks slot 0, the slot SetPosition uses.
        return m_TransformCompletion.IsEndPos( 0 );
    }

    /// <summary>
    /// 座標変移終了処理
    /// </summary>
    public void SkipMovePosition()
    {
        // Finishes the move in slot 0 started by SetPosition.
        m_TransformCompletion.SkipTransitionPos( 0 );
    }

	/// <summary>
	/// ローテーション設定
	/// </summary>
	/// <param name="a_Rot">回転の指定角度もクォータニオン</param>
    /// <param name="a_fTime">回転にかける時間 0だったら瞬間移動</param>
    public void SetRotate(Quaternion a_Rot, float a_fTime = 0.0f, int a_iType = 0)
	{
		if (null != m_Object)
		{
            // 目標回転
            Quaternion   targetRot = new Quaternion( a_Rot.x, a_Rot.y, a_Rot.z, a_Rot.w );

            // Exactly 0 sets the rotation at once. Otherwise slot 0 of the rotation data receives
            // a timed move toward the copied quaternion.
            if( a_fTime == 0.0f ){
                // 指定角度に回転。
                m_Object.transform.localRotation = targetRot;
                return;
            }

            m_TransformCompletion.SetTransitionRotInfo(
                                0,
                                m_Object,
                                a_fTime,
                                (CTransformCompletion.stTransitionRotInfo a_info) => {
                                    return targetRot;
                                },
                                a_iType,     
                                null,
                                1.0f,
                                false,
                                true );
		}
	}

	/// <summary>
	/// ローテーション取得
	/// </summary>
	public Quaternion GetRotate()
	{
		Quaternion targetRot = Quaternion.identity;

		if (null == m_Object)
		{
			return targetRot;
		} 

		targetRot = m_Object.transform.localRotation;
		return targetRot;
	}

    /// <summary>
    /// 回転変移が終わっているか判定
    /// </summary>
    public bool IsEndMoveRotate()
    {
        // Checks slot 0, the slot SetRotate uses.
        return m_TransformCompletion.IsEndRot( 0 );
    }

    /// <summary>
    /// 回転変移終了処理
    /// </summary>
    public void SkipMoveRotate()
    {
        // Finishes the move in slot 0 started by SetRotate.
        m_TransformCompletion.SkipTransitionRot( 0 );
    }
    /// <summary>
    /// アニメーターを取得
    /// </summary>
    public Animator GetAnimator()
    {
        Animator target = null;

        if( null == m_Object )
        {
            return target;
        }

        // Only the root itself is searched, not its children.
        target = m_Object.GetComponent<Animator>();

        return target;
    }

    /// <summary>
    /// Returns true only when the category matches and both ID lists hold the same values in the
    /// same order. For example, a stored {3,7} matches {3,7} but not {7,3} or {3,7,0}.
    /// </summary>
    public bool IsSameActor( int a_Category, int[] a_ResourceList ){

        // m_bCreate becomes true only in Create, after a non-null setup is stored. The
        // short-circuit checks it before m_SetupParam is read.
        if( null == a_ResourceList
            || false == m_bCreate
            || null == m_SetupParam.m_iModelIDList)
        {
            return false;
        }

        if( a_Category != m_SetupParam.m_iCategory )
        {
            return false;
        }

        int   count = 0;
        // The length check lets the loop index m_iModelIDList without running past its end.
        if( a_ResourceList.Length != m_SetupParam.m_iModelIDList.Length ){
            return false;
        }

        foreach( int resId in a_ResourceList ){
            if( m_SetupParam.m_iModelIDList[ count ] != resId ){
                return false;
            }
            count++;
        }

        return true;
    }

    /// <summary>
    /// コンポーネントをつけたいときはこちら:Projectを規約
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public T AddComponent<T>() where T : Component
    {
        T   Component = null;

        // Returns null while there is no root.
        if (null == m_Object)
        {
            return Component;
        }
        Component = m_Object.AddComponent<T>();

        return Component;
    }

    /// <summary>
    /// コンポーネントをとりたいときはこちらを使用
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public T GetObjComponent<T>() where T : Component
    {
        T   Component = null;

        // Returns null while there is no root. Only the root itself is searched.
        if (null == m_Object)
        {
            return Component;
        }
        Component = m_Object.GetComponent<T>();

        return Component;
    }

	/// <summary>
	/// このActorのレイヤーを変える。
	/// 現在の All, UI
	/// 	19	主に体の当たり判定用 kLAYER_MODEL_HIT
	/// 	20	キャラクターの描画先 kLAYER_CHARACTOR
	/// 	21	画面全体の当たり判定用 kLAYER_BACKGROUND
	/// 	22	ボタンカメラの描画 kLAYER_BUTTON_CAMERA
	/// 	23	UI（Canvas）の描画 kLAYER_UI
	/// </summary>
	/// <param name="a_iNum"></param>
	public void SetLayer(int a_iNum)
	{
		m_Object.SetLayer(a_iNum);
	}

	public void BackupLayerNum()
	{
		// Records only the root's own layer.
		m_iBackupLayerNum = m_Object.layer;
	}

	public void RestoreLayerNum()
	{
		// Nothing is restored until BackupLayerNum has run at least once.
		if (-1 != m_iBackupLayerNum)
		{
			m_Object.SetLayer(m_iBackupLayerNum);
		}
	}
	/// <summary>
	/// テクスチャのチェンジ用
	/// </summary>
	/// <param name="a_Obj"></param>
	/// <param name="a_targetMaterial">非常に困難だと思うので、Massterialを探すところと、指定して差し替えるところを改善したい</param>
	/// <param name="a_texture"></param>
	/// <returns></returns>
	public bool ChangeTexture(GameObject a_Obj, string a_targetMaterial, Texture a_texture)
	{
		bool ret = false;
		if (null != a_Obj)
		{
			ret = ChangeTextureSub(a_Obj, a_targetMaterial, a_texture);
			if (!ret)
			{
				// Runs only when the plain name changed nothing anywhere in the hierarchy. It
				// retries with the " (Instance)" suffix that instanced materials carry in their
				// names.
				ret = ChangeTextureSub(a_Obj, a_targetMaterial + " (Instance)", a_texture);
			}
		}

		return ret;
	}

	/// <summary>
	/// テクスチャのチェンジ用
	/// </summary>
	/// <param name="a_targetMaterial"></param>
	/// <param name="a_texture"></param>
	/// <returns></returns>
	public bool ChangeTexture(string a_targetMaterial, Texture a_texture)
	{
		bool ret = false;
		if (null != m_Object)
		{
			ret = this.ChangeTexture(m_Object, a_targetMaterial, a_texture);
		}

		return ret;
	}

	private bool ChangeTextureSub(GameObject a_obj, string a_materialName, Texture a_texture)
	{
		bool ret = false;
		// MeshRenderer is preferred. SkinnedMeshRenderer is tried only when the object has none.
		Renderer mr = a_obj.GetComponent<MeshRenderer>();

		if (null == mr)
		{
			mr = a_obj.GetComponent<SkinnedMeshRenderer>();
		}

		if (null != mr)
		{
			// Reading materials gives this renderer its own instances, so the swap does not touch
			// other renderers sharing the asset.
			foreach (var mat in mr.materials)
			{
				// The name is used as an unanchored regular expression, so "Body" matches "Body
				// (Instance)" and "BodyB". Metacharacters in the name take their regex meaning,
				// and the equality test runs as a second check.
				if (Regex.IsMatch(mat.name, a_materialName) || mat.name == a_materialName)
				{
					mat.mainTexture = a_texture;
					ret = true;
				}
			}
		}

		// Every child is searched whether or not this object matched. The result is true if any
		// material in the subtree changed.
		foreach (Transform t in a_obj.transform)
		{
			if(ChangeTextureSub(t.gameObject, a_materialName, a_texture))
			{
				ret = true;
			}
		}

		return ret;
	}

	/// <summary>
	/// uvのサイズの変更
	/// </summary>
	/// <param name="a_FilObjName"></param>
	/// <param name="a_fX"> 0f から 1f </param>
	/// <param name="a_fY"> 0f から 1f </param>
	/// <param name="a_fWidth"> 0f から 1f </param>
	/// <param name="a_fHeight"> 0f から 1f </param>
	/// <returns></returns>
	public Vector2[] SetTextureUV(string a_FilObjName, float a_fX, float a_fY, float a_fWidth, float a_fHeight)
	{
		// Only the first MeshFilter whose object name matches is changed, inactive objects
		// included. Its mesh needs at least four UVs.
		foreach (MeshFilter t in m_Object.GetComponentsInChildren<MeshFilter>(true))
		{
			if (t.gameObject.name == a_FilObjName)
			{
				Vector2[] uv = t.mesh.uv;
				// Width and height are used directly as edge coordinates, and V is flipped with 1
				// minus. For example, x=0, y=0, w=0.5, h=0.5 gives uv0=(0,0.5), uv1=(0.5,1),
				// uv2=(0.5,0.5) and uv3=(0,1).
				uv[0] = new Vector2(a_fX, 1f - (a_fHeight));
				uv[1] = new Vector2(a_fWidth, 1f - (a_fY));
				uv[2] = new Vector2(a_fWidth, 1f - (a_fHeight));
				uv[3] = new Vector2(a_fX, 1f - (a_fY));
				// Mesh.uv returns a copy, so this still holds the UVs from before the assignment
				// below. The caller can restore them through the other overload.
				Vector2[] retUv = t.mesh.uv;

				t.mesh.uv = uv;
				return retUv;
			}
		}
		return null;
	}

	/// <summary>
	/// uvのサイズの変更
	/// </summary>
	/// <param name="a_FilObjName"></param>
	/// <param name="uv"></param>
	public void SetTextureUV(string a_FilObjName, Vector2[] uv)
	{
		foreach (MeshFilter t in m_Object.GetComponentsInChildren<MeshFilter>(true))
		{
			if (t.gameObject.name == a_FilObjName)
			{
				// Assigns the given array, such as one returned by the overload above, to the
				// first matching filter only.
				t.mesh.uv = uv;
				break;
			}
		}
	}
	/// <summary>
	/// サイズの変更
	/// </summary>
	/// <param name="a_FilObjName"></param>
	/// <param name="a_fWidth"></param>
	/// <param name="a_fHeight"></param>
	public Vector3[] SetTextureSize(string a_FilObjName, float a_fOrginalWidth, float a_fOriginalHeight, float a_fWidth, float a_fHeight)
	{
		// Each factor is the target size over the original. An original of 100x50 resized to
		// 200x25 gives 2 and 0.5 for x and y, while z is kept. A zero original dimension gives an
		// infinite or NaN factor.
		float hopeXScale = a_fWidth / a_fOrginalWidth;
		float hopeYScale = a_fHeight / a_fOriginalHeight;

		foreach (MeshFilter t in m_Object.GetComponentsInChildren<MeshFilter>(true))
		{
			if (t.gameObject.name == a_FilObjName)
			{

				Vector3[] vertices = t.mesh.vertices;

				for (int i = 0; i < t.mesh.vertexCount; ++i)
				{
					vertices[i] = new Vector3(vertices[i].x * hopeXScale, vertices[i].y * hopeYScale, vertices[i].z);
				}
				// Read before the assignment, so it holds the old vertices, which SetVertices can
				// put back.
				Vector3[] retvetices = t.mesh.vertices;

				t.mesh.vertices = vertices;
				return retvetices;
			}
		}
		return null;
	}

	/// <summary>
	/// 頂点情報変更
	/// </summary>
	/// <param name="a_FilObjName"></param>
	/// <param name="a_vertices"></param>
	/// <returns></returns>
	public void SetVertices(string a_FilObjName, Vector3[] a_vertices)
	{
		foreach (MeshFilter t in m_Object.GetComponentsInChildren<MeshFilter>(true))
		{
			if (t.gameObject.name == a_FilObjName)
			{
				Vector3[] vertices = t.mesh.vertices;

				// a_vertices needs at least vertexCount entries. Any extra entries are ignored.
				for (int i = 0; i < t.mesh.vertexCount; ++i)
				{
					vertices[i] = new Vector3(a_vertices[i].x, a_vertices[i].y, a_vertices[i].z);
				}

				t.mesh.vertices = vertices;
				break;
			}
		}
	}

	/// <summary>
	/// 頂点情報を返す
	/// </summary>
	/// <returns>The vertices.</returns>
	/// <param name="a_FilObjName">A filo object name.</param>
	public Vector3[] GetVertices(string a_FilObjName)
	{
		foreach (MeshFilter t in m_Object.GetComponentsInChildren<MeshFilter>(true))
		{
			if (t.gameObject.name == a_FilObjName)
			{
				// Mesh.vertices returns a copy taken from the first matching filter.
				return t.mesh.vertices;
			}
		}
		return null;
	}
	/// <summary>
	/// マテリアルのテクスチャを取得
	/// </summary>
	/// <param name="a_FilObjName"></param>
	public Texture GetMaterialTexture(string a_FilObjName)
	{
		// Only MeshRenderers are searched. Accessing Renderer.material creates an instance for
		// that renderer.
		foreach (var t in m_Object.GetComponentsInChildren<MeshRenderer>(true))
		{
			if (t.gameObject.name == a_FilObjName)
			{
				return t.material.mainTexture;
			}
		}

		return null;
	}

	/// <summary>
	/// マテリアルの取得
	/// </summary>
	/// <returns></returns>
	/// <param name="a_FilObjName"></param>
	public Material GetMaterial(string a_FilObjName)
	{
		// Same lookup as GetMaterialTexture. The returned material is that renderer's own
		// instance.
		foreach (var t in m_Object.GetComponentsInChildren<MeshRenderer>(true))
		{
			if (t.gameObject.name == a_FilObjName)
			{
				return t.material;
			}
		}

		return null;
	}

	//再帰的にすべての子オブジェクトのスキンクオリティを更新する
	public void SetSkinQuality( GameObject a_target, SkinQuality a_quality )
	{
		// The list covers the target and all of its descendants, inactive ones included.
		var SMR_List = new List<SkinnedMeshRenderer>( a_target.GetComponentsInChildren<SkinnedMeshRenderer>( true ) );
		for( int i=0; i<SMR_List.Count; ++i )
		{
			SMR_List[i].quality = a_quality;
		}

		foreach( Transform t in a_target.transform )
		{
			SetSkinQuality( t.gameObject, a_quality );
		}
	}


	/// <summary>
	/// このキャラのGameObjectをゲットするやつですよ
	/// </summary>
	/// <param name="a_targetName">A target name.</param>
	public UnityEngine.GameObject GetGameObjectInChild( string a_targetName )
	{
		// Deep search below the root. The root is not null-checked.
		return m_Object.FindDeep( a_targetName );
	}

}	//end class CActorBase
