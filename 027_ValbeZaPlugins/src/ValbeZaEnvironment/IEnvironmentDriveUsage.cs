/*
 * Drive queue readings for the drives of the data and user directories, plus an average.
 */
namespace ValbeZa.Plugins.ValbeZaEnvironment
{
    public interface IEnvironmentDriveUsage
    {
        float DataDirectoryDriveQueue { get; }

        float UserDirectoryDriveQueue { get; }

        float AvgDriveQueue { get; }
    }
}
