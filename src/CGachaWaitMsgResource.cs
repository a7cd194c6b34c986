/// <summary>
/// ガチャ演出との間に表示させるMSG設定読み込み
/// </summary>
public class CGachaWaitMsgResource
{
	public int	IdoleID;
	public int	SpeakerID;
	public int	LangID;
	public int	ClassID;
	public CMSGDataList[]	MsgList;

	/// <summary>
	/// One spoken message: the message ID together with the voice cue, voice file and lip file IDs
	/// used for it.
	/// </summary>
	public class CMSGDataList
	{
		public int	MsgID;
		public int	VoiceCueID;
		public int	VoiceFileID;
		public int	LipFileID;
	}
}
