/*
 * Wraps one ZendaRia shared item and exposes it through ISharedData. Most values are read straight
 * from the wrapped data, while colour, symbol colour, revision and meta tags are kept as local
 * state. The constructor snapshots the document and the revision. MetaTags is filled lazily from
 * that document, and ProcessSharedDataAsync turns the first meta tag's back colour into Color and
 * SymbolColor. Subclasses can read Data and Document, fetch typed content through GetContent, and
 * override GetMetaTags to choose which tags drive the colours.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.Plugins.ZendaRia.Models;
using ValbeZa.ZendaRia.ZendaRiaServices.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace ValbeZa.Helper.ZendaRia.SharedData
{
    /// <summary>
    /// Base for items shared on ZendaRia; equality and hashing go by Id alone, so two instances
    /// with the same Id count as equal whatever their colour or revision.
    /// </summary>
    public abstract class SharedDataBase : ISharedData, ICloneable<ISharedData>, System.ICloneable
    {
        /// <summary>
        /// Null until MetaTags is first read, then holds the sequence from ReadMetaTags; that
        /// sequence is never null, so the lookup runs at most once per instance.
        /// </summary>
        private IEnumerable<MetaTag> metaTags;

        private readonly IZendaRiaSharedData data;

        private readonly IZendaRiaDocument document;

        private readonly ISharingSource source;

        private readonly ISharedDataProvider provider;

        private Color color;

        private Color symbolColor;

        private int revisionVersion;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected SharedDataBase(
            ISharedDataProvider provider,
            ISharingSource source,
            IZendaRiaSharedData data)
        {
            // data may be null, which leaves document null and the revision 0, but Id,
            // CreateTimestamp, PublisherName, PostUrl and PostId read data directly and need it
            // set.
            this.provider = provider;
            this.source = source;
            this.data = data;
            document = data?.Document;
            // Snapshot of the revision at construction; later changes go through the protected
            // RevisionVersion setter, not through the wrapped data.
            revisionVersion = data != null ? data.RevisionVersion : 0;
        }

        public ISharingSource Source
        {
            get { return source; }
        }

        public ISharedDataProvider Provider
        {
            get { return provider; }
        }

        /// <inheritdoc />
        public long Id
        {
            get { return data.Id; }
        }

        /// <inheritdoc />
        public virtual DateTime CreateTimestamp
        {
            get { return data.CreateTimestamp; }
        }

        /// <inheritdoc />
        public DateTime CreateTimestampInLocalTimeZone
        {
            // ToLocalTime leaves a Local value unchanged and treats an Unspecified one as UTC, so
            // the result depends on the Kind the wrapped data supplies.
            get { return CreateTimestamp.ToLocalTime(); }
        }

        /// <inheritdoc />
        public virtual Color Color
        {
            get { return color; }
            // LoadColorsAsync writes the backing field directly, so an override of this setter
            // does not run when colours are loaded.
            set { color = value; }
        }

        /// <inheritdoc />
        public Color SymbolColor
        {
            get { return symbolColor; }
            protected set { symbolColor = value; }
        }

        /// <inheritdoc />
        public virtual bool IsApproved
        {
            get { return true; }
        }

        /// <inheritdoc />
        public IEnumerable<MetaTag> MetaTags
        {
            get { return metaTags ?? (metaTags = ReadMetaTags()); }
        }

        /// <inheritdoc />
        public virtual string PublisherName
        {
            get { return data.PublisherName; }
        }

        /// <inheritdoc />
        public virtual Uri PostUrl
        {
            get { return data.PostUrl; }
        }

        /// <inheritdoc />
        public virtual long PostId
        {
            get { return data.PostId; }
        }

        /// <inheritdoc />
        public virtual int RevisionVersion
        {
            get { return revisionVersion; }
            protected set { revisionVersion = value; }
        }

        #region SharedData

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual List<MetaTag> GetMetaTags()
        {
            // Materialises the cached tags into a list; LoadColorsAsync calls this method, so an
            // override decides which tag supplies the colours.
            return MetaTags.ToList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Task ProcessSharedDataAsync(IChart chart)
        {
            // The chart is not used here; the colours are set synchronously and an already
            // completed task is returned.
            return LoadColorsAsync();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MarkAsUpdated()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MarkAsTradeClosed()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnMark()
        {
        }

        #endregion SharedData

        #region SharedContent

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Task<ISharedContent> GetSharedDataContentAsync(bool logError)
        {
            return Task.FromResult<ISharedContent>(null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected async Task<T> GetContent<T>(ICore core) where T : SharedContentBase, new()
        {
            try
            {
                // First tries to read the content without an explicit serializer.
                return await Document.GetSourceAsync<T>(core);
            }
            catch
            {
                // On any failure, a fresh T supplies a serializer for a second attempt, and an
                // exception from that attempt reaches the caller; GetSerializer is marked
                // obsolete, hence the suppressed warning.
                var content = new T();
#pragma warning disable CS0612
                return await Document.GetSourceAsync<T>(core, content.GetSerializer(core));
#pragma warning restore CS0612
            }
        }

        #endregion SharedContent

        #region ICloneable

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ISharedData Clone()
        {
            // MemberwiseClone copies fields, so the clone shares data, document and any already
            // cached meta tag sequence, while the Color and revision values are copied and change
            // independently afterwards.
            return (ISharedData)MemberwiseClone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        object System.ICloneable.Clone()
        {
            return Clone();
        }

        #endregion ICloneable

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            SharedDataBase other = obj as SharedDataBase;
            // An instance of any SharedDataBase subclass with the same Id counts as equal, even
            // when the two runtime types differ.
            return other != null && other.Id == Id;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Uses Id alone, matching Equals, so equal instances always hash alike.
            return Id.GetHashCode();
        }

        protected IZendaRiaSharedData Data
        {
            get { return data; }
        }

        protected IZendaRiaDocument Document
        {
            get { return document; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Task LoadColorsAsync()
        {
            // The predicate accepts every tag, so this is simply the first tag, or null when there
            // are none, in which case both colours keep their previous values.
            MetaTag metaTag = GetMetaTags().FirstOrDefault((MetaTag t) => true);
            if (metaTag != null)
            {
                // The first tag's metadata must hold a Color under "backColor" for this cast to
                // succeed.
                color = (Color)metaTag.Metadata["backColor"];
                // The symbol colour is derived from the back colour and from whether the white
                // theme is active in the shared settings.
                symbolColor = StrategyHelper.CheckColorBrightness(color, GlobalHelper.IsUsingWhiteTheme(provider.CoreCache.SharedSettings.Theme));
            }
            return Task.CompletedTask;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerable<MetaTag> ReadMetaTags()
        {
            // Falls back to an empty sequence when there is no document or it has no tags, so
            // MetaTags never returns null.
            return document?.MetaTags ?? Enumerable.Empty<MetaTag>();
        }
    }
}
