/*
 * Groups static helpers for call-site checks, encryption, hashing and random password generation.
 * The caller checks take a StackTrace and compare the assembly or reflected type of fixed frame
 * indexes, which holds only because NoInlining keeps each helper frame on the stack.
 * Password-based encryption turns the SHA-256 of the password into a 256-bit key, uses a fixed
 * 16-byte IV and streams data through a Rijndael CryptoStream; the string and byte overloads wrap
 * the stream versions with UTF-8, Base64 and MemoryStream. The one-argument Encrypt and Decrypt
 * use Windows DPAPI for the current user instead.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Reflection;

namespace ValbeZa.Helper
{
    public static class SecurityHelper
    {
        /// <summary>
        /// Base64 SHA-512 digest of the empty string, computed once in the static constructor and
        /// returned by GetHash for null and empty input.
        /// </summary>
        private static readonly string EMPTY_HASH;

        static SecurityHelper()
        {
            EMPTY_HASH = Sha512String(String.Empty);
        }

        #region Check caller

        /// <summary>
        /// This function returns true if the function that called
        /// this function was called from the same assembly
        /// </summary>
        /// <returns>
        /// Returns true if the caller was called from the same assembly
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsCallFromSameAssembly()
        {
            // Frames are counted inside the helper: frame 0 is the helper, frame 1 this method,
            // frame 2 the method that called this one and frame 3 that method's caller.
            return IsCallFromSameAssemblyHelper();
        }

        /// <summary>
        /// This function throws an exception if the function that called
        /// this function was NOT called from the same assembly
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CheckCallFromSameAssembly()
        {
            // Throws NotSupportedException without a message whenever the helper returns false,
            // including when the stack trace is too short to decide.
            if (!IsCallFromSameAssemblyHelper())
                throw new NotSupportedException();
        }

        /// <summary>
        /// This function returns true if the caller of the caller was called from the same assembly
        /// </summary>
        /// <returns>
        /// Returns true if the caller was called from the same assembly
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsCallFromSameAssemblyHelper()
        {
            // Create a StackTrace for the calling thread.
            System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();

            // NOTE: Sometimes the StackTrace does not get all the frames, tests showed that there is no "deadline"
            // NOTE: If that happens we return false for safety reasons
            
            if (stackTrace.FrameCount < 4)
                return false;

            // Get the stack frame related to the caller and the caller of the caller
            Assembly callingAssembly = stackTrace.GetFrame(2).GetMethod().ReflectedType.Assembly;
            Assembly callingCallingAssembly = stackTrace.GetFrame(3).GetMethod().ReflectedType.Assembly;

            // Example: a method in assembly A calls this check and was itself called from A, so
            // frames 2 and 3 both map to A and the result is true; a caller in assembly B at frame
            // 3 gives false.
            return callingAssembly == callingCallingAssembly;
        }

        /// <summary>
        /// This function returns true if the caller of the caller was called from the same assembly
        /// </summary>
        /// <returns>
        /// Returns true if the caller was called from the same assembly
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsCallFromSameAssemblyOrBuiltIndicator()
        {
            // Create a StackTrace for the calling thread.
            System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();

            // NOTE: Sometimes the StackTrace does not get all the frames, tests showed that there is no "deadline"
            // NOTE: If that happens we return false for safety reasons
          
            if (stackTrace.FrameCount < 5)
                return false;

            // Get the stack frame related to the caller and the caller of the caller
            Assembly callingAssembly = stackTrace.GetFrame(3).GetMethod().ReflectedType.Assembly;
            // With no helper in between, frame 0 is this method and frame 1 its direct caller, so
            // frames 3 and 4 lie two and three levels above that caller; the FrameCount check of 5
            // guarantees both exist.
            Assembly callingCallingAssembly = stackTrace.GetFrame(4).GetMethod().ReflectedType.Assembly;

            // Apart from equal assemblies, the check also passes when the frame-4 assembly's
            // simple name is exactly ValbeZa.Custom, compared case-sensitively and ignoring
            // version and key.
            return callingAssembly == callingCallingAssembly || callingCallingAssembly.GetName().Name == "ValbeZa.Custom";
        }
        #endregion
        #region Check caller class

        /// <summary>
        /// This function returns true if the function that called
        /// this function was called from the same class
        /// </summary>
        /// <returns>
        /// Returns true if the caller was called from the same class
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsCallFromSameClass()
        {
            // Uses the same frame layout as IsCallFromSameAssembly but compares reflected types
            // instead of assemblies.
            return IsCallFromSameClassHelper();
        }

        /// <summary>
        /// This function throws an exception if the function that called
        /// this function was NOT called from the same class
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CheckCallFromSameClass()
        {
            if (!IsCallFromSameClassHelper())
                throw new NotSupportedException();
        }

        /// <summary>
        /// This function returns true if the caller of the caller was called from the same class
        /// </summary>
        /// <returns>
        /// Returns true if the caller was called from the same class
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsCallFromSameClassHelper()
        {
            // Create a StackTrace for the calling thread.
            System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();

            // NOTE: Sometimes the StackTrace does not get all the frames, tests showed that there is no "deadline"
            // NOTE: If that happens we return false for safety reasons
            
            if (stackTrace.FrameCount < 4)
                return false;

            // Get the stack frame related to the caller and the caller of the caller
            Type callingType = stackTrace.GetFrame(2).GetMethod().ReflectedType;
            Type callingCallingType = stackTrace.GetFrame(3).GetMethod().ReflectedType;

            // Example: if Foo.A calls CheckCallFromSameClass and Foo.A was called by Foo.B, both
            // frames reflect Foo and nothing is thrown; a call into Foo.A from class Bar makes it
            // throw.
            return callingType == callingCallingType;
        }
        #endregion

        #region Encryption
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Encrypt(Stream inStream, Stream outStream, string password)
        {
            // GetAlgorithm returns a fresh Rijndael instance with its defaults of a 128-bit block,
            // CBC mode and PKCS7 padding, disposed when this block ends.
            using (SymmetricAlgorithm algorithm = GetAlgorithm())
            {
                // The 16-byte IV matches the 128-bit block and is the same on every call, so
                // Decrypt can rebuild it without storing it beside the data.
                algorithm.IV = new byte[16];
                // SHA-256 yields 32 bytes, so any password length becomes a 256-bit key; a null
                // password throws ArgumentNullException from Encoding.GetBytes.
                algorithm.Key = HashString(password);

                using (ICryptoTransform transform = algorithm.CreateEncryptor(algorithm.Key, algorithm.IV))
                {
                    // Data written through the CryptoStream is encrypted into outStream; disposing
                    // it at the end of this block writes the final padded block and, by default,
                    // closes outStream.
                    using (CryptoStream cryptoStream = new CryptoStream(outStream, transform, CryptoStreamMode.Write))
                    {
                        ValbeZa.Plugins.Utils.StreamHelper.Copy(inStream, cryptoStream);
                        // Flush does not emit the final block, so outStream holds the complete
                        // ciphertext only after the using block disposes the CryptoStream.
                        cryptoStream.Flush();
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string Encrypt(string rawData, string password)
        {
            // Text becomes UTF-8 before encryption and the ciphertext becomes Base64, so
            // Decrypt(string, string) undoes both steps in reverse order.
            return Convert.ToBase64String(Encrypt(Encoding.UTF8.GetBytes(rawData), password));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string Decrypt(string encData, string password)
        {
            // Throws FormatException for text that is not valid Base64; a wrong password usually
            // fails with CryptographicException when the padding is checked.
            return Encoding.UTF8.GetString(Decrypt(Convert.FromBase64String(encData), password));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] Encrypt(byte[] rawData, string password)
        {
            using (MemoryStream inStream = new MemoryStream(rawData))
            using (MemoryStream outStream = new MemoryStream())
            {
                Encrypt(inStream, outStream, password);
                // ToArray still works after the CryptoStream has closed outStream; the result is
                // rawData's length rounded up to the next multiple of 16, e.g. 20 bytes become 32
                // and 16 bytes become 32, since PKCS7 always pads.
                return outStream.ToArray();
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Decrypt(Stream inStream, Stream outStream, string password)
        {
            using (SymmetricAlgorithm algorithm = GetAlgorithm())
            {
                // Key and IV are built exactly as in Encrypt; a different password gives a
                // different key and the data cannot be read back.
                algorithm.IV = new byte[16];
                algorithm.Key = HashString(password);
                using (ICryptoTransform transform = algorithm.CreateDecryptor(algorithm.Key, algorithm.IV))
                {
                    // In Read mode decryption happens as StreamHelper.Copy pulls data, and the
                    // padding is checked and stripped when inStream's end is reached.
                    using (CryptoStream cryptoStream = new CryptoStream(inStream, transform, CryptoStreamMode.Read))
                    {
                        ValbeZa.Plugins.Utils.StreamHelper.Copy(cryptoStream, outStream);
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] Decrypt(byte[] encData, string password)
        {
            using (MemoryStream inStream = new MemoryStream(encData))
            using (MemoryStream outStream = new MemoryStream())
            {
                Decrypt(inStream, outStream, password);
                // Only the read-mode CryptoStream closes inStream; outStream stays open and holds
                // the plaintext without padding.
                return outStream.ToArray();
            }
        }
        #endregion
        #region Hashing
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static byte[] HashString(string s)
        {
            using (SHA256 sha = SHA256.Create())
            {
                // The UTF-8 bytes are hashed, so the same text always yields the same 32 bytes,
                // which is what lets Encrypt and Decrypt derive matching keys.
                return sha.ComputeHash(Encoding.UTF8.GetBytes(s));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GenerateHash(string input)
        {
            // Base64 of a 32-byte digest is always 44 characters, ending in one '=' padding
            // character.
            return Convert.ToBase64String(HashString(input));
        }
        #endregion
        #region Helper

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static SymmetricAlgorithm GetAlgorithm()
        {
            // Encrypt and Decrypt both take a fresh instance from here, so another algorithm must
            // accept the 16-byte IV and 32-byte key they set.
            return Rijndael.Create();
        }
        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string Encrypt(string str2Encode)
        {
            // CurrentUser scope ties the result to the current Windows user, and no extra entropy
            // is passed, so Decrypt(string) must pass null as well.
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(str2Encode), null, DataProtectionScope.CurrentUser));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string Decrypt(string str2Decode)
        {
            // Unprotect throws CryptographicException for data protected under another user or
            // altered; invalid Base64 fails earlier with FormatException.
            byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(str2Decode), null, DataProtectionScope.CurrentUser);
            return Encoding.UTF8.GetString(data);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetHash(string str2Hash)
        {
            // Returning the cached digest for null skips the ArgumentNullException that
            // Encoding.GetBytes would throw, so null and empty input hash alike.
            if (String.IsNullOrEmpty(str2Hash))
                return EMPTY_HASH;

            return Sha512String(str2Hash);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string Sha512String(string str2Hash)
        {
            using (SHA512 sha512 = SHA512.Create())
            {
                // A SHA-512 digest is 64 bytes, so the Base64 string is always 88 characters,
                // ending in two '=' characters.
                return Convert.ToBase64String(sha512.ComputeHash(Encoding.UTF8.GetBytes(str2Hash)));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GeneratePassword(int length)
        {
            // Zero is allowed and yields an empty string after drawing no random bytes.
            if (length < 0)
                throw new ArgumentException("length must not be negative", "length");
            // This limit keeps length * 4 below int.MaxValue, so the byte buffer size cannot
            // overflow.
            if (length > int.MaxValue / 8) // 250 million chars ought to be enough for anybody
                throw new ArgumentException("length is too big", "length");

            // The alphabet has 75 characters: 26 upper case, 26 lower case, 10 digits and 13
            // symbols.
            char[] chars = @"ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789*$-+?_&=!%{}/".ToCharArray();
            // Four random bytes are drawn per output character and read as one Int32.
            byte[] data = new byte[length * 4];

            using (RNGCryptoServiceProvider crypto = new RNGCryptoServiceProvider())
                crypto.GetBytes(data);

            char[] result = new char[length];
            for (int i = 0; i < length; i++)
            {
                var rnd = BitConverter.ToInt32(data, i * 4);
                if (rnd < 0)
                    rnd = Math.Abs(rnd);

                // Example: if rnd is 100, 100 % 75 = 25 and the character is chars[25], 'Z'; a
                // value of 75 wraps to chars[0], 'A'.
                result[i] = chars[rnd % chars.Length];
            }

            return new string(result);
        }
    }
}
