/*
 * Wraps Windows registry access from Microsoft.Win32: values are read and written under a key name
 * or a default location, with a default value returned on reads, generic overloads and an optional
 * RegistryValueKind.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace ValbeZa.Plugins
{
    public interface ISystemRegistry
    {
        object GetValue(string keyName, string valueName, object defaultValue);
        T GetValue<T>(string keyName, string valueName, T defaultValue);
        object GetValueInDefaultDir(string valueName, object defaultValue);
        T GetValueInDefaultDir<T>(string valueName, T defaultValue);

        void SetValue<T>(string keyName, string valueName, T value);
        void SetValue<T>(string keyName, string valueName, T value, RegistryValueKind valueKind);
        void SetValueInDefaultDir<T>(string valueName, T value);
        void SetValueInDefaultDir<T>(string valueName, T value, RegistryValueKind valueKind);

        /// <summary>
        /// converter receives a lookup function from value name to object and builds a T from it.
        /// </summary>
        IEnumerable<T> GetInstalledPrograms<T>(Func<Func<string, object>, T> converter);
    }
}
