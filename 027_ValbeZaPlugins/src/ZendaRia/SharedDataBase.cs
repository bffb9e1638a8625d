/*
 * Base for shared data items backed by a document, from which id, creation time and approval are
 * read live. Provider and source are fixed at construction. Meta tags are built once on first
 * read. Content loads from the document, with a retry using the content type's XML serializer if
 * the default read throws. Two items count as equal when either their ids or their hashes match.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;

using ValbeZa.Plugins.ZendaRia.Models;

namespace ValbeZa.Plugins.ZendaRia
{
    public abstract class SharedDataBase : ISharedData, ICloneable<ISharedData>, ICloneable
    {
        /// <summary>
        /// Cache behind MetaTags, null until first read.
        /// </summary>
        private IEnumerable<MetaTag> _metaTags;

        protected SharedDataBase(ISharedDataProvider provider, ISharingSource source, IZendaRiaDocument document)
        {
            Provider = provider;
            Source = source;
            Document = document;
        }

        public ISharingSource Source { get; }

        public ISharedDataProvider Provider { get; }

        public long Id => Document.Id;

        public DateTime CreateTimestamp => Document.CreateTime;

        public virtual Color Color => Color.Empty;

        public virtual bool IsApproved => Document.IsApproved;

        /// <summary>
        /// Built on first access and reused afterwards. Subclasses override GetMetaTags to change
        /// the tags.
        /// </summary>
        public IEnumerable<MetaTag> MetaTags => _metaTags ?? (_metaTags = GetMetaTags());

        /// <summary>
        /// The default tags are the source's name and the document owner's name, so Source and
        /// Document.Owner must be non-null when MetaTags is first read.
        /// </summary>
        protected virtual List<MetaTag> GetMetaTags() => new List<MetaTag>
        {
            new MetaTag
            {
                DisplayName = "Source",
                Value = Source.Name
            },
            new MetaTag
            {
                DisplayName = "Owner",
                Value = Document.Owner.Name
            }
        };

        protected IZendaRiaDocument Document { get; }

        public virtual Task ProcessSharedDataAsync(IChart chart) => Task.CompletedTask;

        protected async Task<T> GetContent<T>(ICore core) where T : SharedContentBase, new()
        {
            try
            {
                // Any exception from this first read triggers the fallback. An exception from the
                // second read propagates to the caller.
                return await Document.GetSourceAsync<T>(core);
            }
            catch
            {
                // A new instance is made only to reach GetSerializer. Its result depends on the
                // type alone, which is why T needs a public parameterless constructor.
                var content = new T();
                return await Document.GetSourceAsync<T>(core, content.GetSerializer(core));
            }
        }

        #region ICloneable

        /// <summary>
        /// Makes a shallow copy that shares Document, Provider, Source and any cached tags with the
        /// original.
        /// </summary>
        public ISharedData Clone() => (ISharedData)MemberwiseClone();

        object ICloneable.Clone() => Clone();

        #endregion

        #region object

        public override bool Equals(object obj)
        {
            if (!(obj is SharedDataBase other))
                return false;

            // For example, items with ids 5 and 7 but the same document hash are equal.
            return Document.Id == other.Document.Id ||
                   Document.Hash == other.Document.Hash;
        }

        // Equality matches on either id or hash, so no single field can feed the hash code.
        public override int GetHashCode() => 0;

        #endregion
    }
}
