/*
 * Holds a package name, a type and a file name for an indicator type. ApiManager keeps these in a
 * HashSet, and its IsEmptyIndicator finds an entry by comparing Type.
 */
using System;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    internal class EmptyIndicatorInfo
    {
        /// <summary>
        /// Readonly, so these three fields can only be assigned in a constructor or in their
        /// declarations.
        /// </summary>
        private readonly string _leadIndicatorPropertyName;
        private readonly Type _leadIndicatorType;
        private readonly string _leadIndicatorFieldName;

        public EmptyIndicatorInfo(string packageName, Type type, string fileName)
        {
            
        }

        /// <summary>
        /// Get-only auto-properties, which likewise can only be assigned in the constructor or an
        /// initializer.
        /// </summary>
        public string PackageName { get; }
        public Type Type { get; }
        public string FileName { get; }

        public string GetCleanPackageName()
        {
            return null;
        }

        public string GetLeadIndicatorFieldName()
        {
            return null;
        }

        public string GetLeadIndicatorPropertyName()
        {
            return null;
        }

        public string GetLeadIndicatorTypeString()
        {
            return null;
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            return true;
        }

        public override string ToString()
        {
            return null;
        }
    }
}
