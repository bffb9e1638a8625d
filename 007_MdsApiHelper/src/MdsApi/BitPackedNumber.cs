using System;
using System.IO;

namespace MdsApi
{
	/// <summary>
	/// Bit-packed numbers are 1 to 3 bytes, most significant first. Bit 7 set means another byte
	/// follows, and each byte holds 7 value bits, so the largest value is 0x1FFFFF.
	/// </summary>
	internal static class BitPackedNumber
	{
		// multipliers of the bitpacked bytes, starting from the lowest one
		private static readonly int[] multipliers = { 1, 0x80, 0x4000 };

		#region read bitpacked from input stream

		///<summary>Reads bitpacked value from the input stream</summary>
		///<param name="ms">Stream that bitpacked value need to be read from</param>
		///<return>Value of the packed number</return>
		public static int ReadFromStream(MemoryStream ms)
		{
			int index = (int)ms.Position;

            // GetBuffer exposes the whole backing array, so the read can run past the stream's
            // Length into unused capacity.
            int value = ReadFromBuffer(ms.GetBuffer(), ref index);

			ms.Seek(index, SeekOrigin.Begin);
			return value;
		}

		///<summary>Reads bitpacked value from the input byte array</summary>
		///<param name="buffer">Buffer to read value from</param>
		///<param name="offset">Index in the buffer to start from</param>
		///<return>Value of the packed number</return>
		public static int ReadFromBuffer(byte[] buffer, ref int offset)
		{
            // Bitpacked values occupy at most three bytes
			byte[] bytes = new byte[3];

            // Last id-value of the bytes filled
            int lastIdx = -1;

			for ( int i = 0; i < 3; ++i)
			{
				// After three bytes the loop stops even if the continuation bit is still set.
				byte b = buffer[offset++];
				bytes[i] = (byte)(b & 0x7F);
                ++lastIdx;

				// If there are no more data - stop processing
				if ( (b & 0x80) == 0 )
					break;
			}

			// bytes are stored with the most significant first,
			// bytes[lastIdx] holds the lowest part of the value

            int retval = 0;

            for (int i = 0; i <= lastIdx; ++i)
                retval += bytes[lastIdx - i]*multipliers[i];
			return retval;
		}

		/// <summary>
		/// This must stay in step with WriteToStream; a negative number counts as 1 byte.
		/// </summary>
		public static int GetNumberSize(int num)
		{
			int needBytes = 1;
			if ( num > 0x7F )
				++needBytes;
			if ( num > 0x3FFF )
				++needBytes;
            return needBytes;
		}
		
		///<summary>Converts given int32 value to bitpacked and writes its
		///to the output stream.</summary>
		///<param name="ms">Stream to write a bitpacked value</param>
		///<param name="value">Value to write</param>
        public static void WriteToStream(MemoryStream ms, int value)
		{
            // highest numbers are more significant
            int[] directMultipliers = { 0x4000, 0x80, 1 };
           
            int tmp = value;
			bool bIsFirstByteProcessing = false;
		
			for ( int i = 0; i < 3; ++i )
			{
				// Leading zero groups are skipped, but once a byte has been written every lower
				// group is written too; i == 2 makes sure zero is written as one byte.
				if ( tmp >= directMultipliers[i] || bIsFirstByteProcessing || i == 2 )
				{
					// For example, 300 gives 0x82 and then 0x2C, because 300 = 2*0x80 + 44.
					byte znak = (byte) ( tmp/directMultipliers[i] );
					
					// last byte of bitpacked number must not have `S`-bit (extension bit)
                    if (directMultipliers[i] != 1)
                        znak |= 0x80;
					
					ms.WriteByte( znak );
					tmp = tmp%directMultipliers[i];
					
					bIsFirstByteProcessing = true;
				}
			}
		}	
		#endregion
	}
}
