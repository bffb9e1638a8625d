using System.Diagnostics;
using System.IO;

namespace ValbeZa.TordeLin.Wrapper
{
    internal static class ProcessExtensions
    {
        /// <summary>
        /// The process that started this one (its parent id from /proc), or null when it is gone or
        /// can't be read.
        /// </summary>
        public static Process GetParent(this Process process)
        {
            try
            {
                var stat = File.ReadAllText("/proc/" + process.Id + "/stat");
                // "pid (name) state ppid ...": the name may hold spaces, so fields are counted after ')'.
                var fields = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ');
                return Process.GetProcessById(int.Parse(fields[1]));
            }
            catch
            {
                return null;
            }
        }
    }
}
