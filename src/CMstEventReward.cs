/*
 * Looks up event reward rows in one flat table shared by all events. Rows with event_reward_type 1
 * are repeat rows. The point-window search skips them, GetDataRepeat finds an event's first one,
 * and GetDataRepeatPrev returns the row of the same event just before it.
 */
using UnityEngine;

public class CMstEventReward
{
	public CMstEventRewardData[]	mst_event_reward;

	public CMstEventRewardData GetData( int a_mst_event_id, int a_mst_reward_type_id, int a_obj_id, int a_point_start, int a_point_end )
	{
		CMstEventRewardData data = 	null;

		for( int i = 0; i < mst_event_reward.Length; i++ )
		{
			if( mst_event_reward[i].event_reward_type == 1 ) continue;
			// A bound of -1 turns off that side of the point window. With start 100 and end -1,
			// any point of 100 or more is accepted.
			if( a_point_start != -1 && mst_event_reward[i].point < a_point_start ) continue;
			if( a_point_end != -1 && mst_event_reward[i].point > a_point_end ) continue;

			if( mst_event_reward[i].mst_event_id == a_mst_event_id
				&& mst_event_reward[i].mst_reward_type_id == a_mst_reward_type_id
				&& mst_event_reward[i].obj_id == a_obj_id ){
					data = mst_event_reward[i];
					break;
			}
		}

		return data;
	}

	public CMstEventRewardData GetData( int a_mst_event_id, int a_mst_event_reward_id )
	{
		CMstEventRewardData data = 	null;

		for( int i = 0; i < mst_event_reward.Length; i++ )
		{
			if( mst_event_reward[i].mst_event_id == a_mst_event_id
				&& mst_event_reward[i].id == a_mst_event_reward_id ){
					data = mst_event_reward[i];
					break;
			}
		}

		return data;
	}

	public CMstEventRewardData GetDataRepeat( int a_mst_event_id )
	{
		CMstEventRewardData data = 	null;

		for( int i = 0; i < mst_event_reward.Length; i++ )
		{
			if( mst_event_reward[i].mst_event_id == a_mst_event_id
				&& mst_event_reward[i].event_reward_type == 1 ){
					data = mst_event_reward[i];
					break;
			}
		}

		return data;
	}

	public CMstEventRewardData GetDataRepeatPrev( int a_mst_event_id )
	{
		CMstEventRewardData data = 	null;
		// The table must not be empty. If the repeat row is the event's first row, prev still
		// holds mst_event_reward[0], the first row of the whole table.
		CMstEventRewardData prev = mst_event_reward[0];
		for( int i = 0; i < mst_event_reward.Length; i++ )
		{
			if( mst_event_reward[i].mst_event_id == a_mst_event_id ){
				// The event must have a repeat row, since the id of GetDataRepeat's result is
				// read. That lookup is repeated for every row of the event.
				if( mst_event_reward[i].id == GetDataRepeat( a_mst_event_id ).id ){
					data = prev;
					break;
				}
				prev = mst_event_reward[i];
			}
		}
		
		return data;
	}

	public class CMstEventRewardData
	{
		public int		id;						// サーバ上のデータのID
		public int		mst_event_id;			// イベントID
		public int		event_reward_type;		// イベント報酬タイプ
		public string	name;					// 名称
		public int		point;					// ポイント
		public int		mst_reward_type_id;		// イベント報酬のタイプID
		public int		obj_id;					// 報酬リストに表示するキャラクター用のID
		public int		obj_num;				// 報酬数
		public string	icon;					// アイコン名
	}
}
