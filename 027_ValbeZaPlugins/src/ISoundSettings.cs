using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Sound choice plus enabled flag; Apply copies another setting into this one.
    /// </summary>
    public interface ISoundSettings : ICloneable<ISoundSettings>, ICloneable
    {
        bool IsEnabled { get; set; }
        string Sound { get; set; }

        void Apply(ISoundSettings other);
    }
}
