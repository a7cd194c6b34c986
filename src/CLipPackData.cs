//=================================================
//@Brief:リップデータのパック(キャラクター1人分).
//  Plain little-endian data: int32 entry count, then for each entry an int32 key count and that
//  many (int32 frame, int32 lip type) keys. Entry i is lip ID i + 1.
//=================================================
public class CLipPackData
{
	private CLipData[] m_Data;

	public void Set( byte[] a_Bytes )
	{
		int iOffset = 0;
		int iNum = System.BitConverter.ToInt32( a_Bytes, iOffset );
		iOffset += 4;
		m_Data = new CLipData[ iNum ];
		for( int i = 0; i < iNum; ++i ){
			int iKeyNum = System.BitConverter.ToInt32( a_Bytes, iOffset );
			iOffset += 4;
			int[] frame = new int[ iKeyNum ];
			int[] type = new int[ iKeyNum ];
			for( int k = 0; k < iKeyNum; ++k ){
				frame[ k ] = System.BitConverter.ToInt32( a_Bytes, iOffset );
				type[ k ] = System.BitConverter.ToInt32( a_Bytes, iOffset + 4 );
				iOffset += 8;
			}
			m_Data[ i ] = new CLipData( frame, type );
		}
	}

	public bool IsData()
	{
		return m_Data != null;
	}

	/// <summary>Entries in the pack; 0 when nothing is set.</summary>
	public int GetDataNum()
	{
		return m_Data != null ? m_Data.Length : 0;
	}

	/// <summary>null when the index is outside the pack or nothing is set.</summary>
	public CLipData GetData( int a_iIndex )
	{
		if( m_Data == null || a_iIndex < 0 || a_iIndex >= m_Data.Length ){
			return null;
		}
		return m_Data[ a_iIndex ];
	}

	public void Release()
	{
		m_Data = null;
	}
}
