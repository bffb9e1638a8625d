/*
 * Maps a classification id to its name, as listed by IEconobNewsClassificationsDesc.
 */
namespace ValbeZa.Plugins.TelteNor.Econob
{
    public interface IEconobNewsClassificationDesc
    {
        int Id { get; }

        string Name { get; }
    }
}
