using System;
using System.Drawing;
using System.Collections.Generic;
using System.Threading.Tasks;
using ValbeZa.ZendaRia.ZendaRiaServices.Models;

namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// Represents a shared data.
    /// </summary>
    public interface ISharedData
    {
        /// <summary>
        /// Gets the source where this data has been shared.
        /// </summary>
        ISharingSource Source { get; }

        /// <summary>
        /// Gets the data provider associated with this data.
        /// </summary>
        ISharedDataProvider Provider { get; }

        /// <summary>
        /// Gets the associated id.
        /// </summary>
        long Id { get; }

        /// <summary>
        /// Gets the created time in UTC.
        /// </summary>
        DateTime CreateTimestamp { get; }

        /// <summary>
        /// Gets the created time in local time zone.
        /// </summary>
        DateTime CreateTimestampInLocalTimeZone { get; }

        /// <summary>
        /// Gets the color for the show log.
        /// </summary>
        Color Color { get; set; }

        /// <summary>
        /// Gets the color for symbol.
        /// </summary>
        Color SymbolColor { get; }

        /// <summary>
        /// Gets the post id for the data.
        /// </summary>
        long PostId { get; }

        /// <summary>
        /// Gets the revision version of this data.
        /// </summary>
        int RevisionVersion { get; }

        /// <summary>
        /// Gets the revision approved of this data.
        /// </summary>
        bool IsApproved { get; }

        /// <summary>
        /// Gets the meta tags bind to this data.
        /// </summary>
        IEnumerable<MetaTag> MetaTags { get; }

        /// <summary>
        /// Processes the shared data with the specified chart.
        /// </summary>
        /// <param name="chart">The chart.</param>
        /// <returns>Task.</returns>
        Task ProcessSharedDataAsync(IChart chart);

        /// <summary>
        /// Marks the shared data as updated.
        /// </summary>
        void MarkAsUpdated();

        /// <summary>
        /// Marks the shared data as closed.
        /// </summary>
        void MarkAsTradeClosed();

        /// <summary>
        /// UnMarks/reset the shared data..
        /// </summary>
        void UnMark();

        /// <summary>
        /// Gets the shared data content async.
        /// </summary>
        /// <param name="logError">True to log the errors during process async operations.</param>
        /// <returns>Shared data content.</returns>
        Task<ISharedContent> GetSharedDataContentAsync(bool logError);
    }
}
