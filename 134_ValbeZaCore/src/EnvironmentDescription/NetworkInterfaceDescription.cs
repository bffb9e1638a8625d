#region Using Directives

using System.Runtime.CompilerServices;

#endregion

namespace ValbeZa.Core.EnvironmentDescription
{
    /// <summary>
    /// Plain data holder for one network adapter; setters are internal so only this assembly fills
    /// it and plugins read it.
    /// </summary>
    internal class NetworkInterfaceDescription : ValbeZa.Plugins.ValbeZaEnvironment.INetworkInterfaceDescription
    {
        #region Properties

        #region Name

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal set;
        }

        #endregion

        #region Description

        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal set;
        }

        #endregion

        #region MacAddress

        /// <summary>
        /// Kept as a string so it is passed through as given, with no parsing into a byte form.
        /// </summary>
        public string MacAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal set;
        }

        #endregion

        #endregion
    }
}
