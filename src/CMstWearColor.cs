/// <summary>
/// ウェアーカラーマスタ
/// </summary>
public class CMstWearColor
{
	public class CMstWearColorData
	{
		
		public int	id;
		public string	name;
		public int	color_red;
		public int	color_green;
		public int	color_blue;
	}
	public CMstWearColorData[] mst_wear_color;


	public UnityEngine.Color GetColor( int a_colorID )
	{
		// Opaque white is returned when the array is null or no row has the id.
		UnityEngine.Color col = new UnityEngine.Color( 1.0f, 1.0f, 1.0f, 1.0f );

		if( mst_wear_color != null )
		{
			foreach( CMstWearColorData data in mst_wear_color )
			{
				if( a_colorID == data.id )
				{
					// Channels are stored as 0 to 255 and scaled to 0 to 1; e.g. 128 becomes about
					// 0.502.
					col.r = data.color_red / 255.0f;
					col.g = data.color_green / 255.0f;
					col.b = data.color_blue / 255.0f;
					// Ids of 1 and below get alpha 0, which makes the color fully transparent.
					if (a_colorID <= 1)
					{
						col.a = 0.0f;
					}
					else {
						col.a = 1.0f;
					}
					break; 
				}
			}
		}
		return col;
	}
}
