/*
 * Drives a progress marker along a timeline bar of checkpoints during a song. Setup parses each
 * checkpoint's cheer skill ids into a CCheerSkill, places the checkpoints by time along the bar
 * width, and enters the SET state. Update then steps a small state machine: SET picks the next
 * target and waits, MoveMarker or MoveToEndMarker starts the move, and MOVE interpolates the
 * marker until its frame budget runs out, when arrival is reported to the main object.
 * ExecuteCheckPoint marks the reached checkpoint, advances the index and sets the next leg, ending
 * after the final leg to the bar's end.
 */
using UnityEngine;
using System.Collections.Generic;

public class CMusicTimeLine : CMusicPartsBase
{
	//-------------------------------------------
	//　要素
	//-------------------------------------------
	CMusicMainReboot m_MusicMain;
	// 現在のチェックポイント
	private int m_CheckPointIndex = 0;
	/// <summary>
	/// Entries are found through GetCheckPoint by each checkpoint's own Index rather than by array
	/// position.
	/// </summary>
	private CMusicCheckPoint[] m_CheckPointList;

	// root
	private GameObject m_RootObj;
	// topObj
	private UISprite m_Back;
	// Obj
	private UISprite m_Marker;

	// 最終地点
	private int m_endTime;
	// 移動開始フレーム
	private float m_TermFromFrame;
	// 移動終了までに必要なフレーム
	private float m_TermToFrame;
	// 移動開始座標
	private Vector3 m_from;
	// 移動終了座標
	private Vector3 m_to;
	// 何秒後に次に到達するか？
	private float m_MoveTime = 1.0f;

	// ステート
	private CMusicTimeLine.eMARKER_STATE m_MarkerState;
	// 待機開始フレーム
	private int m_waitStartFrame;
	// 何フレーム待機したか
	private int m_waitFrame;
	// 一つ前のチェックポイントの時間
	private int m_cpPrev;

	// 終了か？
	private bool m_bEnd = false;
	public bool IsEnd{ get{ return m_bEnd; } }

	public float Endtime{ get{ return (float)m_endTime; } }

		public int Index{ get{ return m_CheckPointIndex; } }

	public int CheckPointNum{ get{ return m_CheckPointList.Length; } }

	//-------------------------------------------
	//　メソッド
	//-------------------------------------------
	// セットアップ
		public void Setup( GameObject a_RootObj, stSetupParams a_param )
	{
		try
		{
			CCheerParam cheerPram = CMonoSingleton<CParamManager>.Instance.m_CheerParam;

			// メンバーに保存
			this.m_MusicMain = a_param.m_MonoObj as CMusicMainReboot;
			this.m_RootObj = a_RootObj;
			this.m_Back = a_RootObj.transform.FindChild( "Back" ).GetComponent<UISprite>();
			this.m_Marker = a_RootObj.transform.FindChild( "Marker" ).GetComponent<UISprite>();
			this.m_endTime = a_param.m_endTime;


			// チェックポイントを生成
			this.m_CheckPointList = new CMusicCheckPoint[ a_param.m_CheckPoint.Length ];
			List<int> typeList = new List<int>();

			// Rates from AFTER-type skills at checkpoint i are held here and added to checkpoint
			// i+1's PassionSkill2 or CharismaSkill2 at the start of the next pass, then reset. A
			// value_x of 20 at checkpoint 0 makes checkpoint 1's PassionSkill2 1.2.
			float plus_rate = 0.0f;
			float charm_rate = 0.0f;
			//受け取った秒数から座標を算出し、設定する
			for( int i = 0; i < a_param.m_CheckPoint.Length; i++ )
			{
				a_param.m_CheckPoint[ i ].m_skill = new CCheerSkill();
				typeList.Clear ();
				a_param.m_CheckPoint[ i ].m_skill.PassionSkill2 += plus_rate;
				a_param.m_CheckPoint[ i ].m_skill.CharismaSkill2 += charm_rate;
				plus_rate = 0.0f;
				charm_rate = 0.0f;
				// A '#' is appended so the last id is terminated too: "12#7" becomes "12#7#" and
				// yields 12 and 7, then the empty remainder ends the loop. An id of -1 stops
				// parsing and anything after it is ignored. A non-numeric piece makes int.Parse
				// throw, which ends Setup through the catch below.
				string skills = cheerPram.check_point[i].skill_id+"#";
				while( skills != null && skills != string.Empty )
				{
					int splitPos = skills.IndexOf("#");
					int intData = int.Parse(skills.Substring(0,splitPos));
					if( intData == -1 ){//＃が終わったらチェック終了
						skills = null;
					}
					else{
						typeList.Add(intData);
						skills = skills.Substring(splitPos+1);
					}
				}
				// Counts every parsed id, including ids that match no character data.
				a_param.m_CheckPoint[ i ].m_skill.ActiveSkillNum = typeList.Count;
				foreach( int type in typeList ){
					// Because of the break, only the first character entry with a matching
					// mst_skill_id is applied, and its skill_type selects the effect.
					foreach( CAsStartCheerCharacterData data in cheerPram.character_data ){
						if( data.mst_skill_id == type ){
							if( data.skill_type == (int)CCheerSkill.eSKILL_TYPE.POINT_UP_BEFORE ){
								a_param.m_CheckPoint[ i ].m_skill.PassionSkill1 += data.skill_value_x/100.0f;
								a_param.m_CheckPoint[ i ].m_skill.SkillType |= ((int)CCheerSkill.eSKILL_TYPE_BIT.POINT_UP_BEFORE);
							}
							// AFTER effects on the last checkpoint are dropped, since no following
							// checkpoint exists to carry them.
							if( data.skill_type == (int)CCheerSkill.eSKILL_TYPE.POINT_UP_AFTER && i < (a_param.m_CheckPoint.Length-1) ){
								// [i-1]と[i]の結果のボーナスに現在のスキル値が乗る
								plus_rate += data.skill_value_x/100.0f;
								a_param.m_CheckPoint[ i ].m_skill.SkillType |= ((int)CCheerSkill.eSKILL_TYPE_BIT.POINT_UP_AFTER);
							}
							if( data.skill_type == (int)CCheerSkill.eSKILL_TYPE.CHARISMA_UP_BEFORE ){
								a_param.m_CheckPoint[ i ].m_skill.CharismaSkill1 += data.skill_value_x/100.0f;
								a_param.m_CheckPoint[ i ].m_skill.SkillType |= ((int)CCheerSkill.eSKILL_TYPE_BIT.CHARISMA_UP_BEFORE);
							}
							if( data.skill_type == (int)CCheerSkill.eSKILL_TYPE.CHARISMA_UP_AFTER && i < (a_param.m_CheckPoint.Length-1) ){
								// [i-1]と[i]の結果のボーナスに現在のスキル値が乗る
								charm_rate += data.skill_value_x/100.0f;
								a_param.m_CheckPoint[ i ].m_skill.SkillType |= ((int)CCheerSkill.eSKILL_TYPE_BIT.CHARISMA_UP_AFTER);
							}
							if( data.skill_type == (int)CCheerSkill.eSKILL_TYPE.STAMINA_UP ){
								// Stamina adds skill_value_x unscaled, unlike the rates, which are
								// divided by 100.
								a_param.m_CheckPoint[ i ].m_skill.StaminaHeal += data.skill_value_x;
								a_param.m_CheckPoint[ i ].m_skill.SkillType |= ((int)CCheerSkill.eSKILL_TYPE_BIT.STAMINA_UP);
							}
							break;
						}
					}
				}
				this.m_CheckPointList[ i ] = new CMusicCheckPoint();
				// The bar position is filled in before the checkpoint's Setup receives the
				// parameters.
				a_param.m_CheckPoint[ i ].m_Pos = this.CalcPosByTime( a_param.m_CheckPoint[ i ].m_Time, a_param.m_endTime );
				this.m_CheckPointList[ i ].Setup( a_RootObj, a_param.m_CheckPoint[ i ] );
			}

			// セットから
			this.m_MarkerState = eMARKER_STATE.SET;
		}
		catch( System.Exception e )
		{
			// Any failure, such as a missing "Back" or "Marker" child, ends up here and leaves the
			// fields after it unset.
			Debug.LogError( "Not Hit TimeLine UI!"+ e );
		}
	}
		// Updateの定義
		public void Update( int a_nowFrame )
	{
		if( this.m_bEnd ){ return; }
		// SET immediately chooses a target and switches to WAIT. WAIT holds until MoveMarker or
		// MoveToEndMarker is called. MOVE runs until the frames elapsed since m_TermFromFrame
		// exceed m_TermToFrame.
		switch( this.m_MarkerState )
		{
		case eMARKER_STATE.SET:
			this.NextSet( a_nowFrame );
			break;
		case eMARKER_STATE.WAIT:
			break;
		case eMARKER_STATE.MOVE:
			// マーカーが動く
			this.m_Marker.transform.localPosition = CalcPosition( a_nowFrame );
			// チェックポイントに着いた時
			if( ( (float)a_nowFrame - this.m_TermFromFrame ) > this.m_TermToFrame )
			{
				// Reported on every Update while this condition holds and the state stays MOVE.
				m_MusicMain.ExecuteCheckPoint( a_nowFrame );
			}
			break;
		}
	}
	// 破棄
	public override void Release()
	{
	}
	public override void RecoverySave(){}
	public override void RecoveryLoad(){}
	// ポーズ
	public override void Pause( bool a_bPause )
	{
		TweenPosition twPos = this.m_Marker.GetComponent<TweenPosition>();
		if( twPos != null )
		{
			// Only the TweenPosition flag is paused; the Update-driven movement depends on the
			// frames passed in.
			twPos.m_bPause = a_bPause;
		}
	}

	//---------------------------
	// 対象のチェックポイントを取得
	//---------------------------
	private CMusicCheckPoint GetCheckPoint( int index )
	{
		for( int i = 0; i < this.m_CheckPointList.Length; i++ )
		{
			// A linear search by the checkpoint's Index; a miss logs a warning and returns null.
			if( this.m_CheckPointList[ i ].Index == index )
			{
				return this.m_CheckPointList[ i ];
			}
		}
		Debug.LogWarning( "CheckPoint Not Found!" );
		return null;
	}

	//----------------------------------
	// チェックポイントに到達したとき
	//----------------------------------
		public void ExecuteCheckPoint( int a_nowFrame, int a_score = 0 )
	{
		if( this.m_bEnd ){ return; }
		// チェックポイント取得
		CMusicCheckPoint cp = this.GetCheckPoint( this.m_CheckPointIndex );
		// ステータスを「到達」にして、スコアも設定
		if( cp != null ){
			cp.SetState( CMusicCheckPoint.eSTATE.eTRESURE );
			cp.SetScore( a_score );
		}

		// インデックスをインクリメント
		this.m_CheckPointIndex++;

		// 次のセットへ
		if( this.m_CheckPointIndex < this.m_CheckPointList.Length+1 )
		{
			// An index equal to Length still sets a leg, aimed at the bar end. With 3 checkpoints,
			// the third call aims at the end and the fourth sets m_bEnd.
			this.NextSet( a_nowFrame );
		}
		else
		{
			this.m_bEnd = true;
		}

	}
	//----------------------
	// 次のチェックポイントを設定
	//----------------------
		private void NextSet( int a_nowFrame )
	{
		// 現在のチェックポイント
		CMusicCheckPoint cp = null;
		// Once the index reaches Length, cp stays null and the conditionals below use the bar end
		// and m_endTime in its place.
		if( this.m_CheckPointIndex < this.m_CheckPointList.Length )
		{
			cp = this.GetCheckPoint( this.m_CheckPointIndex );
			cp.SetState( CMusicCheckPoint.eSTATE.eNEXT );
		}

		//　前のチェックポイントの時間
		if( m_CheckPointIndex > 0 )
		{
			// m_cpPrev stays 0 for the first leg, so the first move time is measured from the song
			// start.
			m_cpPrev = GetCheckPoint(m_CheckPointIndex-1).Time;
		}

		
		// 移動終了地点
		this.m_from = this.m_to;
		this.m_to = ( ( this.m_CheckPointIndex ) == this.m_CheckPointList.Length ) ? 
			new Vector3( (float)this.m_Back.width, 0.0f, 0.0f ) :
				cp.Pos;
		int time = ( this.m_CheckPointIndex ) == this.m_CheckPointList.Length ? 
			this.m_endTime :
				cp.Time;
		
		this.m_TermFromFrame = (float)a_nowFrame;	// この時点のフレームから開始
		// Frames left until the target time, counted from now; times are in milliseconds, so 15000
		// becomes 15 seconds before frame conversion.
		this.m_TermToFrame = ( (float)CDefine.ChangeFrame( (float)time/1000.0f ) ) - this.m_TermFromFrame;
		// 何秒で到達？
		this.m_MoveTime = (float)time - (float)m_cpPrev;
		this.m_MoveTime /= 1000.0f;
		
		
		// マーカーを待機させる
		this.m_MarkerState = eMARKER_STATE.WAIT;
		this.m_waitStartFrame = a_nowFrame;
	}

	//--------------------------------
	// 今の位置を算出
	//--------------------------------
		private Vector3 CalcPosition( int a_nowFrame )
	{

		Vector3 pos = new Vector3();

		// Fraction of the leg covered. Waited frames are subtracted so that time spent in WAIT
		// does not count, and the divisor is the leg duration in frames. Overshoot past the target
		// is clamped below.
		float adjust = (float)( a_nowFrame - this.m_waitFrame - this.m_TermFromFrame ) / CDefine.ChangeFrame( this.m_MoveTime );
		Vector3 velocity = this.m_to-this.m_from;
		pos = this.m_from + (velocity * adjust);

		// Overshoot is detected on x only.
		if( pos.x > this.m_to.x )
		{
			pos = this.m_to;
		}
		return pos;
	}
	// 座標を計算する
	public Vector3 CalcPosByTime( int a_time, int a_endTime )
	{
		Vector3 vec = new Vector3();
		int width = this.m_Back.width;
		// Integer math that multiplies before dividing: width 800, time 30000 and end 120000 give
		// x = 200. An end time of 0 throws DivideByZeroException.
		vec.x = width * a_time / a_endTime;
		return vec;
	}



	//----------------------------
	// マーカーを動かす
	//----------------------------
		public void MoveMarker( int a_nowFrame )
	{

		//待機したフレームを保存して、モーションを再生
		this.m_waitFrame = a_nowFrame - this.m_waitStartFrame;
		this.m_MarkerState = eMARKER_STATE.MOVE;
		
		// ３Ｄモーションに合わてマーカーを更新
		m_MoveTime -= CDefine.ChangeSecond( m_waitFrame );

	}
	// ゴール地点へ向かう（ゴール到着までは処理し、マーカーは独自に処理が入る
	public void MoveToEndMarker( int a_nowFrame )
	{
		
		//移動終了地点
		m_to = new Vector3( (float)this.m_Back.width, 0.0f, 0.0f );
		int time = m_endTime;
		m_TermToFrame = ( (float)CDefine.ChangeFrame( (float)time/1000.0f ) ) - this.m_TermFromFrame;
		//何秒で到達？
		m_MoveTime = (float)time - (float)this.m_cpPrev;
		m_MoveTime /= 1000.0f;
		
		//待機したフレームを保存して、モーションを再生
		this.m_waitFrame = a_nowFrame - this.m_waitStartFrame;
		this.m_MarkerState = eMARKER_STATE.MOVE;
		
		// ３Ｄモーションに合わてマーカーを更新
		m_MoveTime -= CDefine.ChangeSecond( m_waitFrame );
		
	}

	public List<CMusicCheckPoint> GetCheckPointList()
	{
		// Returns a new list, so callers can change it without touching m_CheckPointList; the
		// checkpoint objects themselves are shared.
		List<CMusicCheckPoint> l = new List<CMusicCheckPoint>();
		for( int i=0; i<m_CheckPointList.Length; ++i )
		{
			l.Add( m_CheckPointList[i] );
		}
		return l;
	}

	// 区間スキル取得
	public CCheerSkill GetCheerSkill(int a_term)
	{
		// An out-of-range term returns null instead of throwing.
		if( a_term < 0 || a_term >= CheckPointNum ) return null;
		return m_CheckPointList[ a_term ].CheerSkill;
	}
	// 全区間ドロップ表示
	public void OpenAllDrop()
	{
		for(int cp=0;cp<m_CheckPointList.Length;++cp)
		{
			// Reveals every checkpoint not yet reached by giving it the reached state.
			if( m_CheckPointList[ cp ].State != CMusicCheckPoint.eSTATE.eTRESURE )
			{
				m_CheckPointList[ cp ].SetState( CMusicCheckPoint.eSTATE.eTRESURE );
			}
		}
	}

	// マーカーの表示状態
	private enum eMARKER_STATE
	{
		INIT = 0,	// 初期化済
		SET,		// 準備中
		WAIT,		// 移動前
		MOVE,		// 移動中！
	}

	// stSetupParam
	public struct stSetupParams
	{
		public MonoBehaviour m_MonoObj;
		public int m_endTime;	// 最終地点
		
		public CMusicCheckPoint.stSetupParams[] m_CheckPoint;
	};
};
