/*
 * A profile with a numeric id, two names and an IZendaRiaPhoto picture.
 */
namespace ValbeZa.Plugins.ZendaRia.Models
{
    public interface IZendaRiaProfile
    {
        long Id { get; }
        string Name { get; }
        string SystemName { get; }

        IZendaRiaPhoto Picture { get; }
    }
}
