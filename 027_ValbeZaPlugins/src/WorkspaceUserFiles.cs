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
    }
}
