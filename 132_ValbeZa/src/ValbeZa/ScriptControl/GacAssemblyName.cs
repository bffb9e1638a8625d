using System;

using System.Runtime.CompilerServices;
using ValbeZa.ScriptControl;

namespace ValbeZa.ScriptControl
{
    public class GacAssemblyName : IEquatable<GacAssemblyName>
    {
        readonly string fullName;
        readonly string[] nameParts;

        #region GacAssemblyName ValbeZa.ScriptControl.GacAssemblyName(string fullName)
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GacAssemblyName(string fullName)
        {
            this.fullName = fullName;
            // A null fullName throws here. A name with no commas yields a single part, so Name
            // returns that part whole and Version and PublicKey return null.
            nameParts = fullName.Split(',');
        }
        #endregion


        #region string ValbeZa.ScriptControl.GacAssemblyName.Name { get; }
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Trim drops surrounding spaces, so " Lib" and "Lib" give the same Name.
                return nameParts[0].Trim();
            }
        }
        #endregion


        #region string ValbeZa.ScriptControl.GacAssemblyName.Version { get; }
        public string Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Part("Version");
            }
        }
        #endregion


        #region string ValbeZa.ScriptControl.GacAssemblyName.PublicKey { get; }
        public string PublicKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Part("PublicKeyToken");
            }
        }
        #endregion


        #region string ValbeZa.ScriptControl.GacAssemblyName.FullName { get; }
        public string FullName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return fullName;
            }
        }
        #endregion


        #region string ValbeZa.ScriptControl.GacAssemblyName.ToString()
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return fullName;
        }

        /// <summary>
        /// The value of a "Key=value" part of the name; null when the name has no such part.
        /// </summary>
        private string Part(string key)
        {
            foreach (var part in nameParts)
            {
                var pair = part.Split('=');
                // A part with no '=', or with more than one, splits into a count other than 2 and
                // is skipped. Keys match with case ignored, so "version=1.0" matches "Version",
                // and the first match wins.
                if (pair.Length == 2 && string.Equals(pair[0].Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return pair[1].Trim();
            }
            return null;
        }
        #endregion


        #region bool ValbeZa.ScriptControl.GacAssemblyName.Equals(ValbeZa.ScriptControl.GacAssemblyName other)
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(GacAssemblyName other)
        {
            // Compares the full text rather than the parsed parts, so names that differ only in
            // spacing or part order are unequal.
            return other != null && string.Equals(fullName, other.fullName, StringComparison.OrdinalIgnoreCase);
        }
        #endregion


        #region bool ValbeZa.ScriptControl.GacAssemblyName.Equals(object obj)
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(Object obj)
        {
            return Equals(obj as GacAssemblyName);
        }
        #endregion


        #region int ValbeZa.ScriptControl.GacAssemblyName.GetHashCode()
        /// <summary>
        /// Equal instances (the same full name, case aside) return equal hash codes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(fullName);
        }
        #endregion


    }
}
