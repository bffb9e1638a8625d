/*
 * Three stateless feature classes derive from FeatureBase, each overriding only Name to return
 * null and IsAvailable to return true on every read, with nothing computed or checked.
 */
namespace FeatureStubOne
{
    internal sealed class UnnamedFeatureOne : ValbeZa.Plugins.Features.FeatureBase
    {
        #region Base Properties
        /// <summary>
        /// Yields null rather than any text on each read.
        /// </summary>
        public override string Name => null;

        public override bool IsAvailable => true;
        #endregion
    }
}

namespace FeatureStubTwo
{
    internal sealed class UnnamedFeatureTwo : ValbeZa.Plugins.Features.FeatureBase
    {
        #region Base Properties
        public override string Name => null;

        /// <summary>
        /// Constant true, so no runtime condition is evaluated.
        /// </summary>
        public override bool IsAvailable => true;
        #endregion
    }
}

namespace FeatureStubThree
{
    /// <summary>
    /// Same fixed values as the two classes above.
    /// </summary>
    internal sealed class UnnamedFeatureThree : ValbeZa.Plugins.Features.FeatureBase
    {
        #region Base Properties
        public override string Name => null;

        public override bool IsAvailable => true;
        #endregion
    }
}
