/*
 * Describes one package as an immutable value built from plain strings. The constructor turns
 * feature names into LimitedFeature objects that share the package's availability, and copies the
 * URL lists into arrays. Equality and hashing use the exact name only, so two packages with the
 * same name but different contents count as one key in a dictionary such as SubscriptionUrlMap.
 */
namespace Subscriptions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ValbeZa.Plugins.ZendaRia;
    using Features;

    internal class ProductSubscription : IProductSubscription, IEquatable<ProductSubscription>
	{
        readonly string name;
        readonly string description;
        readonly bool isFree;
        readonly bool isAvailable;
        readonly ILimitedFeature[] features;
        readonly string[] videoUrls;
        readonly string[] wikiUrls;
        readonly int category;
        readonly string workspaceUrl;
        readonly string logoUrl;

        public string Name
        {
            get { return name; }
        }

        public string Description
        {
            get { return description; }
        }

        public bool IsAvailable
        {
            get { return isAvailable; }
        }

        public bool IsFree
        {
            get { return isFree; }
        }

        public ILimitedFeature[] Features
        {
            get { return features; }
        }

        public string[] VideoUrls
        {
            get { return videoUrls; }
        }

        public string[] WikiUrls
        {
            get { return wikiUrls; }
        }

        public int Category
        {
            get { return category; }
        }
        
        /// <summary>
        /// Projects the features to their names lazily, so the projection runs again on each
        /// enumeration.
        /// </summary>
        IEnumerable<string> FeatureNames
        { 
            get { return Features.Select(x => x.Name); }
        } 

        public string WorkspaceUrl
        {
            get { return workspaceUrl; }
        }

        public string LogoUrl
        {
            get { return logoUrl; }
        }

        public ProductSubscription 
        ( 
            string name, 
            string description, 
            bool isFree, 
            IEnumerable<string> features, 
            int category, 
            bool isAvailable, 
            IEnumerable<string> videoUrls = null, 
            IEnumerable<string> wikiUrls = null, 
            string workspaceUrl = null, 
            string logoUrl = null 
        ) 
        { 
            this.name = name; 
            this.description = description; 
            this.isFree = isFree; 

            // A null or empty feature list is rejected before any feature objects are built; name,
            // description and the free flag are already assigned, but the exception ends
            // construction.
            if (features == null || !features.Any()) 
            { 
                throw new ArgumentException("Value cannot be empty", "features"); 
            } 

            this.category = category; 
            this.isAvailable = isAvailable; 
            // A null list becomes an empty array, so VideoUrls and WikiUrls are never null; a
            // non-null list is copied, so later changes to the caller's sequence are not seen
            // here.
            this.videoUrls = (videoUrls ?? Enumerable.Empty<string>()).ToArray(); 
            this.wikiUrls = (wikiUrls ?? Enumerable.Empty<string>()).ToArray(); 
            this.workspaceUrl = workspaceUrl; 
            this.logoUrl = logoUrl; 

            // Every feature takes the package's availability: for example, an inactive package
            // with features "a" and "b" yields two LimitedFeatures, both with IsAvailable false.
            this.features = features.Select<string, ILimitedFeature>(f => new LimitedFeature(f, isAvailable)).ToArray(); 
        }

        public override string ToString()
        {
            return Name;
        }

        public bool Equals(ProductSubscription other)
        {
            return other != null && String.Equals(Name, other.Name, StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ProductSubscription);
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
    }
}
