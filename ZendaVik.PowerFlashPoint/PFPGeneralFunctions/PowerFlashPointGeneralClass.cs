using System.IO;

namespace ZendaVik.PowerFlashPoint.PFPGeneralFunctions
{
    /// <summary>
    /// Helpers shared by the PowerFlashPoint parts.
    /// </summary>
    public static class PowerFlashPointGeneralClass
    {
        /// <summary>
        /// Gets the working folder of the SDK: the system temp path plus "PowerFlashPoint\", e.g.
        /// "C:\Temp\PowerFlashPoint\". Every temp file of a conversion lives under it.
        /// </summary>
        /// <param name="tempFolder">Receives the folder path, ending with a separator.</param>
        public static void GetPFPTempFolder(ref string tempFolder)
        {
            // GetTempPath always ends with a separator.
            tempFolder = Path.GetTempPath() + @"PowerFlashPoint\";
        }
    }
}
