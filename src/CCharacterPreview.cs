/*
 * Drives a one-character costume preview: it loads a preview action table, turns worn items into
 * per-class model and color requests, scores the outfit against a reaction table to pick an
 * emotion, then creates, places and animates the character actor. Update runs LoadTable until the
 * table is ready, then MainUpdate every frame after that. Both methods share m_iSubProgress, so
 * LoadTable resets it to 0 when it finishes. Callers fill the requests through Setup, SetupWear or
 * SetupMstWear, then call LoadRequest, which releases any previous actor and raises m_bLoad so
 * MainUpdate builds a new one. OnDrag turns the shown actor around its vertical axis.
 */
using UnityEngine;
using System.Collections.Generic;

public class CCharacterPreview : MonoBehaviour {
	/// <summary>
	/// One actor creation request. m_iPartID and m_iColorID hold a model resource and a color per
	/// wear slot, and m_iAccPartsID holds the part type of accessory slots 3 to 6. CharacterCreate
	/// fills the motion, voice and lip fields.
	/// </summary>
	public struct stPreviewRequestParam {
		public int[] m_iPartID;
		public int[] m_iColorID;
		public int m_iMotCtrlID;
		public int[] m_iAccPartsID;
		public int m_iVoicePackID;
		public int m_iLipID;
	};

	/// <summary>
	/// One request per class, indexed by m_iLoadClass. Awake gives each entry 8 part slots, 8 color
	/// slots and 4 accessory slots.
	/// </summary>
	[HideInInspector]
	public stPreviewRequestParam[] m_RequestParam = new stPreviewRequestParam[3];

	[HideInInspector]
	public int m_ChangeCosType;
	public CLookCursor m_LookCursor;
	public string m_LayerName = "Default";

	public float[] m_CharacterPos;
	/// <summary>
	/// Euler angles in degrees used when the actor is placed. The default turns it 170 degrees
	/// around Y, and SetRot overwrites the values.
	/// </summary>
	private float[] m_CharacterRot = new float[3] { 0, 170, 0 };

	public List<EventDelegate> m_Event = new List<EventDelegate>();

	private bool m_bLoad;

	private int m_iJsonLoadTarget;
	private int m_iLoadClass;
	/// <summary>
	/// Actor handle returned by CActorManager.Attach; -1 means no actor is shown.
	/// </summary>
	private int m_iLoadTarget = -1;
	public string m_sAttachNode = "CharacterNode";

	private enum eMAIN_PROG {
		eSTART,
		eUPDATE,
	};
	/// <summary>
	/// Holds an eMAIN_PROG value as an int, so it starts at eSTART.
	/// </summary>
	private int m_iMainProgress;
	private int m_iSubProgress;
	
	private CPreviewActionList m_ActionList;

	/// <summary>
	/// Wear ID per slot, with 0 marking an empty slot. SetupBase uses indices 0 to 6, and
	/// m_MstWearColorList runs in parallel with the same indices.
	/// </summary>
	private List<int> m_MstWearIDList = new List<int>();
	private List<int> m_MstWearColorList = new List<int>();

	private enum eACTION_TYPE {
		eHAPPY,
		eGOOD,
		eNOT_GOOD,
		eBAD,
		eMAX
	};

	/// <summary>
	/// Emotion with the highest reaction score. eMAX means none has been chosen, so CharacterCreate
	/// keeps the table's default motion.
	/// </summary>
	private eACTION_TYPE m_ActionType = eACTION_TYPE.eMAX;
	private bool m_MotionChange;
	private int m_iMotionID;
	private int m_iVoiceID;
	/// <summary>
	/// Character ID override; -1 makes every lookup use the currently selected idol instead.
	/// </summary>
	private int m_SelectMstCharacter = -1;

	/// <summary>
	/// Allocates the request arrays, because struct array elements start with null arrays and the
	/// Setup methods write into them without allocating.
	/// </summary>
	void Awake()
	{
		for (int i = 0; i < m_RequestParam.Length; i++) {
			m_RequestParam [i].m_iPartID = new int[8];
			m_RequestParam [i].m_iColorID = new int[8];
			m_RequestParam [i].m_iAccPartsID = new int[4];
		}
	}

	/// <summary>
	/// Takes the cursor's class once, so the first load uses it.
	/// </summary>
	void Start()
	{
		if (m_LookCursor != null) {
			m_iLoadClass = m_LookCursor.m_Class;
		}
	}
	void Update()
	{
		switch( m_iMainProgress )
		{
		case (int)eMAIN_PROG.eSTART:
			if( LoadTable())
			{
				m_iMainProgress = (int)eMAIN_PROG.eUPDATE;
			}
			break;
			case (int)eMAIN_PROG.eUPDATE:
			MainUpdate();
			break;
		}
	}

	/// <summary>
	/// Loads the table in two steps. Step 0 issues the request. Step 1 polls each frame until the
	/// load ends, deserializes the JSON into m_ActionList and unloads the resource. It returns true
	/// once, after resetting m_iSubProgress to 0 so MainUpdate begins at its step 0.
	/// </summary>
	private bool LoadTable()
	{
		switch( m_iSubProgress )
		{
		case 0:
			m_iJsonLoadTarget = CResourceManager.Instance.Load(11,12);
			m_iSubProgress++;
			break;
		case 1:
			if( CResourceManager.Instance.IsLoadEnd(m_iJsonLoadTarget))
			{
				string sJson = CResourceManager.Instance.GetTableData(m_iJsonLoadTarget);
				m_ActionList = CHTLoadResourceManager.GetInstance().Deserialize<CPreviewActionList>(sJson, "CCharacterPreview::LoadTable()");
				if (m_iJsonLoadTarget != -1) {
					CResourceManager.Instance.Unload (m_iJsonLoadTarget);
					m_iJsonLoadTarget = -1;
				}
				m_iSubProgress = 0;
				return true;
			}
			break;
		}

		return false;
	}
	/// <summary>
	/// Step 0 waits for LoadRequest and creates the actor. Step 1 waits until the actor is loaded,
	/// then sets its layer, position, rotation and class scale and starts its motion. Step 2 is
	/// idle: it returns a changed motion to ID 0 when it ends, and reloads when the cursor's class
	/// changes.
	/// </summary>
	private void MainUpdate()
	{
		switch( m_iSubProgress )
		{
		case 0:
			if( m_bLoad)
			{
				CharacterCreate();
				m_iSubProgress++;
			}
			break;
		case 1:
			if( m_bLoad )
			{
				// GetActor can return null here; the step simply retries on the next frame.
				CCharacter Chara = CActorManager.Instance.GetActor(m_iLoadTarget) as CCharacter;
				if( Chara == null )
				{
					break;
				}

				if (Chara.IsLoadEnd()) {
					m_bLoad = false;
					CActorManager.Instance.GetActor (m_iLoadTarget).SetLayer (LayerMask.NameToLayer (m_LayerName));
					Chara.SetPosition (m_CharacterPos [0], m_CharacterPos [1], m_CharacterPos [2], 0f, 0);

					Chara.SetRotate (Quaternion.Euler (m_CharacterRot [0], m_CharacterRot [1], m_CharacterRot [2]), 0f, 0);
					int mst_character_id = 0;
					if (m_SelectMstCharacter == -1) {
						mst_character_id = CParamManager.Instance.m_IdolParam.GetSelectIdolParam().mst_character_id;
					} else {
						mst_character_id = m_SelectMstCharacter;
					}
					
					CPreviewActionList.CPreviewActionListData data = m_ActionList.GetData(mst_character_id);
					// The class scale multiplies the actor's own scale; for example, a base of
					// (1,1,1) with Scale 1.2 gives (1.2,1.2,1.2).
					float fScale = data.ClassData[m_iLoadClass].Scale;
					Vector3 scale = Chara.GetScale ();
					Chara.SetScale (scale.x * fScale, scale.y * fScale, scale.z * fScale);

					Chara.SetActive (true);
					// Only a motion-change load applies the emotion voice and motion picked in
					// CharacterCreate; otherwise the default motion plays.
					if (m_MotionChange) {
						Chara.ChangeLip (m_iVoiceID);
						Chara.PlayLip (0);
						Chara.GetMusicMotion ().ChangeMotion (m_iMotionID, -1);
					}
					Chara.GetMusicMotion ().PlayMotion ();

					m_iSubProgress++;
				}
			}
			break;
		case 2:
			// Once an emotion motion finishes, motion ID 0 is set, and setting m_iMotionID to 0
			// keeps this block from running again.
			if (m_MotionChange && m_iMotionID != 0 && m_iLoadTarget >= 0) {
				CCharacter Chara = CActorManager.Instance.GetActor(m_iLoadTarget) as CCharacter;
				if (Chara != null && Chara.GetMusicMotion() != null && Chara.GetMusicMotion().isMotionEnd(1)) {
					m_iMotionID = 0;
					Chara.GetMusicMotion ().ChangeMotion (m_iMotionID, -1);
				}
			}

			// LoadRequest(false) resets m_iSubProgress to 0, so the actor is rebuilt for the new
			// class.
			if (m_LookCursor != null && m_iLoadClass != m_LookCursor.m_Class) {
				LoadRequest (false);
			}

			break;
		}
	}

	public bool isLoad()
	{
		return m_bLoad;
	}
	
	/// <summary>
	/// Starts from the character's saved coordinate set. Each entry of usr_wear_id_list becomes one
	/// slot: "0" means empty with color 0, and any other entry is resolved through the costume
	/// parameters to a wear ID and a color. SetupBase then merges the chosen item in.
	/// </summary>
	public void SetupMstWear( int a_mst_character_id, int a_mst_wear_id, int a_mst_wear_color_id )
	{
		CAsGetMyCharacter SelectIdol = CParamManager.Instance.m_IdolParam.GetIdolParamFromMstID(a_mst_character_id);
		CAsCoordinate Coordinate = CParamManager.Instance.m_CostumeParam
			.GetCoordinate(a_mst_character_id, SelectIdol.wear_set_num);

		m_MstWearIDList.Clear();
		m_MstWearColorList.Clear();
		foreach( string id in Coordinate.usr_wear_id_list )
		{
			if( id == "0" )
			{
				m_MstWearIDList.Add(0);
				m_MstWearColorList.Add(0);
			}
			else
			{
				m_MstWearIDList
					.Add(CParamManager.Instance.m_CostumeParam.GetCostumeParameter(id).mst_wear_id);
				m_MstWearColorList
					.Add(CParamManager.Instance.m_CostumeParam.GetCostumeParameter(id).mst_wear_color_id);
			}
		}

		SetupBase(a_mst_character_id, a_mst_wear_id, a_mst_wear_color_id);
	}

	/// <summary>
	/// Starts from the character's default outfit: seven slots in the order head, upper, lower and
	/// four accessories, each with color 1. SetupBase then merges the chosen item in.
	/// </summary>
	public void SetupWear( int a_mst_character_id, int a_mst_wear_id, int a_mst_wear_color_id )
	{
		CMstCharacter.CMstCharacterData mst_character = CTableManager.Instance.m_MstCharacter.GetMstCharacter(a_mst_character_id);
		m_MstWearIDList.Clear();
		m_MstWearColorList.Clear();
		m_MstWearIDList.Add(mst_character.mst_wear_id_head);
		m_MstWearColorList.Add(1);
		m_MstWearIDList.Add(mst_character.mst_wear_id_upper);
		m_MstWearColorList.Add(1);
		m_MstWearIDList.Add(mst_character.mst_wear_id_lower);
		m_MstWearColorList.Add(1);
		m_MstWearIDList.Add(mst_character.mst_wear_id_acce1);
		m_MstWearColorList.Add(1);
		m_MstWearIDList.Add(mst_character.mst_wear_id_acce2);
		m_MstWearColorList.Add(1);
		m_MstWearIDList.Add(mst_character.mst_wear_id_acce3);
		m_MstWearColorList.Add(1);
		m_MstWearIDList.Add(mst_character.mst_wear_id_acce4);
		m_MstWearColorList.Add(1);

		SetupBase(a_mst_character_id, a_mst_wear_id, a_mst_wear_color_id);
	}
		
	/// <summary>
	/// Places the chosen item into the slot list according to its part ID and clears items it
	/// cannot be worn with. It then rebuilds all three class requests from slots 0 to 6 and
	/// recomputes the emotion. Both lists must hold at least seven entries.
	/// </summary>
	private void SetupBase( int a_mst_character_id, int a_mst_wear_id, int a_mst_wear_color_id )
	{
		
		CAsGetMyCharacter SelectIdol = CParamManager.Instance.m_IdolParam.GetIdolParamFromMstID(a_mst_character_id);
		CMstWear.CMstWearData mst_data = CTableManager.Instance.m_MstWear.GetMstWearData( a_mst_wear_id );	
		CMstWear.CMstWearData check_mst_data = null;

		int[] m_Values = new int[4];
		bool isSet = false;
		switch( mst_data.mst_wear_part_id )
		{
		// Part 2 covers both the upper and the lower slot, so slots 1 and 2 both take the item.
		case 2:
			m_MstWearIDList[1] = a_mst_wear_id;
			m_MstWearIDList[2] = a_mst_wear_id;
			m_MstWearColorList[1] = a_mst_wear_color_id;
			m_MstWearColorList[2] = a_mst_wear_color_id;
			break;
			
		// Replaces only the upper slot. If that slot held a part-2 item that also filled the lower
		// slot, the lower slot falls back to wear ID 30000 with color 1.
		case 3:
			check_mst_data = CTableManager.Instance.m_MstWear.GetMstWearData(m_MstWearIDList[1]);
			if( check_mst_data.mst_wear_part_id == 2 )
			{
				m_MstWearIDList[2] = 30000;
				m_MstWearColorList[2] = 1;
			}
			m_MstWearIDList[1] = a_mst_wear_id;
			m_MstWearColorList[1] = a_mst_wear_color_id;
			break;
			
		// Mirror of the case above: if the lower slot held a part-2 item, the upper slot falls
		// back to wear ID 20000 with color 1.
		case 4:
			check_mst_data = CTableManager.Instance.m_MstWear.GetMstWearData(m_MstWearIDList[2]);
			if( check_mst_data.mst_wear_part_id == 2 )
			{
				m_MstWearIDList[1] = 20000;
				m_MstWearColorList[1] = 1;
			}
			m_MstWearIDList[2] = a_mst_wear_id;
			m_MstWearColorList[2] = a_mst_wear_color_id;
			break;
			
		// Part 5 clashes with any accessory of part 5, 6, 7 or 8 in slots 3 to 6, and those slots
		// are cleared. isSet turns true on the first pass, so the new item always lands in slot 3
		// and later passes only clear clashes.
		case 5:
			for( int i = 3; i <= 6; i++ )
			{
				check_mst_data = CTableManager.Instance.m_MstWear.GetMstWearData(m_MstWearIDList[i]);
				if( check_mst_data != null )
				{
					if( check_mst_data.mst_wear_part_id == mst_data.mst_wear_part_id
						|| check_mst_data.mst_wear_part_id == 6
						|| check_mst_data.mst_wear_part_id == 7
						|| check_mst_data.mst_wear_part_id == 8
					 )
					{
						m_MstWearIDList[i] = 0;
						m_MstWearColorList[i] = 0;
					}
				}
				if( !isSet )
				{
					m_MstWearIDList[i] = a_mst_wear_id;
					m_MstWearColorList[i] = a_mst_wear_color_id;
					isSet = true;
				}
			}
			break;
			
		// Parts 6 to 8 clash with the same part or with part 5. Placement works as above, with the
		// item landing in slot 3.
		case 6:
		case 7:
		case 8:
			for( int i = 3; i <= 6; i++ )
			{
				check_mst_data = CTableManager.Instance.m_MstWear.GetMstWearData(m_MstWearIDList[i]);
				if( check_mst_data != null )
				{
					if( check_mst_data.mst_wear_part_id == mst_data.mst_wear_part_id
					   || check_mst_data.mst_wear_part_id == 5
					)
					{
						m_MstWearIDList[i] = 0;
						m_MstWearColorList[i] = 0;
					}
				}
				if( !isSet )
				{
					m_MstWearIDList[i] = a_mst_wear_id;
					m_MstWearColorList[i] = a_mst_wear_color_id;
					isSet = true;
				}
			}
			break;
			
		// Parts 9 to 11 clash only with the same part. Any part ID not listed leaves the slots
		// unchanged.
		case 9:
		case 10:
		case 11:
			for( int i = 3; i <= 6; i++ )
			{
				check_mst_data = CTableManager.Instance.m_MstWear.GetMstWearData(m_MstWearIDList[i]);
				if( check_mst_data != null && check_mst_data.mst_wear_part_id == mst_data.mst_wear_part_id )
				{
					m_MstWearIDList[i] = 0;
					m_MstWearColorList[i] = 0;
				}
				if( !isSet )
				{
					m_MstWearIDList[i] = a_mst_wear_id;
					m_MstWearColorList[i] = a_mst_wear_color_id;
					isSet = true;
				}
			}
			break;
		}

		// param is a struct copy, but its arrays are shared references, so writes through param
		// land in m_RequestParam[j]. Accessory part IDs are zeroed first, so slots without data
		// read 0.
		for( int j = 0; j < m_RequestParam.Length; j++ )
		{
			stPreviewRequestParam param = m_RequestParam[j];
			for (int k = 0; k < m_RequestParam[j].m_iAccPartsID.Length; k++) {
				m_RequestParam [j].m_iAccPartsID [k] = 0;
			}

			for( int i = 0; i < 7; i++ )
			{
				// GetResourceID receives the class as j+1, so request 0 uses class 1, request 1
				// uses class 2, and so on.
				CMstWear.CMstWearData data = CTableManager.Instance.m_MstWear.GetMstWearData(m_MstWearIDList[i]);
				if( data != null )
				{
					param.m_iPartID[i] = CParamManager.Instance.m_CostumeParam
						.GetResourceID(SelectIdol.mst_character_id,int.Parse(data.id),(j+1),m_MstWearColorList[i]);
					param.m_iColorID[i] = m_MstWearColorList[i];

					// Slots 3 to 6 map to accessory entries 0 to 3.
					if (i == 3) {
						param.m_iAccPartsID [0] = data.mst_wear_part_id;
					} else if (i == 4) {
						param.m_iAccPartsID [1] = data.mst_wear_part_id;
					} else if (i == 5) {
						param.m_iAccPartsID [2] = data.mst_wear_part_id;
					} else if (i == 6) {
						param.m_iAccPartsID [3] = data.mst_wear_part_id;
					}
				}
				else
				{
					param.m_iPartID[i] = 0;
					param.m_iColorID[i] = 0;
				}
			}
		}
		
		m_Values = ActionValueCalc();
		ActionSetup(m_Values);
	}

	/// <summary>
	/// Builds the requests straight from a worn-item list in slot order; a null entry gives wear ID
	/// 0 and part resource 0. Resource lookup uses the selected idol, and m_MstWearColorList is
	/// left untouched. More than 8 entries would overrun the part arrays.
	/// </summary>
	public void Setup(List<CAsWear> a_Wear)
	{
		CAsGetMyCharacter SelectIdol = CParamManager.Instance.m_IdolParam.GetSelectIdolParam();
		int[] m_Values = new int[4];

		m_MstWearIDList.Clear();
		foreach( CAsWear wear in a_Wear )
		{
			int id = 0;
			if (wear != null) {
				id = wear.mst_wear_id;
			}

			m_MstWearIDList.Add(id);
		}

		for( int j = 0; j < m_RequestParam.Length; j++ )
		{
			stPreviewRequestParam param = m_RequestParam[j];
			for( int i = 0; i < m_RequestParam[j].m_iAccPartsID.Length; i ++ )
			{
				m_RequestParam[j].m_iAccPartsID[i] = 0;
			}

			for( int i = 0; i < a_Wear.Count; i++ )
			{
				CAsWear asWear = a_Wear[i];
				if( asWear != null )
				{
					param.m_iPartID[i] = CParamManager.Instance.m_CostumeParam
						.GetResourceID(SelectIdol.mst_character_id,asWear.mst_wear_id,(j+1),asWear.mst_wear_color_id);
					param.m_iColorID[i] = asWear.mst_wear_color_id;

					if (i == 3) {
						param.m_iAccPartsID [0] = asWear.mst_wear_part_id;
					} else if (i == 4) {
						param.m_iAccPartsID [1] = asWear.mst_wear_part_id;
					} else if (i == 5) {
						param.m_iAccPartsID [2] = asWear.mst_wear_part_id;
					} else if (i == 6) {
						param.m_iAccPartsID [3] = asWear.mst_wear_part_id;
					}
				}
				else
				{
					param.m_iPartID[i] = 0;
				}
			}
		}
		
		m_Values = ActionValueCalc();
		ActionSetup(m_Values);
	}

	/// <summary>
	/// Picks the first index whose value no other value exceeds, so ties favor the lower index. For
	/// example, {2,5,5,1} gives eGOOD.
	/// </summary>
	private void ActionSetup( int[] a_iTotalValue )
	{
		m_ActionType = eACTION_TYPE.eMAX;
		for (int i = 0; i < 4; i++)
		{
			int val = a_iTotalValue [i];
			bool check = false;
			foreach( int v in a_iTotalValue )
			{
				if( v > val ) {
					check = true;
					break;
				}
			}

			if( !check )
			{
				m_ActionType = (eACTION_TYPE)i;
				break;
			}
		}
		Debug.Log(m_ActionType);
	}

	/// <summary>
	/// Sums reaction values per emotion over every slot's wear ID, using rows that match the
	/// effective character. Each wear ID adds at most four matching rows. data.emotion indexes the
	/// result, so it must be 0 to 3. For example, two matching rows for one wear with emotion 1 and
	/// values 3 and 2 add 5 to index 1.
	/// </summary>
	private int[] ActionValueCalc()
	{
		int[] m_Values = new int[4];
		int mst_character_id = 0;
		if (m_SelectMstCharacter == -1) {
			mst_character_id = CParamManager.Instance.m_IdolParam.GetSelectIdolParam().mst_character_id;
		} else {
			mst_character_id = m_SelectMstCharacter;
		}

		int cnt = 0;
		foreach( int id in m_MstWearIDList )
		{
			cnt = 0;
			foreach( CMstWearReaction.CMstWearReactionData data in CTableManager.Instance.m_MstWearReaction.mst_wear_reaction )
			{
				if( data.mst_wear_id != id ) continue;
				
				if( data.mst_character_id != mst_character_id ) continue;
				
				m_Values[data.emotion] += data.value;

				cnt++;
				if( cnt == 4 ) break;
			}
		}
		
		return m_Values;
	}
	
	/// <summary>
	/// Fills the current class's request from the action table: motion controller, lip pack and
	/// voice pack. When a motion change was requested, it picks a random emotion motion and voice.
	/// It then copies the request into a setup parameter and attaches a new actor, keeping its
	/// handle in m_iLoadTarget. m_iLoadClass must be 0 to 2.
	/// </summary>
	private void CharacterCreate()
	{
		CActorManager ActorMgr = CActorManager.Instance;
		CCharacter Character = ActorMgr.CreateActorComponent<CCharacter>();
		CCharacter.CSetupParameter Param = new CCharacter.CSetupParameter();
		int mst_character_id = 0;
		if (m_SelectMstCharacter == -1) {
			mst_character_id = CParamManager.Instance.m_IdolParam.GetSelectIdolParam().mst_character_id;
		} else {
			mst_character_id = m_SelectMstCharacter;
		}
		
		CPreviewActionList.CPreviewActionListData data = m_ActionList.GetData(mst_character_id);
		m_RequestParam [m_iLoadClass].m_iMotCtrlID = data.ClassData [m_iLoadClass].MotCtrID;
		m_RequestParam [m_iLoadClass].m_iLipID = data.ClassData [m_iLoadClass].LipPackID;
		m_RequestParam [m_iLoadClass].m_iVoicePackID = data.VoicePackID;

		if (m_MotionChange && m_ActionType != eACTION_TYPE.eMAX) {
			CPreviewActionList.CEmotionData emotion = null;
			switch (m_ActionType) {
			case eACTION_TYPE.eHAPPY:
				emotion = CDefine.Random<CPreviewActionList.CEmotionData>(data.ClassData [m_iLoadClass].Happy);
				break;
			case eACTION_TYPE.eGOOD:
				emotion = CDefine.Random<CPreviewActionList.CEmotionData>(data.ClassData [m_iLoadClass].Good);
				break;
			case eACTION_TYPE.eNOT_GOOD:
				emotion = CDefine.Random<CPreviewActionList.CEmotionData>(data.ClassData [m_iLoadClass].NotGood);
				break;
			case eACTION_TYPE.eBAD:
				emotion = CDefine.Random<CPreviewActionList.CEmotionData>(data.ClassData [m_iLoadClass].Bad);
				break;
			}

			if (emotion != null) {
				m_iMotionID = emotion.MotID;
				m_iVoiceID = emotion.VoiceID;
			} else {
				Debug.LogError ("[CCharacterPreview::CharacterCreate] EmotionData null Error");
			}
		}
		
		Param.Create();
		Param.m_iCategory = 1;
		Param.m_iMusicMotionID = m_RequestParam [m_iLoadClass].m_iMotCtrlID;
		Param.m_iVoiceID = m_RequestParam[m_iLoadClass].m_iVoicePackID;
		Param.m_iLipID = m_RequestParam[m_iLoadClass].m_iLipID;
		Param.m_iMstIdolID = mst_character_id;
		Param.m_uiClassNum = (uint)m_iLoadClass;
		Param.m_sAttachNodeName = m_sAttachNode;
		
		// These copies assume the parameter's model and color lists are no longer than the 8
		// request slots.
		for (int i = 0; i < Param.m_iModelIDList.Length; i++)
		{
			Param.m_iModelIDList[i] = m_RequestParam[m_iLoadClass].m_iPartID[i];
		}
		
		for (int i = 0; i < Param.m_iColorIDList.Length; i++)
		{
			Param.m_iColorIDList[i] = m_RequestParam[m_iLoadClass].m_iColorID[i];
		}
		Character.SetAccPartsID (m_RequestParam [m_iLoadClass].m_iAccPartsID);
		m_iLoadTarget = ActorMgr.Attach(Character, Param);
	}
	
	/// <summary>
	/// Ignored while a load is pending. Otherwise it drops the current actor, takes the cursor's
	/// class if there is a cursor (overriding SetClassID), and restarts MainUpdate at step 0.
	/// </summary>
	public void LoadRequest(bool a_bMotionChange)
	{
		if (m_bLoad)
		{
			return;
		}
		Release();
		m_bLoad = true;
		if (m_LookCursor != null) {
			m_iLoadClass = m_LookCursor.m_Class;
		}
		m_MotionChange = a_bMotionChange;
		m_iSubProgress = 0;
	}
	
	public void SetAttachNode( string a_sName )
	{
		m_sAttachNode = a_sName;
	}
	
	/// <summary>
	/// Stops lip sync and detaches the actor. The handle is cleared only when the actor is found.
	/// </summary>
	public void Release()
	{
		if (m_iLoadTarget >= 0)
		{
			CCharacter Character = CActorManager.Instance.GetActor(m_iLoadTarget) as CCharacter;
			if( Character != null )
			{
				Character.StopLip(0f);
				CActorManager.Instance.Detach(m_iLoadTarget);
				m_iLoadTarget = -1;
			}
		}
	}

	/// <summary>
	/// A horizontal drag turns the actor around Y; for example, a delta.x of 10 on a yaw of 170
	/// gives 160.
	/// </summary>
	void OnDrag(Vector2 delta)
	{
		if( m_iLoadTarget == -1 )
		{
			return;
		}
		
		CCharacter Character = CActorManager.Instance.GetActor(m_iLoadTarget) as CCharacter;
		Quaternion Angle = Character.GetRotate();
		Vector3 angle = Angle.eulerAngles;
		angle.y -= (delta.x);
		Character.SetRotate(Quaternion.Euler(angle), 0f, 0);
	}

	public void SetCharaID(int a_iCharaID)
	{
		m_SelectMstCharacter = a_iCharaID;
	}

	public void SetClassID(int a_iClassID)
	{
		m_iLoadClass = a_iClassID;
	}

	/// <summary>
	/// Writes into m_CharacterPos in place, so that array must already hold three entries.
	/// </summary>
	public void SetPos(float a_x, float a_y, float a_z)
	{
		m_CharacterPos [0] = a_x;
		m_CharacterPos [1] = a_y;
		m_CharacterPos [2] = a_z;
	}
	
	public void SetRot(float a_x, float a_y, float a_z)
	{
		m_CharacterRot [0] = a_x;
		m_CharacterRot [1] = a_y;
		m_CharacterRot [2] = a_z;
	}
};
