/*
 * Walks a registry key depth-first, testing each String or ExpandString value against the pattern
 * case-insensitively and appending values not already in the caller's list. Sub-keys are searched
 * recursively, and errors while reading a key are swallowed, so an unreadable branch is skipped
 * instead of stopping the search.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace EXDRemovalTool
{
    class RegistrySearcher
    {
        public static void Search(RegistryKey root, string pattern, List<string> matches)
        {
            try
            {
                foreach (var value in root.GetValueNames())
                {
                    if (root.GetValueKind(value) == RegistryValueKind.String ||
                        root.GetValueKind(value) == RegistryValueKind.ExpandString)
                    {
                        // For ExpandString values GetValue returns the text with environment
                        // variables expanded, so the pattern is tested against the expanded path.
                        var str = (string)root.GetValue(value, "");
                        if (Regex.IsMatch(str, pattern, RegexOptions.IgnoreCase) && !matches.Contains(str))
                        {
                            matches.Add(str);
                        }
                    }
                }
            }
            catch (Exception e)
            {

            }
            // A separate try means a failure while reading values still lets the sub-keys be
            // searched.
            try
            {
                foreach (var childName in root.GetSubKeyNames())
                {
                    try
                    {
                        // Each child is disposed once its subtree is done, so open handles never
                        // exceed the current depth.
                        using (var child = root.OpenSubKey(childName))
                            Search(child, pattern, matches);
                    }
                    catch (Exception e)
                    {

                    }
                }
            }
            catch (Exception e)
            {

            }
        }
    }
}
