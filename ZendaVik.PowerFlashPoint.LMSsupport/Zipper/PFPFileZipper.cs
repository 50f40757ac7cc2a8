/*
 * Collects pairs of disk paths and in-archive entry names, then writes them into one zip archive
 * with an optional password. Callers queue entries with AddFile or AddFromFolderRecursive, which
 * walks a directory tree and forms each entry name by cutting a fixed prefix length off the disk
 * path. ZipFiles then writes the queued pairs in order and empties both lists. The two lists are
 * parallel, so index i in one matches index i in the other.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
namespace ZendaVik.PowerFlashPoint.Zipper
{
    public class PFPFileZipper
    {

        List<string> lstFiles = new List<string>();
        List<string> lstTargetPath = new List<string>();


        public int GetFileCount(){
            return lstFiles.Count;
        }
        public string GetTargetPath(int index)
        {
            return lstTargetPath[index];
        }

        public void AddFile(string fullPath, string targetPath)
        {
            // An empty or null target falls back to the bare file name. A target that is already
            // queued is skipped without notice, so the first file added under a name wins.
            if (targetPath == string.Empty || targetPath == null)
            {
                targetPath = Path.GetFileName(fullPath);
            }

            if (!lstTargetPath.Contains(targetPath)) { 
                lstFiles.Add(fullPath);
                lstTargetPath.Add(targetPath);
            }
        }

        public void AddFromFolderRecursive(string folderPath, bool createRootFolder)
        {
            int trimLength;
            // For folder C:\data\site, the parent C:\data has length 7, so the trim is 8 and
            // C:\data\site\a.txt becomes site\a.txt. Without a root folder the trim is 12, giving
            // \a.txt.
            if (createRootFolder)
                trimLength = Directory.GetParent(folderPath).ToString().Length + 1;
            else
                trimLength = folderPath.Length;
            GenerateFileList(folderPath, trimLength);
        }

        public void Clear()
        {
            lstFiles.Clear();
            lstTargetPath.Clear();
        }

        public void ZipFiles(string outputFullPath, string password)
        {

            // Closing the zip stream closes the archive file too, also when a source file fails.
            using (ZipOutputStream zipStream = new ZipOutputStream(File.Create(outputFullPath)))
            {
                if (password != null && password != String.Empty)
                {
                    zipStream.Password = password;
                }
                zipStream.SetLevel(9);
                zipStream.UseZip64 = UseZip64.Off;
                for (int i = 0; i < lstFiles.Count; i++)
                {
                    ZipEntry entry = new ZipEntry(ZipEntry.CleanName(lstTargetPath[i]));
                    zipStream.PutNextEntry(entry);
                    // Paths ending in "/" are directory markers from GenerateFileList, so they get
                    // an entry but no data.
                    if (!lstFiles[i].EndsWith("/"))
                    {
                        using (FileStream fs = File.OpenRead(lstFiles[i]))
                        {
                            byte[] fileBytes = new byte[fs.Length];
                            fs.Read(fileBytes, 0, fileBytes.Length);
                            zipStream.Write(fileBytes, 0, fileBytes.Length);
                        }
                    }
                }
                zipStream.Finish();
            }
            Clear();
        }

        private void GenerateFileList(string Dir, int trimLength)
        {
            bool Empty = true;
            foreach (string f in Directory.GetFiles(Dir))
            {
                AddFile(f, f.Remove(0, trimLength));
                Empty = false;
            }

            // A folder with no files and no subfolders is kept as a directory entry with a
            // trailing slash.
            if (Empty && Directory.GetDirectories(Dir).Length == 0)
            {
                AddFile(Dir+"/", Dir.Remove(0,trimLength) + "/");
            }

            foreach (string dir in Directory.GetDirectories(Dir))
            {
                GenerateFileList(dir, trimLength);
            }
        }
    }
}
