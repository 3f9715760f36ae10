/*
 * Counts running processes named by the first argument, prints the count and returns it as the
 * process exit code.
 */
using System;
using System.Diagnostics;


namespace CheckProcess
{
    class Program
    {
        public static int Main( string[] args )
        {
            if (args.Length == 0) {
                Console.WriteLine("No arguments specified");
				// Exits with 0, the same code as when no matching process is found.
				return 0;
            }

            string proc_name = args[0].ToLower().Trim();

            int proc_count = Process.GetProcessesByName(proc_name).Length;

            Console.WriteLine("Found " + proc_count + " " + proc_name + " process(es)");
            Environment.ExitCode = proc_count;

            return proc_count;
        }



    }
}
