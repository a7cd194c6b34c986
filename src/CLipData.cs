//=================================================
//@Brief:リップデータ(1ボイス分).
//  Keys of (frame, lip type) at 60 frames a second, in frame order; the last key marks the end of
//  the data.
//=================================================
public class CLipData
{
	private int[] m_iFrame;
	private int[] m_iType;

	public CLipData( int[] a_iFrame, int[] a_iType )
	{
		m_iFrame = a_iFrame;
		m_iType = a_iType;
	}

	/// <summary>
	/// The lip type at a frame, or -1 before the first key, at or after the end key, or with no
	/// keys.
	/// </summary>
	public int GetData( int a_iFrame )
	{
		int iKey = FindKey( a_iFrame );
		if( iKey == -1 || iKey >= m_iFrame.Length - 1 ){
			return -1;
		}
		return m_iType[ iKey ];
	}

	/// <summary>Frames from a_iFrame to the next key, or -1 when no key follows.</summary>
	public int GetDeltaFrameNextLip( int a_iFrame )
	{
		int iNext = FindKey( a_iFrame ) + 1;
		if( iNext >= m_iFrame.Length ){
			return -1;
		}
		return m_iFrame[ iNext ] - a_iFrame;
	}

	private int FindKey( int a_iFrame )
	{
		int iKey = -1;
		for( int i = 0; i < m_iFrame.Length && m_iFrame[ i ] <= a_iFrame; ++i ){
			iKey = i;
		}
		return iKey;
	}
}
