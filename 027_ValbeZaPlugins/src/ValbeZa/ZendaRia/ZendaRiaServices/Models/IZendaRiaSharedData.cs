using System;
using ValbeZa.Plugins.ZendaRia.Models;

namespace ValbeZa.ZendaRia.ZendaRiaServices.Models
{
    /// <summary>
    /// Adds post, owner, approval and hash details to the model identifier.
    /// </summary>
    public interface IZendaRiaSharedData : IZendaRiaModel
    {
        long PostId { get; }
        string Name { get; }
        IZendaRiaProfile Owner { get; }
        DateTime CreateTime { get; }
        bool IsApproved { get; }
        string Hash { get; }
    }
}
