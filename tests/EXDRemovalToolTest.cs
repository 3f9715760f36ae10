/*
 * Each test writes registry keys and empty files into a fresh temporary folder, runs
 * EXDRemovalTool.exe against both, and checks which files are gone and what was printed. Dispose
 * deletes the folder after every test.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

// Fills a Mono registry (key folders of values.xml) and a working folder, where a Windows path
// such as C:\T\a.exd is one file name, then runs the tool on them.
public class EXDRemovalToolTest : IDisposable
{
    readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

    /// <summary>
    /// Values are named v0, v1 and so on by position, and their data is written unescaped, so
    /// string-array data can carry its own string elements.
    /// </summary>
    void Key(string path, params (string type, string data)[] values)
    {
        var key = Directory.CreateDirectory(Path.Combine(dir, "registry", path)).FullName;
        File.WriteAllText(Path.Combine(key, "values.xml"), "<values>" + string.Concat(
            values.Select((v, i) => $"<value name=\"v{i}\" type=\"{v.type}\">{v.data}</value>")) + "</values>");
    }

    void Create(params string[] files) => files.ToList().ForEach(f => File.WriteAllText(Path.Combine(dir, f), ""));

    bool Exists(string file) => File.Exists(Path.Combine(dir, file));

    (int, string) Run(string args) => global::Run.Mono("EXDRemovalTool.exe", args, dir, Path.Combine(dir, "registry"));

    public void Dispose() => Directory.Delete(dir, true);

    [Fact]
    public void RemovesOnlyTheNamedFiles()
    {
        Key("ClassesRoot/typelib/{1}/1.0/0/win32", ("string", @"C:\T\a.exd"), ("string", @"C:\T\xa.exd"));
        Key("Users/s-1/software", ("string", @"C:\B.exd"), ("string", @"C:\T\c.exd"));
        Create(@"C:\T\a.exd", @"C:\T\xa.exd", @"C:\B.exd", @"C:\T\c.exd");

        // Arguments match whole file names regardless of case: a.exd removes C:\T\a.exd but not
        // xa.exd, and b.EXD removes C:\B.exd, wherever the key holding it sits.
        Run("a.exd b.EXD");

        Assert.False(Exists(@"C:\T\a.exd"));
        Assert.False(Exists(@"C:\B.exd"));
        Assert.True(Exists(@"C:\T\xa.exd"));
        Assert.True(Exists(@"C:\T\c.exd"));
    }

    [Fact]
    public void RemovesEveryDriveRootedExdFile()
    {
        Key("ClassesRoot/typelib/{1}/1.0", ("string", @"C:\T\missing.exd"));
        Key("Users/s-1/software", ("expand", @"C:\T\a.exd"), ("string", @"d:\b.exd"),
            ("string", @"\T\nodrive.exd"), ("string", @"C:\T\x.txt"));
        Key("Users/s-1/other", ("string-array", @"<string>C:\T\m.exd</string>"));
        Create(@"C:\T\a.exd", @"d:\b.exd", @"\T\nodrive.exd", @"C:\T\x.txt", @"C:\T\m.exd");

        // With no arguments, three values count as matches: a.exd from an expand value, d:\b.exd
        // with a lower-case drive, and the missing file. The path without a drive, the .txt file
        // and the string-array entry are left in place.
        var output = Run("").Item2;

        Assert.Contains("3 matches found", output);
        Assert.Contains(@"C:\T\missing.exd" + Environment.NewLine + "File does not exists.", output);
        Assert.False(Exists(@"C:\T\a.exd"));
        Assert.False(Exists(@"d:\b.exd"));
        Assert.True(Exists(@"\T\nodrive.exd"));
        Assert.True(Exists(@"C:\T\x.txt"));
        Assert.True(Exists(@"C:\T\m.exd"));
    }
}
