using System.IO;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Small settings kept per workspace for the user: one text file each, in a folder named after the workspace
    /// under the user directory.
    /// </summary>
    public sealed class WorkspaceUserFiles
    {
        public void SaveSettingForCurrentWorkspaceUser(string workspaceName, string fileName, string value)
        {
            var directory = Path.Combine(Core.Instance.GetUserDirectory(), workspaceName ?? string.Empty);
            Directory.CreateDirectory(directory);
            File.WriteAllText(Path.Combine(directory, fileName), value);
        }

        /// <summary>
        /// A path in the temp folder named after the token type; numbered, it takes the first free number.
        /// </summary>
        public string CreateTempFileFromToken(System.Type token, bool numbered)
        {
            var name = Path.Combine(Path.GetTempPath(), token.Name);
            if (!numbered)
                return name + ".tmp";
            var i = 1;
            while (File.Exists(name + "_" + i + ".tmp"))
                i++;
            return name + "_" + i + ".tmp";
        }
    }
}
