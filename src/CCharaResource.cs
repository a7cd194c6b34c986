/*
 * Holds one idol's per-class voice pack and cue IDs and returns the entry for a class of that
 * idol.
 */
using UnityEngine;

public class CCharaResource {
	public class CDataList {
		public int		ClassID;
		public int		DownloadSysVoicePackID;
		public int		DownloadSysVoiceCueID;
		public int		TitleCallVoicePackID;
		public int		TitleCallVoiceCueID;
		public int		MusicSelectVoicePackID;
		public int		MusicSelectVoiceCueID;
	}

	public int			IdoleID;
	public CDataList[]	DataList;
	/// <summary>
	/// Returns null when the idol ID differs or DataList is null, and otherwise the first entry
	/// with a matching ClassID, or null if none matches.
	/// </summary>
	public CDataList GetDataList( int a_CharaID , int a_ClassID ){
		CDataList re = null;
		if( IdoleID == a_CharaID ){
			if( DataList == null ){
				return re;
			}
			for( int j = 0 ; j < DataList.Length ; j++ ){
				if( DataList[j].ClassID == a_ClassID ){
					re = DataList[j];
					break;
				}
			}
		}
		return re;
	}
}
