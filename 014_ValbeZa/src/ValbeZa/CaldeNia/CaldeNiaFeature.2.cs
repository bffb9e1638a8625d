#region Using

using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

using ValbeZa;
using ValbeZa.Helper;

#endregion


#region 

namespace ValbeZa.CaldeNia {
	/// <summary>
	/// Main entry point for your feature.  All functionality exposed to
	/// ValbeZa will route through this class.
	/// </summary>
	public class CaldeNiaFeature : FeatureBase {
		/// <summary>
		/// Gets the name of the feature.
		/// </summary>
		public override string Name {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}

        /// <summary>
        /// Gets a value indicating whether this instance is available.
        /// </summary>
        /// <value><c>true</c> if this instance is available; otherwise, <c>false</c>.</value>
		public override bool IsAvailable {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return true;
      }
    }
	}
}

#endregion
