using System.Collections.Concurrent;
using System.Windows.Forms;

namespace ValbeZa.CaldeNia
{
    public class CaldeNiaFeature : ValbeZa.Plugins.Features.FeatureBase
    {

        public override string Name
        {
            get
            {
                
                {
                    return "§П»Q»Ð¤I§l¬h§nI¤ª£Ý¤u\t¤t¼­PrivéTechnologiésr";
                }
            }
        }

        public override bool IsAvailable
        {
            get
            {
                return true;
            }
        }


    }
}
