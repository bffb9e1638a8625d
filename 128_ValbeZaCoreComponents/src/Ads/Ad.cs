/*
 * Turns one AdConfiguration entry into a read-only ad description. The constructor fills every
 * field once and applies defaults for missing versions, duration, text, target and image; FilePath
 * is the only value that can change later. An ad is active only in the free version and only when
 * its file exists on disk, and Visit logs only for active ads. There are two notions of sameness:
 * Comparer matches ads by file path ignoring case, while IsSameAd matches holder sets and checks
 * the configured plugin version against this ad's version range.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ValbeZa.Plugins.Configuration;
using ValbeZa.Plugins;
using System.IO;
using System.Windows.Forms;
using System.Collections;

namespace ValbeZa.CoreComponents.Ads
{
    public class Ad : IAd
    {
        /// <summary>
        /// Places named by the configuration, filled in the constructor. Holder returns this same
        /// list object, so callers that change it change the ad.
        /// </summary>
        private readonly List<AdHolder> holders;

        /// <summary>
        /// Together with maxVersion, the inclusive range that IsSameAd tests the configured plugin
        /// version against.
        /// </summary>
        private readonly Version minVersion;

        private readonly Version maxVersion;

        private string filePath;

        private readonly int? preferredWidth;

        private readonly TimeSpan duration;

        private readonly Color textColor;

        private readonly Uri resourceUri;

        private readonly bool imageOnly;

        private readonly bool active;

        private readonly string text;

        private readonly Uri uri;

        public List<AdHolder> Holder
        {
            get
            {
                return this.holders;
            }
        }

        public string FilePath
        {
            get
            {
                return this.filePath;
            }
            set
            {
                this.filePath = value;
            }
        }

        public int? PreferredWidth
        {
            get
            {
                return this.preferredWidth;
            }
        }

        public TimeSpan Duration
        {
            get
            {
                return this.duration;
            }
        }

        public Color TextColor
        {
            get
            {
                return this.textColor;
            }
        }

        public Uri ResourceUri
        {
            get
            {
                return this.resourceUri;
            }
        }

        public bool ImageOnly
        {
            get
            {
                return this.imageOnly;
            }
        }

        public bool Active
        {
            get
            {
                return this.active;
            }
        }

        public string Text
        {
            get
            {
                return this.text;
            }
        }

        public Uri Uri
        {
            get
            {
                return this.uri;
            }
        }

        public Ad(AdConfiguration config, bool isFreeVersion, Version version)
        {
            this.holders = new List<AdHolder>();
            this.filePath = config.File;
            // False whenever isFreeVersion is false or the file is absent; File.Exists also
            // returns false for a null or empty path.
            this.active = ((isFreeVersion ? true : false) && File.Exists(this.filePath));
            this.minVersion = new Version((config.MinimumVersion.IsNullOrEmptyOrDBNull()) ? "0.0.0.0" : config.MinimumVersion);
            this.maxVersion = new Version((config.MaximumVersion.IsNullOrEmptyOrDBNull()) ? "12.0.0.0" : config.MaximumVersion);
            this.preferredWidth = new int?(config.PreferredWidth);
            // Each trimmed entry of the holders list that names a place adds that place.
            this.duration = TimeSpan.FromSeconds(double.Parse(config.Duration ?? "0", System.Globalization.CultureInfo.InvariantCulture));
            // A null list counts as empty, and entries that fail to parse are skipped without
            // error. This TryParse overload is case-sensitive and also accepts numeric text.
            foreach (string place in from x in config.Holders ?? new List<string>()
                                    select x.Trim())
            {
                AdHolder holder;
                if (Enum.TryParse(place, out holder))
                    this.holders.Add(holder);
            }
            this.textColor = config.TextColor;
            // Image source, by priority: the configured ResourceUri; otherwise, for an active ad,
            // the fixed free-version image under PluginResourcesPath; otherwise the ad's own file
            // path.
            this.resourceUri = ((config.ResourceUri == null) ? (this.active ? new Uri(PluginProperties.PluginResourcesPath + "Ad_Standard_General_15_Free.png", UriKind.Relative) : new Uri(this.filePath, UriKind.RelativeOrAbsolute)) : new Uri(config.ResourceUri, UriKind.RelativeOrAbsolute));
            this.imageOnly = config.ImageOnly;
            // Text falls back to "Control URL." and the link falls back to
            // PluginProperties.UserControlUrl when the configuration leaves them out.
            this.text = (config.Text.IsNullOrEmptyOrDBNull() ? "Control URL." : config.Text);
            this.uri = new Uri((config.TargetUri.IsNullOrEmptyOrDBNull() ? PluginProperties.UserControlUrl : config.TargetUri), UriKind.RelativeOrAbsolute);
        }

        /// <summary>
        /// An inactive ad does nothing here; an active one writes a debug line naming the ad and
        /// the holder context.
        /// </summary>
        public void Visit(AdHolder context, Control ctl = null)
        {
            if (this.Active)
            {
                Log.Debug(this.ToString() + " processing " + context);
            }
        }

        public override string ToString()
        {
            return string.Format("{0} [Min:{1},Max:{2},Width:{3},Duration:{4},Ads:{5}]", new object[]
	{
		base.GetType().Name,
		this.minVersion,
		this.maxVersion,
		this.PreferredWidth,
		this.Duration.TotalSeconds,
		string.Join<string>(",", this.Holder.Select((AdHolder x) => x.ToString()))
	});
        }

        /// <summary>
        /// Hashes the path as stored, case-sensitively, whereas Comparer hashes the lower-cased
        /// path. Because FilePath has a setter, this hash changes whenever the path changes.
        /// </summary>
        public override int GetHashCode()
        {
            return this.FilePath.GetHashCode();
        }

        /// <summary>
        /// The same instance is always a match. Otherwise only an object of exactly type Ad, not a
        /// subclass, can match, and only when both ads name the same holders and the running plugin
        /// version lies within this ad's minimum and maximum. File paths and the other ad's version
        /// range play no part.
        /// </summary>
        private bool IsSameAd(Ad other)
        {
            bool result;
            if (other == this)
            {
                result = true;
            }
            else
            {
                if (other == null || other.GetType() != typeof(Ad))
                {
                    result = false;
                }
                else
                {
                    Ad.AdState state;
                    state.owner = other;
                    // A malformed PluginProperties.Version string makes the Version constructor
                    // throw.
                    state.configuredVersion = new Version(ValbeZa.Plugins.PluginProperties.Version);
                    result = (this.HasSameHolders(ref state) && this.minVersion <= state.configuredVersion && state.configuredVersion <= this.maxVersion);
                }
            }
            return result;
        }

        /// <summary>
        /// The counts must be equal, and each of this ad's holders must appear in the other's list.
        /// Membership is checked in one direction only, so duplicates matter only through the
        /// count: [A, A] against [A, B] passes, but [A, B] against [A, A] fails.
        /// </summary>
        private bool HasSameHolders(ref Ad.AdState state)
        {
            bool result;
            if (this.Holder.Count != state.owner.Holder.Count)
            {
                result = false;
            }
            else
            {
                foreach (AdHolder obj in this.Holder)
                {
                    bool flag = false;
                    foreach (AdHolder obj2 in state.owner.Holder)
                    {
                        if (obj.Equals(obj2))
                        {
                            flag = true;
                        }
                    }
                    if (!flag)
                    {
                        return false;
                    }
                }
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Equality for IAd sets and dictionaries, keyed on the file path without regard to case.
        /// </summary>
        public class Comparer : IEqualityComparer<IAd>
        {
            public bool Equals(IAd obj1, IAd obj2)
            {
                // The same instance is always equal; otherwise two ads are equal when their
                // file paths match, ignoring case.
                return obj1 == obj2 || (obj1 != null && obj2 != null && obj1.FilePath.ToLowerInvariant() == obj2.FilePath.ToLowerInvariant());
            }

            public int GetHashCode(IAd obj)
            {
                // Based on the file path, ignoring case, as Equals is.
                return obj.FilePath.ToLowerInvariant().GetHashCode();
            }
        }

        /// <summary>
        /// Bundles the other ad and the configured version for HasSameHolders, which takes it by
        /// ref.
        /// </summary>
        private struct AdState
        {
            public Version configuredVersion;

            public Ad owner;
        }
    }
}
