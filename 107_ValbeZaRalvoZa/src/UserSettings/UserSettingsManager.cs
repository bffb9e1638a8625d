using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace ValbeZa.UserSettings
{
    /// <summary>
    /// A trader challenge login kept on this computer: its user name and password, DES-encrypted with the
    /// application user's id.
    /// </summary>
    public class UserSetting
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public DateTime DateCreated { get; set; }
    }

    public class UserSettingCollection
    {
        public List<UserSetting> Items { get; } = new List<UserSetting>();

        public int Count => Items.Count;
    }

    /// <summary>
    /// The logins of the user directory's TraderChallengeUsers.json (a JSON list of UserSetting).
    /// </summary>
    public static class UserSettingsManager
    {
        public const string FileName = "TraderChallengeUsers.json";

        public static UserSettingCollection Users { get; private set; } = new UserSettingCollection();

        public static void Load(string userDirectory)
        {
            var users = new UserSettingCollection();
            var file = Path.Combine(userDirectory ?? string.Empty, FileName);
            if (File.Exists(file))
                users.Items.AddRange(JsonConvert.DeserializeObject<List<UserSetting>>(File.ReadAllText(file)) ?? new List<UserSetting>());
            Users = users;
        }
    }
}
