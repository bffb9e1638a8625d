/*
 * List of LevelLine that exposes the three List constructors (empty, copied from a sequence,
 * preset capacity) and adds no members of its own.
 */
namespace ValbeZa.API
{
    using System.Collections.Generic;
    using System.Drawing.Design;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Holds <see cref="System.Collections.Generic.List{LevelLine}"/> with addditional constructor overloads.
    /// </summary>
    public class IndicatorLines : List<LevelLine>
    {
        public IndicatorLines()
        {
        }
        
        /// <summary>
        /// Copies the elements into a new list; a null sequence makes List throw
        /// ArgumentNullException.
        /// </summary>
        public IndicatorLines(IEnumerable<LevelLine> lines) : 
                base(lines)
        {
        }
        
        public IndicatorLines(int capacity) : 
                base(capacity)
        {
        }
    }
}
