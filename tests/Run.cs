using System;
using System.Diagnostics;
using System.IO;

static class Run
{
    // Starts a program of the build under mono, as its users do, and returns its exit code and output.
    public static (int, string) Mono(string exe, string args, string workDir = null, string registry = null)
    {
        var info = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe) + " " + args)
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            WorkingDirectory = workDir ?? Environment.CurrentDirectory,
        };
        if (registry != null)
            info.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
        using (var p = Process.Start(info))
        {
            var output = p.StandardOutput.ReadToEnd().Trim();
            p.WaitForExit();
            return (p.ExitCode, output);
        }
    }
}
