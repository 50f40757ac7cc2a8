using System.IO;
using Microsoft.Win32;


namespace ZendaVik.PowerFlashPoint.ProductManagement
{
    /// <summary>
    /// Represents the common helper class.
    /// </summary>
    public class Common
    {
        /// <summary>
        /// Gets the power flashpoint install path.
        /// </summary>
        /// <param name="installFolder">The install folder.</param>
        public static void GetPowerFlashPointInstallPath(ref string installFolder)
        {
            RegistryKey reg;
            reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\ZendaVik\\PowerFlashPoint");

            // If the key is missing, installFolder keeps the value the caller passed in.
            if (reg != null)
            {
                installFolder = (string)reg.GetValue("InstallFolder");
                if (!string.IsNullOrEmpty(installFolder))
                {
                    // Callers can join a file name straight onto the result, so a path without a
                    // trailing backslash gets one, e.g. "C:\Apps\PFP" becomes "C:\Apps\PFP\".
                    if (installFolder.Substring(installFolder.Length - 1) != @"\")
                        installFolder = installFolder + @"\";
                }
                reg.Close();

            }
        }
        /// <summary>
        /// Deletes the files in a folder.
        /// </summary>
        /// <param name="folderPath">The folder path.</param>
        public static void DeleteAllFilesInThisFolder(string folderPath)
        {
            // Only files directly in the folder are deleted; subfolders and their contents are
            // left in place.
            string[] files = Directory.GetFiles(folderPath);
            foreach (string filePath in files)
            {
                File.Delete(filePath);
            }
        }
    }
}
