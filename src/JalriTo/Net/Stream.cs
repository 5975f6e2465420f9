using System.Collections.Generic;

namespace JalriTo.Net
{
	// A byte buffer that grows as bytes are written and gives them back in order.
	public class Stream
	{
		private List<byte> bytes = new List<byte>();

		public void writeByte(byte b)
		{
			bytes.Add(b);
		}

		public void writeBytes(byte[] data)
		{
			bytes.AddRange(data);
		}

		public byte[] getBytesM()
		{
			// ToArray gives a new array, so later writes do not change what was returned.
			return bytes.ToArray();
		}
	}
}
