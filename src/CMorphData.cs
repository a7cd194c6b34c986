//=================================================
//@Brief:モーフデータ.
//  Plain little-endian data: int32 data count, int32 blend shape count, then for each data the
//  weight of every blend shape as float32.
//=================================================
public static class CMorphData
{
	public static int GetDataNum( byte[] a_Bytes )
	{
		return System.BitConverter.ToInt32( a_Bytes, 0 );
	}

	public static int GetShapeNum( byte[] a_Bytes )
	{
		return System.BitConverter.ToInt32( a_Bytes, 4 );
	}

	/// <summary>The weight of one blend shape in one data; -1 (leave unchanged) past the shape count.</summary>
	public static float GetData( byte[] a_Bytes, int a_iDataIndex, int a_iShapeIndex )
	{
		int iShapeNum = GetShapeNum( a_Bytes );
		if( a_iShapeIndex >= iShapeNum ){
			return -1.0f;
		}
		return System.BitConverter.ToSingle( a_Bytes, 8 + ( a_iDataIndex * iShapeNum + a_iShapeIndex ) * 4 );
	}
}
