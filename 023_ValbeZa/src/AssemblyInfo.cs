using System.Security.Permissions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#region General Information

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("ValbeZa.MarketplaceManager")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("ValbeZa")]
[assembly: AssemblyProduct("ValbeZa")]
[assembly: AssemblyCopyright("© Copyright 2016, ValbeZa US, LLC")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyVersion("3.0.9795.18922")]
[assembly: AssemblyFileVersion("3.0.9795.18922")]

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

[assembly: PermissionSet(SecurityAction.RequestMinimum, Name = "FullTrust")]

#endregion
