// Stand-in for the Windows Installer COM automation types (the "WindowsInstaller.Installer" ProgID), a part of the
// Windows host that no registry serves: the members 108 calls. The COM class itself is the host's; where it is not
// registered (any machine but Windows), creating it fails as it would there without the installer service.
namespace WindowsInstaller
{
    public enum MsiOpenDatabaseMode
    {
        msiOpenDatabaseModeReadOnly = 0
    }

    public interface Installer
    {
        Database OpenDatabase(string DatabasePath, object OpenMode);
    }

    public interface Database
    {
        View OpenView(string Sql);
    }

    public interface View
    {
        void Execute(Record Params = null);
        Record Fetch();
        void Close();
    }

    public interface Record
    {
        string this[int Field] { get; }
    }
}
