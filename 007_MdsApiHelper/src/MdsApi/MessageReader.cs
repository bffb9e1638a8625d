using System;
using System.Text;
using System.Net;
using System.Runtime.CompilerServices;

namespace MdsApi
{
    internal static class MessageReader
    {
        #region IMessage parser
        
        ///<summary>Get IMessage instance from the specified buffer</summary>
        ///<param name="buff">Contains bytes of the IMessage instance to create</param>
        ///<param name="count">Count of the buffer bytes to make object from</param>
        ///<param name="message">In case of sucsessful parsing, contains reference 
        ///to the newly created message otherwise - undefined</param>
        ///<returns>true - if IMessage was succesfuly reayed from the buff,
        ///otherwise - false</returns>
        public static bool GetMessage(byte[] buff, int count, ref IMessage message)
        {
            // With fewer than 2 bytes the method returns true with a null message, meaning
            // "wait for more data", not success.
            if (count < 2) { message = null; return true; }

            // if IMessage instance could not be parsed, null will be returned 
            message = null;

            // hdr perfoms following:
            // - check magic byte (five significant bits must contain 10101b)
            // - decodes the length of the following data that presents children 
            //   of this message
            byte hdr = buff[0];
            // The 0xF8 mask keeps the magic bits. Bit 2 of the magic byte is neither checked nor
            // used.
            byte magic_val = (byte)(hdr & 0xF8);
            // Only 1 to 3 length bytes are legal. Zero is rejected, and 3 is the largest value
            // that fits in two bits.
            byte length_num = (byte)(hdr & 0x03);

            if (magic_val != MessageWriter.MAGIC_PATTERN || length_num == 0)
                return false;
            // Wait for the complete length field
            if (count < 1 + length_num)
                return true;
            int offset = 1;
            int msglen;
            try
            {
                // ReadFromBuffer does no bounds checks of its own, so a truncated length field
                // shows up as an index exception.
                msglen = BitPackedNumber.ReadFromBuffer(buff, ref offset);
            }
            catch (IndexOutOfRangeException)
            {
                return false;
            }
            // Count of occupied by msglen bytes should be the same as encoded in magic byte
            if (BitPackedNumber.GetNumberSize(msglen) != length_num || offset - 1 != length_num)
                return false;

            // Now check count of buffer bytes and return true if 
            // there are not enought bytes in the buffer to build the message.
            // msglen + 1 (magic byte) + length of the bitpacked messge length
            int totalmsglen = msglen + BitPackedNumber.GetNumberSize(msglen) + 1;
            // Here true with a null message means the buffer holds only part of a message and the
            // caller should read more.
            if (count < totalmsglen)
                return true;
            if (totalmsglen > buff.Length)
                return false;

            // Parse only the bytes that belong to this message
            byte[] msgBytes = new byte[totalmsglen];
            // The message is copied into an exact-size array so that item bounds checks cannot run
            // into trailing bytes from the next message.
            Array.Copy(buff, msgBytes, totalmsglen);
            int position = 0;
            try
            {
                // Deep nesting is stopped by EnsureSufficientExecutionStack, which throws instead
                // of overflowing the stack.
                message = GetMessageFromBuffer(msgBytes, ref position);
            }
            catch (IndexOutOfRangeException)
            {
                message = null;
            }
            catch (InsufficientExecutionStackException)
            {
                message = null;
            }
            // This returns false only on a format error; the caller cannot tell "need more data"
            // apart from success except by checking message.
            return message != null;
        }

        ///<summary>Creates IMessage instance from the specified buffer</summary>
        ///<note type="implementnotes">We suppose that buffer has correct format</note>
        ///<param name="buffer">Buffer that conatins serialized IMessage instance</param>
        ///<param name="pos">Position in the buffer to start from, contains
        ///last readed byte</param>
        ///<remarks>The buffer must contains complete IMessage instance, that means
        ///check whether a binary buffer has enough bytes to get a correct result
        ///must be made on a level of a caller code</remarks>
        ///<returns>Object of IMessage or null in case of an error</returns>
        private static IMessage GetMessageFromBuffer(byte[] buffer, ref int pos)
        {
            int position = pos;

            // magic byte has already been checked, skip it
            position++;
            
            // This repeats the length read from the header so the method can work from any
            // starting position.
            int buffLength = BitPackedNumber.ReadFromBuffer(buffer, ref position);
            
            // Size of this message - next bytes
            int msgEndPos = position + buffLength - 1;
            if (msgEndPos > buffer.Length)
                return null;

            IMessage msg = IMessage.New();
            while (position < msgEndPos)
            {
                // Only folders may appear at the top level; anything else gives null and fails the
                // whole message.
                IMessageFolder folder = GetFolderFromBuffer(buffer, ref position);
                if (folder == null)
                {
                    msg = null;
                    break;
                }
                msg.AddFolder(folder); // could not insert null or duplicated instance here
            }
            // pos moves forward only on success, so after a failure the caller's position still
            // points at the start.
            if (msg != null)
                pos = position;
            return msg;
        }

        #region GetFolderFromBuffer

        ///<summary>Creates and IMessageFolder instance from the specified buffer</summary>
        ///<note type="implementnotes">We suppose that buffer has correct format</note>
        ///<param name="buffer">Buffer that conatins serialized IMessage instance</param>
        ///<param name="pos">Position in the buffer to start from, contains
        ///last readed byte</param>
        ///<returns>Object of IMessageFolder in case of success or null if an error
        ///leads</returns>
        private static IMessageFolder GetFolderFromBuffer(byte[] buffer, ref int pos)
        {
            // Each nesting level uses a stack frame; this check turns hostile deep nesting into an
            // exception that GetMessage catches.
            RuntimeHelpers.EnsureSufficientExecutionStack();
            int position = pos;

            byte fieldType = 0;
            int fieldId = 0;

            GetFieldIDAndTypeFromHeader(ref fieldType, ref fieldId, buffer, ref position);
            // make sure this is a folder
            if (fieldType != (byte)FieldType.Folder)
                return null;

            // Read bitpacked folder size
            int folder_size = BitPackedNumber.ReadFromBuffer(buffer, ref position);
            int folderEndPos = position + folder_size - 1;
            // This only checks against the buffer length; it does not check that the child fits
            // inside its parent folder.
            if (folderEndPos > buffer.Length)
                return null;
            // Create a new instance of IMessageFolder
            IMessageFolder folder = IMessageFolder.New((MessageFolderName)fieldId);
            while (position < folderEndPos)
            {
                // Get a field type to know what kind of object we have to create:
                // IMessageFolder or IMessageItem, we do not need to change position.
                byte tmpType = (byte)(buffer[position] >> 3);
                // OK. What is it type of upcoming object?
                if (tmpType == (byte)FieldType.Folder)
                {
                    // Create new instance of IMessageFolder and add it to childs
                    IMessageFolder tmp_folder = GetFolderFromBuffer(buffer, ref position);
                    if (tmp_folder == null)
                    {
                        folder = null;
                        break;
                    }
                    folder.AddChild(tmp_folder);
                }
                else
                {
                    // It must be an instance of IMessageItem. Get it from the buffer
                    // and add to folder items
                    IMessageItem item = GetItemFromBuffer(buffer, ref position);
                    if (item == null)
                    {
                        folder = null;
                        break;
                    }
                    folder.AddItem(item);
                }     
            }
            if (folder != null)
                pos = position;
            return folder;
        }

        #endregion
        #region GetItemFromBuffer

        ///<summary>Creates and IMessageItem instance from the specified buffer</summary>
        ///<note type="implementnotes">We suppose that buffer has correct format</note>
        ///<param name="buffer">Buffer that conatins serialized IMessage instance</param>
        ///<param name="pos">Position in the buffer to start from, contains
        ///last readed byte</param>
        ///<returns>Object of IMessageItem or null if can not be initialized
        ///from a given buffer</returns>
        private static IMessageItem GetItemFromBuffer(byte[] buffer, ref int pos)
        {
            int position = pos;

            byte fieldType = 0;
            int fieldNameEnum = 0;

            GetFieldIDAndTypeFromHeader(ref fieldType, ref fieldNameEnum, buffer, ref position);
            IMessageItem item = null;

            // An unknown type leaves item null, which fails the enclosing folder and so the whole
            // message.
            switch ((FieldType)fieldType)
            {
                case FieldType.Flag:
                {
                    item = IMessageItem.New((FID)fieldNameEnum);
                }break;
                
                case FieldType.Boolean:
                {
                    if (!HasBytes(buffer, position, 1)) break;
                    // ToBoolean treats any nonzero byte as true, matching the writer's "1 or 0"
                    // value.
                    bool val = System.BitConverter.ToBoolean(buffer, position);
                    ++position;
                    item = IMessageItem.New((FID)fieldNameEnum, val);
                }break;

                case FieldType.Int16:
                {
                    if (!HasBytes(buffer, position, 2)) break;
                    short val = System.BitConverter.ToInt16(buffer, position);
                    // Network byte order is big-endian
                    val = IPAddress.NetworkToHostOrder(val);
                    position += 2;
                    // 16-bit values are widened to int, so after a round trip through Measure and
                    // StreamItem they come back as Int32.
                    item = IMessageItem.New((FID)fieldNameEnum, (int)val);
                }break;
                
                case FieldType.Int32:
                {
                    if (!HasBytes(buffer, position, 4)) break;
                    int val = IPAddress.NetworkToHostOrder(
                              System.BitConverter.ToInt32(buffer, position));
                    position += 4;
                    item = IMessageItem.New((FID)fieldNameEnum, val);
                }break;

                case FieldType.Int64:
                {
                    if (!HasBytes(buffer, position, 8)) break;
                    long val = IPAddress.NetworkToHostOrder(
                               System.BitConverter.ToInt64(buffer, position));
                    position += 8;
                    item = IMessageItem.New((FID)fieldNameEnum, val);
                }break;

                case FieldType.Float:
                {
                    if (!HasBytes(buffer, position, 4)) break;
                    float val = System.BitConverter.ToSingle(buffer, position);
                    position += 4;
                    // Floats are stored as double items, so the writer will send them back as
                    // 8-byte Doubles.
                    item = IMessageItem.New((FID)fieldNameEnum, (double)val);
                }break;

                case FieldType.Double:
                {
                    if (!HasBytes(buffer, position, 8)) break;
                    double val = System.BitConverter.ToDouble(buffer, position);
					position += 8;
                    item = IMessageItem.New((FID)fieldNameEnum, val);
                }break;
                
                case FieldType.String:
                {
                    int length = BitPackedNumber.ReadFromBuffer(buffer, ref position);
                    if (!HasBytes(buffer, position, length)) break;
                    // throwOnInvalid is true, so malformed UTF-8 throws instead of quietly
                    // inserting replacement characters, and the fallback below is used.
                    UTF8Encoding uTF8Encoding = new UTF8Encoding(false, true);
                    char[] chars = null;
                    try
                    {
                        chars = uTF8Encoding.GetChars(buffer, position, length);
                    }
                    catch( Exception )
                    {
                        // Wrong encoding was used to serialize the UTF8 string
                        // we need to convert it to the unicode myself.
                        Encoding latin1 = Encoding.GetEncoding(1252);
                        chars = latin1.GetChars(buffer, position, length);
                    }
                    item = IMessageItem.New((FID)fieldNameEnum, new string(chars));
                    position += length;
                }break;

                case FieldType.BLOB:
                {
                    int length = BitPackedNumber.ReadFromBuffer(buffer, ref position);
                    if (!HasBytes(buffer, position, length)) break;
                    byte[] blob = new byte[length];
                    System.Array.Copy(buffer, position, blob, 0, length);
                    item = IMessageItem.New((FID)fieldNameEnum, blob);
                    position += length;
                }break;

                case FieldType.Date:
                {
                    if (!HasBytes(buffer, position, 4)) break;
                    int data = System.BitConverter.ToInt32(buffer, position);
                    data = IPAddress.NetworkToHostOrder(data);
                    position += 4;
                    item = IMessageItem.New((FID)fieldNameEnum, new DateStruct(data));
                }break;

                case FieldType.Time:
                {
                    if (!HasBytes(buffer, position, 4)) break;
                    int time = System.BitConverter.ToInt32(buffer, position);
                    time = IPAddress.NetworkToHostOrder(time);
                    position += 4;
                    item = IMessageItem.New((FID)fieldNameEnum, new TimeStruct(time));
                }break;
                
                case FieldType.DateTime:
                {
                    if (!HasBytes(buffer, position, 8)) break;
                    int date = System.BitConverter.ToInt32(buffer, position);
                    date = IPAddress.NetworkToHostOrder(date);
                    position += 4;
                    
                    int time = System.BitConverter.ToInt32(buffer, position);
                    time = IPAddress.NetworkToHostOrder(time);
                    position += 4;
                    item = IMessageItem.New((FID)fieldNameEnum, 
                                      new DateTimeStruct(date, time));
                }break;
                
                case FieldType.Decimal32:
                {
                    if (!HasBytes(buffer, position, 5)) break;
                    int mantissa = System.BitConverter.ToInt32(buffer, position);
                    mantissa = IPAddress.NetworkToHostOrder(mantissa);
                    position += 4;
                    // The exponent byte becomes a char from 0 to 255; a negative exponent written
                    // as a byte does not come back negative.
                    char exponent = (char)buffer[position];
                    ++position;
                    
                    item = IMessageItem.New((FID)fieldNameEnum, mantissa, exponent);
                }break;
            }
            if (item != null)
                pos = position;
            return item;
        }

        private static bool HasBytes(byte[] buffer, int position, int count)
        {
            // This is written as a subtraction so that a large count cannot overflow position +
            // count.
            return position >= 0 && count >= 0 && count <= buffer.Length - position;
        }

        #endregion

        #region GetFieldIDAndTypeFromHeader
        /// <summary>
        /// This is the inverse of WriteFieldHeader. It reads 2 bytes, or 3 when bit 2 of the first
        /// byte is set, and has no bounds checks, so a short buffer throws.
        /// </summary>
        private static void GetFieldIDAndTypeFromHeader(ref byte fieldType,
            ref int fieldID, byte[] buffer, ref int position)
        {
            byte first = buffer[position++];
            fieldType = (byte)(first >> 3);
            int[] m = { 0x10000, 0x100, 1 };
            // Bit 2 is the S flag. With it set, the two low bits are weighted 0x10000 and two more
            // bytes follow.
            int pos = (first & 0x04) > 1 ? 0 : 1;
            int tmp = first & 0x03;
            fieldID = tmp * m[pos++];
            while (pos < 3)
                fieldID += buffer[position++] * m[pos++];
        }
        #endregion
        #endregion
    }
}
