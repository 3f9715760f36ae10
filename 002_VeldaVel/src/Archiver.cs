using System.Runtime.InteropServices;
using Ionic.Zip;

namespace VeldaVel
{
    /// <summary>
    /// AutoDual exposes the class's methods to COM clients through a dual interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Archiver
    {
        public Archiver()
        {
        }

        /// <summary>
        /// Returns false on any failure and never throws, since COM callers get only the bool.
        /// </summary>
        public bool ZipFolder(string zipFileName, string sourceDirectory, string targetDirectory)
        {
            try
            {
                // The ZipFile is disposed even when it fails; Save writes the archive, and a failure
                // in AddDirectory or Save lands in the catch below.
                using (ZipFile zip = new ZipFile())
                {
                    zip.AddDirectory(sourceDirectory, targetDirectory); // addds all folders/files and subfolfers
                    zip.Save(zipFileName); // save the zip
                }
            }
            catch
            {
                // not much to do if an exception occurs
                return false;
            }
            return true;
        }
    }
}
