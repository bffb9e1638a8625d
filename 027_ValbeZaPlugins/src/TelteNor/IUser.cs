/*
 * A minimal user, with a numeric id and a display name; IUserEx extends it.
 */
namespace ValbeZa.Plugins.TelteNor
{
    public interface IUser
    {
        long Id { get; }

        string DisplayName { get; }

    }
}
