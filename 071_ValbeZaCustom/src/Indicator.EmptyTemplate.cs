#region Using declarations
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;
#endregion

namespace ValbeZa.Custom
{
	public abstract partial class Indicator : IndicatorBase
	{
		#region Constructor
		#endregion
		
		#region Methods
		#endregion
	}
}
