using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.Rithmic.RAPIPlus
{
    /// <summary>
    /// Specifies the Api Params of a RapiInstance done with the new template
    /// </summary>
    public class RithmicApiParams : com.omnesys.rapi.REngineParams, ICloneable<RithmicApiParams>, System.ICloneable
    {
        /// <summary>
        /// Defaults apply to new instances. Clone copies the current values instead of resetting to
        /// these.
        /// </summary>
        public string Name { get; set; } = "Test";
        public string DisplayName { get; set; } = "New Account";

        /// <summary>
        /// Clone does not copy this list, so a clone starts with a new empty list.
        /// </summary>
        public List<string> OldApiTypes { get; set; } = new List<string>();

        public REngineConfig REngineConfig { get; set; } = new REngineConfig();
        public LoginRepositoryParams LoginRepositoryParams { get; set; } = new LoginRepositoryParams();
        public LoginParams LoginParams { get; set; } = new LoginParams();

        /// <summary>
        /// The copy is shallow. The clone shares the same LoginParams, LoginRepositoryParams and
        /// REngineConfig objects as the source. Editing a connection point on either one changes
        /// both.
        /// </summary>
        public RithmicApiParams Clone()
        {
            return new RithmicApiParams
            {
                LoginParams = this.LoginParams,
                LoginRepositoryParams = this.LoginRepositoryParams,
                REngineConfig = this.REngineConfig,
                Name = this.Name,
                DisplayName = this.DisplayName
            };
        }

        /// <summary>
        /// Returns the same result as the typed Clone, so both interfaces behave alike.
        /// </summary>
        /// <summary>
        /// The parameters of each system the broker offers (RithmicTraderConsts' system types), named after it;
        /// the same objects each call, so a list filled from one call finds the items of another.
        /// </summary>
        public static IEnumerable<RithmicApiParams> All()
        {
            return Systems;
        }

        private static readonly RithmicApiParams[] Systems = RithmicTraderConsts.ListOfSystems(null)
            .Select(system => new RithmicApiParams { Name = system, DisplayName = system }).ToArray();

        object System.ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
