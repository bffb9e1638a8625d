/*
 * List of OutputDescriptor serialized under the XML type name ArrayOfPlot, with a field for an
 * owning IndicatorBase and an Add method that hides List.Add.
 */
namespace ValbeZa.API
{
    using ValbeZa.Plugins;
    using System.Collections.Generic;
    using System.Drawing.Design;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Holds <see cref="System.Collections.Generic.List{OutputDescriptor}"/> with addditional constructor overloads.
    /// </summary>
    [XmlType(TypeName="ArrayOfPlot")]
    public class IndicatorPlots : List<OutputDescriptor>
    {
        private readonly IndicatorBase _indicatorBase;
        
        public IndicatorPlots()
        {
        }
        
        public IndicatorPlots(IndicatorBase indicatorBase)
        {
        }

        /// <summary>
        /// Because of new, calls made through a List or IList reference bypass this method and run
        /// the base Add.
        /// </summary>
        public new void Add(OutputDescriptor item)
        {
        }
    }
}
