/*
 * Describes a language by code, name and display name; the display name serves as its text form,
 * and identity rests on the code alone.
 */
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    public sealed class LanguageDesc
    {
        private string _code;
        private string _name;
        private string _displayName;

        public string Code
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._code;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._code = value;
            }
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._name = value;
            }
        }

        public string DisplayName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._displayName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._displayName = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Returns null when DisplayName was never set.
            return this.DisplayName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            LanguageDesc desc = obj as LanguageDesc;
            // The code comparison is ordinal and case-sensitive string equality, so two instances
            // with null codes are equal, and names are ignored.
            return (desc != null) && !(desc.Code != this._code);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Hashing needs a non-null Code, otherwise it throws NullReferenceException. Because
            // Code is settable, changing it after the instance is used as a dictionary key or set
            // entry makes the instance unfindable.
            return this._code.GetHashCode() + 0x29;
        }
    }
}
