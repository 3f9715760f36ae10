/*
 * Starts three copies of sleep under a name unique to this process, then expects CheckProcess.exe
 * to report and return their count, and to reject an empty argument.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

public class CheckProcessTest
{
    [Fact]
    public void CountsProcessesOfAName()
    {
        var name = "chk" + Process.GetCurrentProcess().Id;
        var copy = Path.Combine(Path.GetTempPath(), name);
        File.Copy("/bin/sleep", copy, true);
        var sleepers = Enumerable.Range(0, 3).Select(i => Process.Start(copy, "60")).ToList();
        try
        {
            // The name is passed upper-cased, so the count has to match regardless of case.
            Assert.Equal((3, $"Found 3 {name} process(es)"), Run.Mono("CheckProcess.exe", name.ToUpper()));
            Assert.Equal((0, "No arguments specified"), Run.Mono("CheckProcess.exe", ""));
        }
        finally
        {
            sleepers.ForEach(p => p.Kill());
            File.Delete(copy);
        }
    }
}
