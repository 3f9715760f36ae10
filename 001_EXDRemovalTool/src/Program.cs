/*
 * Builds a regular expression for drive-rooted .exd file paths, collects matching string values
 * from the registry, and deletes each listed file that exists. The command-line arguments become
 * the pattern, RegistrySearcher fills one shared list from HKEY_CLASSES_ROOT\TypeLib and then
 * HKEY_USERS, and the deletion loop consumes that list. Exceptions are swallowed, both per file
 * and for the whole run.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;

namespace EXDRemovalTool
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                var filter = "";
                string pattern;
                // With no arguments, any path that starts with a drive letter and ends in .exd
                // matches, case-insensitively.
                if (args.Length == 0)
                    pattern = @"^[a-zA-Z]:\\.*\.exd$";
                else
                {
                    foreach (var arg in args)
                    {
                        // Only dots are escaped, so "a.exd" adds "|(a\.exd)"; other regex
                        // characters in an argument keep their regex meaning.
                        filter += "|(" + arg.Replace(".", "\\.") + ")";
                    }
                    // Drops the leading "|" left by the first argument.
                    filter = filter.Substring(1);
                    if (args.Length > 1)
                        filter = "(" + filter + ")";
                    // For "a.exd b.exd" the pattern is ^[a-zA-Z]:\\(.*\\)?((a\.exd)|(b\.exd))$.
                    pattern = @"^[a-zA-Z]:\\(.*\\)?" + filter + "$";
                }

                Console.WriteLine($"Search pattern {pattern}");

                var matches = new List<string>();
                {
                    // The TypeLib key is opened read-only and closed after its search;
                    // Registry.Users is a predefined root and is searched directly.
                    var typeLib = Registry.ClassesRoot.OpenSubKey("TypeLib", false);
                    Console.WriteLine($"Searching {typeLib.Name}");
                    // Both searches append to the same list, and Search skips values already
                    // present, so a path found under both roots is handled once.
                    RegistrySearcher.Search(typeLib, pattern, matches);
                    typeLib.Close();
                    Console.WriteLine($"Searching {Registry.Users.Name}");
                    RegistrySearcher.Search(Registry.Users, pattern, matches);
                    Console.WriteLine($"{matches.Count} matches found");
                    foreach (var match in matches)
                    {
                        // A failure on one path ends only that iteration, so the remaining matches
                        // are still processed.
                        try
                        {
                            Console.WriteLine(match);
                            if (File.Exists(match))
                            {
                                File.Delete(match);
                                Console.WriteLine("File is removed.");
                            }
                            else
                                Console.WriteLine("File does not exists.");
                        }
                        catch (Exception e)
                        {

                        }
                    }
                }
            }
            catch (Exception e)
            {

            }
        }
    }
}
