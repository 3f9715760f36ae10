/*
 * Builds a temporary folder holding a top-level file and a nested file, zips it with
 * Archiver.ZipFolder under a target prefix, and reads the archive back to check each entry's path
 * and content. It then checks that a source folder that does not exist makes ZipFolder return
 * false.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using VeldaVel;
using Xunit;

public class ArchiverTest
{
    [Fact]
    public void ZipsAFolderUnderTheTargetPath()
    {
        var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        var source = Path.Combine(dir, "source");
        Directory.CreateDirectory(Path.Combine(source, "sub"));
        File.WriteAllText(Path.Combine(source, "a.txt"), "top");
        File.WriteAllText(Path.Combine(source, "sub", "b.txt"), "nested");
        var zip = Path.Combine(dir, "out.zip");

        Assert.True(new Archiver().ZipFolder(zip, source, "target"));
        using (var archive = ZipFile.OpenRead(zip))
        {
            // Entries with an empty Name are directory entries, so only files are kept, keyed by
            // full path such as target/sub/b.txt.
            var files = archive.Entries.Where(e => e.Name != "")
                .ToDictionary(e => e.FullName, e => new StreamReader(e.Open()).ReadToEnd());
            Assert.Equal("top", files["target/a.txt"]);
            Assert.Equal("nested", files["target/sub/b.txt"]);
        }
        Assert.False(new Archiver().ZipFolder(Path.Combine(dir, "no.zip"), Path.Combine(dir, "missing"), "target"));
        Directory.Delete(dir, true);
    }
}
