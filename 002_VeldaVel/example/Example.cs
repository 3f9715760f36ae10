using System;

namespace VeldaVel
{
    /// <summary>
    /// Plays the part of a COM client: Example ZIP SOURCE_DIRECTORY TARGET_DIRECTORY prints what
    /// Archiver.ZipFolder returns.
    /// </summary>
    class Example
    {
        static void Main(string[] args)
        {
            Console.WriteLine(new Archiver().ZipFolder(args[0], args[1], args[2]));
        }
    }
}
