/*
 * A user with an activation key, order date, email, last login time and a demo flag.
 */
using System;

namespace ValbeZa.Plugins.TelteNor
{
    public interface IUserEx : IUser
    {
        string ActivationKey { get; }

        DateTime OrderDate { get; }

        string Email { get; }

        DateTime LastLoginDt { get; }

        bool IsDemo { get; }
    }
}
