/*
 * Defines a sealed plugin feature by deriving from FeatureBase and overriding both its Name and
 * IsAvailable properties.
 */
using System.Windows.Forms;
using AT = ValbeZa.API;
using System.Xml.Serialization;
using ValbeZa.Plugins.Features;
namespace PluginFeatures03
{
  internal sealed class UnnamedPluginFeature03 : FeatureBase
  {
    
public override string Name {
      get { return default(string); }
    }

    
public override bool IsAvailable {
      get { return default(bool); }
    }
  }
}
