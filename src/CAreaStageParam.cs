/*
 * Keeps two lists, one of area records and one of stage records, that callers fill through the Add
 * methods and then read by position or by master ID. Adds skip a record already present, and the
 * ID lookups log an error and return null when nothing matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CAreaStageParam
{
	private List<CAsGetAreaList> m_areaList = new List<CAsGetAreaList>();
	private List<CAsGetStageList> m_stageList = new List<CAsGetStageList>();

	public CAreaStageParam()
	{
	}

	public void Initialize()
	{
		m_areaList.Clear();
		m_stageList.Clear();
	}

	public void AddAreaData( CAsGetAreaList data )
	{
		// Contains compares by reference unless the record type overrides Equals, so adding the
		// same object twice stores it once.
		if( m_areaList.Contains( data ) )		return;
			
		m_areaList.Add( data );
	}

	public void AddStageData( CAsGetStageList data )
	{
		if( m_stageList.Contains( data ) )		return;
			
		m_stageList.Add( data );
	}

	public void ClearAreaList()
	{
		m_areaList.Clear();
	}

	public void ClearStageList()
	{
		m_stageList.Clear();
	}

	public CAsGetAreaList GetArea( int index )
	{
		return m_areaList[index];
	}

	public CAsGetAreaList GetAreaFromMstID( int mst_area_id )
	{
		foreach( CAsGetAreaList area in m_areaList )
		{
			// The first match in insertion order wins, so a later record with the same ID that is
			// a separate object is never returned.
			if( area.mst_area_id == mst_area_id )
			{
				return area;
			}
		}
		
		Debug.LogError( "CAreaStageParam::GetAreaFromMstID() >>> Area data not found : " + mst_area_id );
		return null;
	}

	public CAsGetStageList GetStage( int index )
	{
		return m_stageList[index];
	}

	public CAsGetStageList GetStageFromMstID( int mst_stage_id )
	{
		foreach( CAsGetStageList stage in m_stageList )
		{
			if( stage.mst_stage_id == mst_stage_id )
			{
				return stage;
			}
		}
		
		Debug.LogError( "CAreaStageParam::GetStageFromMstID() >>> Stage data not found : " + mst_stage_id );
		return null;
	}

	public int GetAreaMax()
	{
		return m_areaList.Count;
	}

	public int GetStageMax()
	{
		return m_stageList.Count;
	}
}
