using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ValbeZa.Plugins;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle(PluginProperties.AssemblyTitle)]
[assembly: AssemblyDescription(PluginProperties.AssemblyDescription)]
[assembly: AssemblyConfiguration(PluginProperties.AssemblyConfiguration)]
[assembly: AssemblyCompany(PluginProperties.Company)]
[assembly: AssemblyProduct(PluginProperties.Product)]
[assembly: AssemblyCopyright(PluginProperties.Copyright)]
[assembly: AssemblyTrademark(PluginProperties.Trademark)]
[assembly: AssemblyCulture("")]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: AssemblyVersion("3." + PluginProperties.Build + "." + PluginProperties.Revision)]
[assembly: AssemblyFileVersion("3." + PluginProperties.Build + "." + PluginProperties.Revision)]
[assembly: ComVisible(false)]
