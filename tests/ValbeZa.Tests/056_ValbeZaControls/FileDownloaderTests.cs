using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Moq;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaControls
{
    public class FileDownloaderTests
    {
        [Fact]
        public void DownloadsIntoTheTempFileAndClosesItsFormWithOk()
        {
            var source = Path.Combine(Path.GetTempPath(), "valbeza-download-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(source, "bars 1 2 3");
            var previous = CoreInstanse.Current;
            CoreInstanse.SetCore(new Mock<ICore>().Object);
            try
            {
                // As on the program's UI thread, the download's completion is posted to this thread's
                // message loop, not to the test runner's worker threads.
                using (new TestThreadContext())
                using (var form = new Form())
                {
                    var downloader = new CtrFileDownloader { Description = "Downloading bars" };
                    form.Controls.Add(downloader);
                    form.Show();

                    downloader.DownloadFile(new Uri(source));
                    var watch = Stopwatch.StartNew();
                    while (form.DialogResult != DialogResult.OK && watch.ElapsedMilliseconds < 10000)
                        Application.DoEvents();

                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    Assert.Equal(Path.Combine(Path.GetTempPath(), "CtrFileDownloader.tmp"), downloader.TempFilePath);
                    Assert.Equal("bars 1 2 3", File.ReadAllText(downloader.TempFilePath));
                    File.Delete(downloader.TempFilePath);
                }
            }
            finally
            {
                CoreInstanse.SetCore(previous);
                File.Delete(source);
            }
        }
    }
}
