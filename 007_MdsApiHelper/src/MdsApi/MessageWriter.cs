using System;
using System.Text;
using System.IO;
using System.Net;

namespace MdsApi
{
	///<summary>Provides functions for serializing an IMessage instance.</summary>
	public class MessageWriter
	{
		/// <summary>
		/// Every message starts with this value OR-ed with the byte count (1..3) of the bit-packed
		/// length that follows, so its low three bits must stay zero.
		/// </summary>
		public static byte MAGIC_PATTERN
		{
			get 
			{
				return 0xA8;
			}
		}

	    #region IMessage serializing
	
		///<summary>Serializes the message to a byte buffer</summary>
		///<param name="message">Message to serialize</param>
		///<remarks>MessageWriter does not dispose or close the given message,
		///it should be performed by a calling code</remarks>
		///<returns>Byte buffer that contains serialized message</returns>
		public byte[] StreamMessage(IMessage message)
		{
			// The body size is measured before anything is written, because the header stores it
			// up front and also sets the initial stream capacity.
			int size = GetMessageChildsSize(message);
            MemoryStream ms = MakeMessageWithHeader(size);
			
			// Only top-level folders are written here; items and nested folders are reached
			// through StreamFolder.
			IMessageFolderIterator iterator = message.GetFolders();
			while( iterator.Fetch() )
				StreamFolder(ms, iterator.Value);
			
			// GetBuffer returns the stream's backing array, which can be longer than the bytes
			// written if the capacity estimate was larger; callers use the length encoded in the
			// header.
			return ms.GetBuffer();
		}
		
		/// <summary>
		/// Writes the magic byte and the bit-packed body length. For example, a 200-byte body needs
		/// 2 length bytes, so the magic byte is 0xAA and the capacity is 203.
		/// </summary>
		private MemoryStream MakeMessageWithHeader(int length)
		{
            // Header consist of magic byte that must have almost 
            // 5 significant bits contains 10101b and 3 bits - length 
            // of the message length bitpacked value (1-2-3).
			int needLength = BitPackedNumber.GetNumberSize(length) + length + 1;

            // Allocate a new byte buffer for the header plus message size
            MemoryStream ms = new MemoryStream(needLength);

            // Combine magic with the message length size
            byte magic = (byte)(MAGIC_PATTERN |
                                BitPackedNumber.GetNumberSize(length));

            // Write magic byte and message length in bitpacked format
            ms.WriteByte(magic);
            BitPackedNumber.WriteToStream(ms, length);
			
			return ms;
		}

        /// <summary>
        /// The writing order is header, then items, then child folders. The folder size written in
        /// the header must match exactly what follows, because the reader stops at that boundary.
        /// </summary>
        internal void StreamFolder(MemoryStream ms, IMessageFolder folder)
        {
            // First write header - field type `folder` and children size
            WriteFolderHeader(ms, folder);

            // Secondly, stream single items into memory buffer
            IMessageItemIterator itemIter = folder.GetItems();
            while (itemIter.Fetch())
                StreamItem(ms, itemIter.Value);

            // Finally, process another message folders if any
            IMessageFolderIterator folderIter = folder.GetFolders();
            while (folderIter.Fetch())
                StreamFolder(ms, folderIter.Value);
        }  
        #region Write folder

        /// <summary>
        /// The size written here excludes the folder's own header and size field. It counts only
        /// the items and child folders that follow.
        /// </summary>
        private void WriteFolderHeader(MemoryStream ms, IMessageFolder folder)
        {
            // preamble with field id = 21 (folder)
            WriteFieldHeader(ms, (byte)FieldType.Folder, (int)folder.Name);

            // Write folder children size in the bitpacked format
            int childs = GetAllFolderChildsSize(folder);
            BitPackedNumber.WriteToStream(ms, childs);
        }
                
        #endregion

        /// <summary>
        /// A type that is not listed here writes nothing at all, not even a header, while Measure
        /// still counts 2 or 3 header bytes for it, so the two would disagree.
        /// </summary>
        internal void StreamItem(MemoryStream ms, IMessageItem item)
        {
            switch( item.Type )
            {
                case FieldType.Boolean:
                    {
                        WriteFieldHeader(ms, (byte)FieldType.Boolean, 
                                              (int)item.Id);
                        // posetive value = true; 0 = false
                        byte val = (byte)(item.AsBoolean() ? 1 : 0);
                        ms.WriteByte(val);
                    }break;
                // Date and Time items are written through AsInteger, so the same value sits in
                // them as in an Int32 item.
                case FieldType.Int32:
                    {
                        WriteFieldHeader(ms, (byte)FieldType.Int32, (int)item.Id);
                        // network byte order is big-endian
                        byte[] bytes = BitConverter.GetBytes(
                                IPAddress.HostToNetworkOrder(item.AsInteger()));
                        ms.Write(bytes, 0, bytes.Length);
                    }break;
                case FieldType.Double:
                    {
                        WriteFieldHeader(ms, (byte)FieldType.Double, (int)item.Id);
                        // Doubles are written in host byte order with no swap, unlike the integer
                        // fields; the reader also reads them without a swap.
                        byte[] bytes = BitConverter.GetBytes(item.AsDouble());
                        ms.Write(bytes, 0, bytes.Length);
                    }break;
                case FieldType.Flag:
                    {
                        WriteFieldHeader(ms, (byte)FieldType.Flag, (int)item.Id);
                        // Do nothing here - data is not transferred 
                        // in flag message items
                    }break;
                case FieldType.String:
                    {
                        WriteFieldHeader(ms, (byte)FieldType.String, (int)item.Id);
                        UTF8Encoding encoding = new UTF8Encoding();
                        // The byte count is written as bit-packed, which holds at most three 7-bit
                        // groups, so any length above 0x1FFFFF cannot be encoded correctly.
                        byte[] bytes = encoding.GetBytes(item.AsString());
                        BitPackedNumber.WriteToStream(ms, bytes.Length);
                        ms.Write(bytes, 0, bytes.Length);
                    }break;
                case FieldType.BLOB:
                    {
                        WriteFieldHeader(ms, (byte)FieldType.BLOB, (int)item.Id);
                        // AsBlob is called twice, so a value that returned a different array on
                        // each call would write a length that does not match the data.
                        int length = item.AsBlob().Length;
                        BitPackedNumber.WriteToStream(ms, length);
                        ms.Write(item.AsBlob(), 0, length);
                    }break;
                case FieldType.Date:
                    {
                        WriteFieldHeader(ms, (byte)FieldType.Date, (int)item.Id);
                        // network byte order is big-endian
                        byte[] bytes = BitConverter.GetBytes(
                            IPAddress.HostToNetworkOrder(item.AsInteger()));
                        ms.Write(bytes, 0, bytes.Length);
                    }break;
                case FieldType.Time: 
                    {
                        WriteFieldHeader(ms, (byte)FieldType.Time, (int)item.Id);
                        // network byte order is big-endian
                        byte[] bytes = BitConverter.GetBytes(
                            IPAddress.HostToNetworkOrder(item.AsInteger()));
                        ms.Write(bytes, 0, bytes.Length);
                    }break;
                // The date comes first and the time second, each as a 4-byte big-endian YYYYMMDD
                // or HHMMSS value; this takes 8 bytes in total, matching Measure.
                case FieldType.DateTime:
                    {
                        WriteFieldHeader(ms, (byte)FieldType.DateTime, (int)item.Id);
                        // network byte order is big-endian, first four bytes contain date, next four - time
                        byte[] dateBytes = BitConverter.GetBytes(
                            IPAddress.HostToNetworkOrder(item.AsDate().AsIntegerDate()));
                        byte[] timeBytes = BitConverter.GetBytes(
                            IPAddress.HostToNetworkOrder(item.AsTime().AsIntegerTime()));
                        ms.Write(dateBytes, 0, dateBytes.Length);
                        ms.Write(timeBytes, 0, timeBytes.Length);
                    }break;
                case FieldType.Decimal32:
                    {
                        WriteFieldHeader(ms, (byte)FieldType.Decimal32, (int)item.Id);
                        // first 4 bytes for mantissa with big-endian order, 
                        // followed by 1 byte of exponent 
                        byte[] bytes = 
                          BitConverter.GetBytes(
                            IPAddress.HostToNetworkOrder(item.AsDecimal().Mantissa));
                        ms.Write(bytes, 0, bytes.Length);
                        // The char exponent is cut down to its low byte, so a negative exponent
                        // travels as its two's-complement byte.
                        ms.WriteByte((byte)item.AsDecimal().Exponent);
                    }break;
            }
        }
        
        #region WriteFieldHeader
		
        /// <summary>
        /// Layout: the first byte holds the type in bits 7..3, the S flag in bit 2 and the top two
        /// id bits in bits 1..0. Ids up to 0x3FF take 2 bytes and larger ids take 3. Ids above
        /// 0x3FFFF are dropped silently, yet Measure still counts a header for them.
        /// </summary>
        private void WriteFieldHeader(MemoryStream ms, byte fieldType, int fieldID)
        {
            // maximum supported field id is 0x3FFFF (2+8+8)
            if ( fieldID > (0x40000 - 1) )
                return;
            
		    // next multipliers are used to find destinatin figures value in the
		    // binary representation of the field ID and therefore fit for 18 bit
		    // value (0x3FFFF)
		    int[] m = { 0x10000, 0x100, 1 };
		    
		    // by default the header occupies two bytes, so the highest
		    // multiplier is skipped
			int pos = 1;

            // store 5 significant bits of the fieldType to the out byte
			byte b = (byte)( fieldType << 3 );

            // if 'S'-bit is set, initial position must be 0
			if ( fieldID > 0x3FF )
			{
				// With the S flag set, processing starts from the 0x10000 multiplier, so bits
				// 17..16 land in the first byte, followed by two more full bytes.
				pos = 0;
				b |= 4;
			}
			
			// start to process field value with associated multiplier
			for ( int i = pos; i < 3; ++i )
			{
				// For example, id 0x2A5 with no S flag gives 0x2A5/0x100 = 2 in the first byte,
				// then 0xA5 in the second.
				byte tmp = (byte) ( fieldID/m[i] );

				// save highest significant bits in output byte				
				b |= tmp;
				
                // write value with well formatted bits to the output stream
				ms.WriteByte( b );
				
                // shift fieldID lower 
				fieldID = fieldID % m[i];
				
				// Only the first byte carries the type and flag bits; every later byte holds id
				// bits only.
				b = 0x00;
			}
        }
        #endregion
        #endregion

        #region IMessage length calculating

        /// <summary>
        /// This is the body length alone, without the magic byte or the length field.
        /// </summary>
        internal int GetMessageChildsSize(IMessage message)
		{
			int size = 0;
			IMessageFolderIterator folder_iter = message.GetFolders();
			while( folder_iter.Fetch() )
				size += Measure(folder_iter.Value);
			
			return size;
		}
		
		///<summary>Calculates the length IMessage instance with its length field</summary>
		///<param name="message">Message that must be counted</param>
		///<returns>Number of bytes in serialized message including length field</returns>
		internal int Measure(IMessage message)
		{
			int size = GetMessageChildsSize(message);
			// This is the whole wire size of the message: magic byte, plus length field, plus
			// body.
			return BitPackedNumber.GetNumberSize(size) + size + 1; // `+ 1` - is a magic byte
		}
		
		///<summary>Calculates the length of folder children</summary>
		///<param name="folder">Folder to measure</param>
		///<returns>Number of bytes occupied by the folder header plus folder childs data size</returns>
		internal int Measure(IMessageFolder folder)
		{
			// These steps must add up to what WriteFolderHeader and StreamFolder actually write,
			// or the parent folder's size will be wrong.
			int size = GetAllFolderChildsSize(folder);
			size += BitPackedNumber.GetNumberSize(size);
			size += 2; // Add length of headers for `field type and message length`
			// The 1024 cutoff matches the "> 0x3FF" S-flag test in WriteFieldHeader.
			if ( (int)folder.Name >= 1024 )
				// Folder name is greater than 1024 so field header must occupies 
				// three bytes, not two.
				size += 1;
			return size;
		}
		
        ///<summary>Calculates the length of IMessageItem instance</summary>
		///<param name="item">Message is to be measured</param>
		///<returns>Number of bytes occupied by the IMessageItem</returns>
		internal int Measure(IMessageItem item)
		{
            // Size of the field preamble, which is choosen due to the FieldName
            // value, cannot be less than 2 bytes
			int size = 2;
			// This mirrors the header size chosen in WriteFieldHeader: ids of 1024 and up need the
			// third byte.
			int fieldid = (int)item.Id;

            // check msb
			if ( fieldid >= 1024 )
				size++;
			
			switch( item.Type )
			{
				case FieldType.Boolean:
				{
					size += 1;
				}
				break;
				
				case FieldType.Int32:
				{
					size += 4;
				}
				break;
				
				case FieldType.Double:
				{
					size += 8;
				}
				break;
				
				case FieldType.String:
				{
					// UTF-8 encoded byte count + length field
					UTF8Encoding encoding = new UTF8Encoding();
					// The string is encoded here and encoded again when it is written; both must
					// use the same UTF-8 settings so the lengths agree.
					byte[] bytes = encoding.GetBytes(item.AsString());
                    size += BitPackedNumber.GetNumberSize(bytes.Length);
					size += bytes.Length;
				}
				break;
				
				case FieldType.Flag:
				{
				}
				break;
				
				case FieldType.Date:
				case FieldType.Time:
				{
					size += 4;
				}
				break;
				
				case FieldType.DateTime:
				{
					size += 2*4;
				}
				break;
				
				case FieldType.BLOB:
				{
					// This uses item.Size, while StreamItem writes AsBlob().Length; the two must
					// be equal for a BLOB.
					size += BitPackedNumber.GetNumberSize(item.Size);
					size += item.Size; // count of bytes in BLOB
				}
				break;

				case FieldType.Decimal32:
				{
					size += 4 + 1; // mantissa and exponent
				}
				break;
			}
			return size;
		}

        private int GetAllFolderChildsSize(IMessageFolder folder)
        {
            int size = 0;

            IMessageItemIterator item_iter = folder.GetItems();
            while (item_iter.Fetch())
                size += Measure(item_iter.Value);

            IMessageFolderIterator folder_iter = folder.GetFolders();
            while (folder_iter.Fetch())
                size += Measure(folder_iter.Value);

            return size;
        }
		#endregion
	}
}
