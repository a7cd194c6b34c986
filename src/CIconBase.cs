/*
 * Base for reward icons that load a frame sprite and an icon image through the resource manager
 * and then apply them to UI widgets. A subclass's Create fills m_BaseData and m_IconData with
 * atlas IDs and sprite names and calls Start, which sets Update's step machine to eLOAD. Update
 * then requests the loads, polls until both handles finish, and assigns the results once.
 */
using UnityEngine;

/// <summary>
/// アイコン用ベースクラス
/// </summary>
public class CIconBase : MonoBehaviour
{
    public struct stCreateIconData {
        public int mst_reward_type_id;
        public int obj_id;
        public int num;
        public int resource_id;
        public string sprite_name;
        public int mst_wear_color_id;
        public CMstWear.CMstWearData mst_wear_data;
    }

    /// <summary>
    /// Holds a load handle together with what to load; Load fills m_Handle from m_AtlasID.
    /// </summary>
    protected struct stIconData {
        public int m_Handle;
        public int m_AtlasID;
        public string m_SpriteName;
    }

    // アトラスビューワから指定するスプライト
    [SerializeField]
    private UISprite    m_BaseSprite;

    [SerializeField]
    private UISprite    m_IconSprite;

    [SerializeField]
    private UITexture   m_IconTexture;
    
    private eSTEP       m_Step;

    protected stIconData    m_BaseData = new stIconData();

    protected stIconData    m_IconData = new stIconData();

    public virtual void Create( stCreateIconData a_Data ) {
    }

    protected void Start() {
        // Resetting the step here lets Create run the whole load sequence again after it fills in
        // new data.
        m_Step = eSTEP.eLOAD;
    }

    private void Load() {
        CResourceManager mng = CMonoSingleton<CResourceManager>.Instance;

        // 土台用アトラス
        m_BaseData.m_Handle = mng.Load( (int)LANDENEX.eCATEGORY.ATLAS_UI_VIEWER, m_BaseData.m_AtlasID );

        // アイコン用アトラス
        if( string.IsNullOrEmpty( m_IconData.m_SpriteName ) ) {
            // An empty sprite name means the icon is a standalone texture rather than an atlas
            // sprite.
            m_IconData.m_Handle = mng.Load( (int)LANDENEX.eCATEGORY.DDS_TEXTURE, m_IconData.m_AtlasID );
        }
        else {
            m_IconData.m_Handle = mng.Load( (int)LANDENEX.eCATEGORY.ATLAS_UI_VIEWER, m_IconData.m_AtlasID );
        }
    }

    private bool IsLoadEnd() {
        bool re = true;
        CResourceManager mng = CMonoSingleton<CResourceManager>.Instance;
        // A handle equal to NO_LOAD counts as finished, so only real requests keep the step
        // machine in eLOAD_WAIT.
        if( m_BaseData.m_Handle != (int)CResourceManager.eLOAD_CONSTANT.NO_LOAD ) {
            if( !mng.IsLoadEnd( m_BaseData.m_Handle ) ) {
                re = false;
            }
        }
        
        if( m_IconData.m_Handle != (int)CResourceManager.eLOAD_CONSTANT.NO_LOAD ) {
            if( !mng.IsLoadEnd( m_IconData.m_Handle ) ) {
                re = false;
            }
        }

        return re;
    }

    private void Setup() {
        GameObject baseObj = null;
        CResourceManager mng = CMonoSingleton<CResourceManager>.Instance;
        if( m_BaseData.m_Handle != (int)CResourceManager.eLOAD_CONSTANT.NO_LOAD ) {
            baseObj = mng.GetData( m_BaseData.m_Handle ) as GameObject;
            m_BaseSprite.atlas = baseObj.GetComponent<UIAtlas>();
            m_BaseSprite.spriteName = m_BaseData.m_SpriteName;
        }

        if( m_IconData.m_Handle != (int)CResourceManager.eLOAD_CONSTANT.NO_LOAD ) {
            // Takes the atlas path only when the sprite widget exists and a name was given;
            // otherwise the loaded data is assigned as a texture.
            if( m_IconSprite != null && !string.IsNullOrEmpty( m_IconData.m_SpriteName ) ) {
                baseObj = mng.GetData( m_IconData.m_Handle ) as GameObject;
                m_IconSprite.atlas = baseObj.GetComponent<UIAtlas>();
                m_IconSprite.spriteName = m_IconData.m_SpriteName;
            }
            else {
                m_IconTexture.mainTexture = mng.GetData( m_IconData.m_Handle ) as Texture;
            }
        }
    }
    

    private void Update () {
        switch( m_Step ) {
            case eSTEP.eSTART:
                break;
            case eSTEP.eLOAD:
                Load();
                // Advancing with ++ depends on the declaration order of eSTEP, so reordering the
                // enum breaks the sequence.
                m_Step++;
                break;
            case eSTEP.eLOAD_WAIT:
                if( IsLoadEnd() == true) {
                    m_Step++;
                }
                break;
            case eSTEP.eSETUP:
                Setup();
                m_Step++;
                break;
            case eSTEP.eEND:      
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// eSTART and eEND are idle states, and nothing leaves eEND until Start is called again.
    /// </summary>
    private enum eSTEP {
        eSTART,
        eLOAD,
        eLOAD_WAIT,
        eSETUP,
        eEND
    }

}
