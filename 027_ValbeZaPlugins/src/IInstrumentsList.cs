using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Is itself a list of instruments, so it can be read and changed with the usual IList members.
    /// </summary>
    public interface IInstrumentsList : IList<Instrument>
    {
        /// <summary>
        /// Id and Name are read-only; category and the static and favorite flags can be changed.
        /// </summary>
        int Id { get; }
        string Name { get; }
        string CategoryName { get; set; }
        bool IsStatic { get; set; }
        bool IsFavorite { get; set; }
        /// <summary>
        /// The kind of list, by its flags: favourite, static or dynamic.
        /// </summary>
        EnumInstrumentsListType InstrumentsListType { get; }
    }
}
