/*
 * Collects the file paths under a folder into a list, walking every subfolder recursively when
 * asked.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TestGame01.io {
    /// <summary>
    /// File iterator
    /// </summary>
    public class ListFiles {
        /// <summary>
        /// Add all files in folder to list
        /// </summary>
        /// <param name="Root">Folder</param>
        /// <param name="SubFolders">Include all subfolders</param>
        public List<string> GetFileList(string Root , Boolean SubFolders) {
            List<string> Files = new List<string>();

            try {
                String[] FileList = Directory.GetFiles(Root);
                String[] DirList = Directory.GetDirectories(Root);

                // Files directly in Root come first, in the order Directory.GetFiles returns them,
                // then each subfolder's files, depth-first.
                for (int iFileList = 0; iFileList < FileList.Length; iFileList++) {
                    Files.Add(FileList[iFileList].ToString());
                }

                if (SubFolders) {
                    for (int iDirList = 0; iDirList < DirList.Length; iDirList++) {
                        Files.AddRange(GetFileList(DirList[iDirList], SubFolders));
                    }
                }

            } catch (Exception ex) {
                // Errors from the directory calls, such as a missing folder or denied access,
                // reach the caller, so no partial list is returned.
                throw ex;
            }

            return Files;
        }

    }
}
