// Stand-in for the AMF library's ByteArray: the binary body of a resource reply; keeps its bytes.
namespace AMF
{
	public class ByteArray
	{
		public byte[] Data;

		public ByteArray()
		{
			Data = new byte[0];
		}

		public ByteArray(byte[] a_Data)
		{
			Data = a_Data ?? new byte[0];
		}

		public uint Length
		{
			get { return (uint)Data.Length; }
		}

		public byte[] GetBuffer()
		{
			return Data;
		}

		/** Read position of ReadBytes. */
		public uint Position;

		/** Copies a_Length bytes from the read position into a_Dest at a_Offset and moves on. */
		public void ReadBytes(byte[] a_Dest, uint a_Offset, uint a_Length)
		{
			System.Buffer.BlockCopy(Data, (int)Position, a_Dest, (int)a_Offset, (int)a_Length);
			Position += a_Length;
		}
	}
}
