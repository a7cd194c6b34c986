/*
 * Plain data shapes for capture-mode settings: one CActionDataList per idol with a voice pack,
 * per-class motion, morph, scale and rotation data, and a list of named motions with thumbnails,
 * plus one shared camera configuration. Nothing here acts on the data; callers walk the arrays
 * themselves.
 */
using UnityEngine;


public class CCaptureSettingList {
    public class CDefActionData {
        public int MotionID;
		public int FaceID;
		public int LeftHandID;
		public int RightHandID;
    }
    /// <summary>
    /// Each action pairs a motion with face and hand morph IDs, a Time value and a VoiceID, while
    /// CDefActionData carries the same IDs without timing or voice.
    /// </summary>
    public class CActionData {
        public int ActionID;
        public int MotionID;
		public int FaceID;
		public int LeftHandID;
		public int RightHandID;
		public float Time;
		public int  VoiceID;
    }
    public class CClassData {
        public int MotCtrlID;
		public float CollModelScale;
        public int LipPackID;
		public int MorphPackID;
		public float YRotValue;
        public CActionData[] ActionData;
        public CDefActionData DefActionData;        
    }
		public class CMotionClassData{
			public int MotID;
			public int FaceMorphID;
			public int LeftMorphID;
			public int RightMorphID;
		}
		/// <summary>
		/// ClassData here holds one motion and morph set per class, kept apart from the per-class
		/// arrays in CActionDataList.
		/// </summary>
		public class CMotionNameData{
			public int ID;
			public string Name;
			public int ThumbFileID;
			public string ThumbName;
			public CMotionClassData[] ClassData;
		}

    public class CActionDataList {
        public int IdolID;
        public int VoicePackID;
        public CClassData[] ClassData;
		public CMotionNameData[] MotNameList;
    }

		
		public CActionDataList[] ActionDataList;
    
		//カメラの設定データ
		//初期値
		public class CCameraInitValue{
			public float X;
			public float Y;
			public float Z;
		}
		public class CCameraInitData{
			public CCameraInitValue InitPos;
			public CCameraInitValue InitRot;
			public CCameraInitValue InitLookPos ;//初期注視位置
			public float InitFOV;
		}
		public class CCameraSpeedData{
			public float RotSpeed;
			public float LookRotSpeed;
			public float MoveSpeed;
		}
		/// <summary>
		/// Each limit is an array, and nothing here fixes its length or what each element means.
		/// </summary>
		public class CCameraLimitData{
			public float[]  CamYaw;
			public float[]  CamPitch;
			public float[]  CamRoll;
			public float[]  CamPosY;
			public float[]  CamDist;
			public float[]  FOV;
		}
		public class CCameraDataList{
			public CCameraInitData InitData;
			public CCameraSpeedData SpeedData;
			public CCameraLimitData LimitData;	
		}
    	public CCameraDataList CameraDataList;
		

}
