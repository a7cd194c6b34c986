/*
 * One result box in CResultDownWindow's grid. It starts closed, showing only the box sprite, and
 * loads its thumbnail in the background from fields the owner sets. Open reveals the contents with
 * a sound and a squash-and-stretch bounce. The thumbnail comes either as a raw JPG or as one
 * sprite cut from an atlas prefab, depending on whether spriteName is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CResultItem : MonoBehaviour
{
	[SerializeField]
	UISprite iconSprite;		//アイコン
	[SerializeField]
	UITexture thumbTex;			//サムネ
	[SerializeField]
	UISprite colorSprite;		//色
	[SerializeField]
	UILabel numLabel;			//所持数
	[SerializeField]
	UISprite iconBoxSprite;		//アイコン
	[SerializeField]
	UISprite frameSprite;		//レアリティ枠
	[SerializeField]
	GameObject fxRoot;			//エフェクト関連

	[SerializeField]
	Transform animRoot;	

	/// <summary>
	/// Example: 3 selects the sprite suffix "03"; 99 also marks the box as MVP for Open's sound.
	/// </summary>
	public int boxColor{
		set{
			iconSprite.spriteName = "tex_11result_treasure_" + value.ToString("00");
			iconBoxSprite.spriteName = "tex_11result_treasure_" + value.ToString("00");
			isMVP = (value == 99) ? true : false;
		} 
	}
	[HideInInspector] public int reward_type_id;
	[HideInInspector] public int obj_id;
	[HideInInspector] public int resource_id;
	public int mst_wear_color_id{
		set
		{
			colorSprite.color = CMonoSingleton<CTableManager>.Instance.m_MstColor.GetColor(value);
		}	
	}
	public int itemNum{
		set
		{
			numLabel.text = "×"+value.ToString();
		}	
	}
	[HideInInspector] public string spriteName;
	
	
	private bool isMVP;
	
	private const float ANIM_TIME = 0.15f;
	
	bool isLoading;

	[SerializeField]
	bool EXEC_Open = false;
	
	/// <summary>
	/// Each activation hides the contents and starts loading; Setup assigns fields right after
	/// SetActive(true), so Load waits one frame before it reads them.
	/// </summary>
	void OnEnable()
	{
		SetVisible( false );
		StartCoroutine( Load() );
	}

	IEnumerator Load()
	{
		isLoading = true;
		// Lets the caller assign the fields before they are read.
		yield return null;
		// Waits while the wear thumbnail table is still loading, since the lookup below reads it.
		while( CMonoSingleton<CTableManager>.Instance.isLoad(CTableManager.eTABLE_TYPE.eMST_WEAR_THUMBNAIL ) == true )
			yield return null;
		
		//仮でPiece用データをいったん取得
		if(reward_type_id <= 2 && resource_id == 0 )
		{
			int class_id = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam().mst_class_id;		
			resource_id = CMonoSingleton<CTableManager>.Instance.m_MstWearThumbnail.GetMstWearThumbnailData( obj_id, class_id ).resource_id;
		}
	
		CResourceManager res = CMonoSingleton<CResourceManager>.Instance;
		if( resource_id > 0)
		{
			if( string.IsNullOrEmpty(spriteName) == true )
			{
				int handle = res.Load( GlobalDefine.eCategoryTag.eRAW_JPG , resource_id);
				yield return null;
				while( res.IsLoadEnd(handle) == false ){ yield return null; }
				thumbTex.mainTexture = (res.GetData(handle)) as Texture;
			}
			else
			{
				int handle = res.Load(GlobalDefine.eCategoryTag.ePREFAB , resource_id );
				yield return null;
				
				while( res.IsLoadEnd(handle) == false ){ yield return null; }
				
				GameObject obj = CMonoSingleton<CResourceManager>.Instance.GetData(handle) as GameObject;
				UIAtlas atlas = obj.GetComponent<UIAtlas>();
				UISpriteData spData = atlas.GetSprite(spriteName);
				int orgW = spData.width + spData.paddingLeft + spData.paddingRight;
				int orgH = spData.height + spData.paddingTop + spData.paddingBottom;
				thumbTex.mainTexture = atlas.texture;
				// The atlas sprite rect counts y from the top while UV counts from the bottom,
				// hence the flip. Example: a 100-high sprite at y 0 in a 1024 texture gives a v of
				// 924/1024.
				thumbTex.uvRect = new Rect(
					(float)spData.x / (float)atlas.texture.width,
					(float)(atlas.texture.height - (spData.y + spData.height)) / (float)atlas.texture.height, 
					(float)spData.width / (float)atlas.texture.width,
					(float)spData.height / (float)atlas.texture.height
				);
				// Shrinks the texture widget by the trimmed-to-padded ratio, so padding removed
				// from the atlas sprite does not stretch it.
				thumbTex.width = (int)(thumbTex.width * ((float)spData.width/(float)orgW));
				thumbTex.height = (int)(thumbTex.height * ((float)spData.height/(float)orgH));
			}
		}
		
		isLoading = false;
	}
	
	private void SetVisible( bool isOpen )
	{
		iconSprite.gameObject.SetActive( isOpen );
		thumbTex.gameObject.SetActive( isOpen );
		colorSprite.gameObject.SetActive( isOpen );
		numLabel.gameObject.SetActive( isOpen );
		frameSprite.gameObject.SetActive( isOpen );
		// The closed box sprite is the reverse of the contents: visible while closed, hidden once
		// open.
		iconBoxSprite.gameObject.SetActive( !isOpen );
		fxRoot.gameObject.SetActive( isOpen );
	}
	
	public void Open()
	{
		if( isMVP == true)
			CExSound.Play(CExSound.KIND.RESULT_GETITEM_MVP);
		else
			CExSound.Play(CExSound.KIND.RESULT_GETITEM);
		SetVisible( true );
		StartCoroutine( Anim() );
	}
	
	/// <summary>
	/// Three 0.15 s linear phases: stretch up to (0, 46), squash down to (0, -23), then settle back
	/// to rest. The rate can pass 1 on the last frame of a phase, so the final lines snap to the
	/// exact rest pose.
	/// </summary>
	IEnumerator Anim()
	{
		float time = 0;
		
		Vector3 fromPos = animRoot.localPosition;
		Vector3 fromScale = animRoot.localScale;
		Vector3 toPos = new Vector3(0, 46, 0);
		Vector3 toScale = new Vector3(0.5f, 2, 1);
		
		while( time < ANIM_TIME )
		{
			time += Time.deltaTime;
			float rate = time / ANIM_TIME;
			animRoot.localPosition = (1 - rate) * fromPos + rate * toPos;
			animRoot.localScale = (1 - rate) * fromScale + rate * toScale;
			yield return null;
		}
		
		time = 0;
		fromPos = toPos;
		fromScale = toScale;
		toPos = new Vector3(0, -23, 0);
		toScale = new Vector3(1.5f, 0.5f, 1);
		
		while( time < ANIM_TIME )
		{
			time += Time.deltaTime;
			float rate = time / ANIM_TIME;
			animRoot.localPosition = (1 - rate) * fromPos + rate * toPos;
			animRoot.localScale = (1 - rate) * fromScale + rate * toScale;
			yield return null;
		}
		
		time = 0;
		fromPos = toPos;
		fromScale = toScale;
		toPos = Vector3.zero;
		toScale = Vector3.one;
		
		while( time < ANIM_TIME )
		{
			time += Time.deltaTime;
			float rate = time / ANIM_TIME;
			animRoot.localPosition = (1 - rate) * fromPos + rate * toPos;
			animRoot.localScale = (1 - rate) * fromScale + rate * toScale;
			yield return null;
		}
		
		animRoot.localPosition = Vector3.zero;
		animRoot.localScale = Vector3.one;
	}
	
	void Update()
	{
		// An inspector flag that opens the box once and then clears itself.
		if(EXEC_Open == true)
		{
			EXEC_Open = false;
			Open ();
		}
	}

}
