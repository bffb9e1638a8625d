/*
 * A static class with one method returning a Type, which returns null.
 */
using System;

using Microsoft.Win32;

namespace ValbeZa.Helper
{
    public static class VisualStudioHelper
    {
        public static Type GetTypeOfInstalledVisualStudio()
        {
            return null;
        }
    }
}
