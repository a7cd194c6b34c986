namespace Calvator
{
	/// <summary>
	/// 整数の二次元座標(画素の位置や画像の大きさ)
	/// </summary>
	public struct Int2
	{
		/// <summary>
		/// Fields are public and unchecked; negative values are kept as given.
		/// </summary>
		public int I;
		public int J;

		public Int2( int i, int j )
		{
			I = i;
			J = j;
		}
	}
}
