/**
*
* @file DbgCaptureCameraScene.cs
* @brief 撮影カメラのデバッグシーン
*/

using UnityEngine;


/**
	* @brief 撮影カメラのデバッグシーン
*/
public class CDbgCaptureCameraScene : MonoBehaviour
{

	/// <summary>
	/// Kept stopped with m_bUpdateStop from stage 0 until the character loads, then given that
	/// character's index and released.
	/// </summary>
	public CCaptureCamera		m_Camera		= null;
	public UILabel				m_TouchValueLabel	= null;
	public UILabel				m_CenterLabel		= null;
	
	/// <summary>
	/// Update stage: 0 sets up and attaches the character, 1 waits for its load, and any later
	/// value leaves only the touch display running.
	/// </summary>
	private int					m_iProgress		= 0;
	
	/// <summary>
	/// Actor index returned by Attach; it stays -1 until stage 0 creates the character.
	/// </summary>
	private int					m_iCharaIdx		= -1;
	
	// BG
	public GameObject[]			m_BG			= new GameObject[2];
	/// <summary>
	/// Index of the m_BG entry currently shown; BGChange toggles it between 0 and 1.
	/// </summary>
	private int					m_iBGNum		= 0;
	
	private void Update()
	{
		switch( m_iProgress )
		{
		case 0:
			{
				// The capture camera measures from this character's head, so it waits until the character has loaded.
				m_Camera.m_bUpdateStop = true;
				// The music motion is looked up in the music motion list, a table that only the game's start loads.
				if( CMonoSingleton<CTableManager>.Instance.m_MusicMotionList == null )
				{
					CMonoSingleton<CTableManager>.Instance.LoadRequest( CTableManager.eTABLE_TYPE.eMUSIC_MOTIONLIST );
					// Stage 0 ends here without advancing, so it is retried on later frames until
					// the list exists.
					break;
				}
				CActorManager actorManager = CMonoSingleton<CActorManager>.Instance;
				CCharacter.CSetupParameter param = new CCharacter.CSetupParameter();
				param.Create();
				
				param.m_iModelIDList[0] = 6;
				param.m_iModelIDList[1] = 12;
				param.m_iModelIDList[2] = 2;
				param.m_iColorIDList[0] = 1;
				param.m_iColorIDList[1] = 1;
				param.m_iColorIDList[2] = 1;
				
				param.m_iCategory	= 1;
				param.m_iMstIdolID		= 7;
				param.m_uiClassNum		= 0;
				param.m_iMotionID		= 675;
				param.m_iMusicMotionID	= 813;
				param.m_sAttachNodeName	= "CharacterNode";
				
				CCharacter chara = actorManager.CreateActorComponent<CCharacter>();
				m_iCharaIdx = actorManager.Attach( chara, param );
			
				m_iProgress++;
				break;
			}
		
		case 1:
			{
				CCharacter chara = (CCharacter)CMonoSingleton<CActorManager>.Instance.GetActor( m_iCharaIdx );
				
				// Activation, motion playback and handing the index to the camera all wait for
				// this check.
				if( chara.IsLoadEnd() ) {
					chara.SetActive(true);
					chara.GetMotion().PlayMotion();
					m_Camera.m_iCharaIdx = m_iCharaIdx;
					m_Camera.m_bUpdateStop = false;
					m_iProgress++;
				}
				break;
			}
		
		default:
			break;
		}
		
		// Rebuilt from empty each frame, so only the current touches are shown.
		m_TouchValueLabel.text = string.Empty;
		
		// タッチ情報を取得
		for( int i=0; i<5; i++ ) {
			bool isTouch = CSingleton<CTouch>.Instance.isTouch(i);
			
			// 番号表示
			m_TouchValueLabel.text += "Num:" + i + "\n";
			
			// タッチの数以上は表示しない
			if( isTouch && Input.touches.Length-1 >= i ) {
				// The guard also checks Input.touches, so GetTouch(i) is only read for an index
				// Unity reports; with two touches, slots 2 to 4 show release.
				float pointX = Input.GetTouch(i).position.x;
				float pointY = Input.GetTouch(i).position.y;
				m_TouchValueLabel.text += "X:"+pointX+"::Y:"+pointY + "\n";
			}
			else {
				m_TouchValueLabel.text += "release\n";
			}
		}
		m_TouchValueLabel.text += "\n";
		
		// タッチの数が2の時に距離を表示
		if( CSingleton<CTouch>.Instance.GetNowTouchCnt() == 2 ) {
			// The distance is measured between Unity's touches 0 and 1.
			m_TouchValueLabel.text += "Distance:" + Vector2.Distance( Input.GetTouch(0).position , Input.GetTouch(1).position ) + "\n";
		}
		else {
			m_TouchValueLabel.text += "Distance:0\n";
		}
		
		m_TouchValueLabel.text += "\n";
		
		// タッチの数が2以外の時は角度なし
		if( CSingleton<CTouch>.Instance.GetNowTouchCnt() != 2 ) {
			m_TouchValueLabel.text += "Angle:none";
		}
	}
	
	/**
     * @brief 描画モード変更
     */
	public void BGChange( UILabel a_Label ) {
		string[] stateStrList = {
			"3D",
			"2D"	
		};
		
		// Hides the shown background before flipping the index to the other one; starting from 0,
		// the call shows entry 1 and labels it 2D.
		m_BG[m_iBGNum].SetActive( false );
		m_iBGNum = (m_iBGNum==1)? 0 : 1;
		a_Label.text = stateStrList[m_iBGNum];
		m_BG[m_iBGNum].SetActive( true );
	}
}
