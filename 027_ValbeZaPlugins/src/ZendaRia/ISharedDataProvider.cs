using System.Collections.Generic;
using ValbeZa.Plugins.ZendaRia.MimeTypes;
using ValbeZa.ZendaRia.ZendaRiaServices.Models;

namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// Represents a shared data provider.
    /// </summary>
    public interface ISharedDataProvider
    {
        /// <summary>
        /// Gets a category of this provider.
        /// </summary>
        SharedDataProviderCategory Category { get; }

        /// <summary>
        /// Gets what the provider keeps of the core for its data: the settings the data is shown with.
        /// </summary>
        CoreCache CoreCache { get; }

        /// <summary>
        /// Gets the supported mime types.
        /// </summary>
        IEnumerable<ZendaRiaMimeType> GetSupportedMimeTypes();

        /// <summary>
        /// Parses the specified shared data.
        /// </summary>
        /// <param name="source">The source of the shared data.</param>
        /// <param name="data">The shared data to parse.</param>
        /// <returns>Parsed shared data.</returns>
        ISharedData Parse(ISharingSource source, IZendaRiaSharedData data);

        /// <summary>
        /// Changes the target instrument for the specified data.
        /// </summary>
        /// <param name="dataItem">The data item.</param>
        /// <param name="instrument">The instrument.</param>
        void ChangeInstrument(ISharedInstrDepData dataItem, IInstrument instrument);

        /// <summary>
        /// Returns true if the associated data must be click displayed.
        /// </summary>
        /// <param name="message">The shared data message. When the result of this method is false and the message property is null or empty then Provider display message won't be exists.</param>
        /// <returns>True if the associated data must be click displayed.</returns>
        bool SharingDataMustBeDisplayed(out string message);
    }
}
