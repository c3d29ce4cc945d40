/*
 * Gets library names from a COM application that is created by CLSID. Each method makes a fresh
 * instance and releases it in a finally block, so LibraryApplication refers to a released object
 * once a call returns.
 */
using System;
using System.Runtime.InteropServices;

namespace dspcbLibList
{
    public class LibraryNameReader
    {
        public static dspcb.Application LibraryApplication { get; private set; }

        public static string getlib(short libType)
        {
            string libraryPath;
            string libraryNames = null;
            LibraryApplication = (dspcb.Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("F5418E19-F82F-4F31-8465-E960D11A3958")));
            try
            {
                libraryPath = LibraryApplication.GetFirstLibraryName(libType);
                
                // An empty string from the application ends the list.
                for (; libraryPath != ""; libraryPath = LibraryApplication.GetNextLibraryName(libType))
                {
                    // The search starts at Length-2, so a trailing backslash is skipped.
                    // "C:\Libs\Parts.lib" gives "Parts.lib", "C:\Libs\Parts\" gives "Parts\", and
                    // a path with no backslash is kept whole.
                    libraryNames = libraryNames + "/" + libraryPath.Substring(libraryPath.LastIndexOf("\\", libraryPath.Length - 2) + 1);
                }
            }
            finally
            {
                Marshal.FinalReleaseComObject(LibraryApplication);
            }
            // Null means no names came back, so the method returns an empty string.
            if (libraryNames == null)
            {
                return "";
            }
            // Drops the leading separator: "/A/B" becomes "A/B".
            return libraryNames.Substring(1);
            
        }

        public static string geterror()
        {
            LibraryApplication = (dspcb.Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("F5418E19-F82F-4F31-8465-E960D11A3958")));
            string error;
            try
            {
                // The string is read before the instance is released.
                error = LibraryApplication.GetLastErrorString();
            }
            finally
            {
                Marshal.FinalReleaseComObject(LibraryApplication);
            }
            return error;
        }
    }
}
