/*
 * Keeps an ordered list of search directories and looks files up in them. For a single file the
 * first match wins, while a pattern collects every match. Directories can be added as full paths,
 * as given, or resolved against a root, and each argument may hold several entries separated by
 * semicolons.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;

namespace Galbemex.Core.v2.IO
{
    public class FileLocator
    {

        /// <summary>
        /// Insertion order is search order, and duplicate entries are kept.
        /// </summary>
        LinkedList<string> m_directories = new LinkedList<string>();

        public FileLocator(params string[] dirs)
        {
            foreach (string dir in dirs) AddDirs(dir);
        }

        public FileLocator(IEnumerable<string> dirs)
        {
            foreach (string dir in dirs) AddDirs(dir);
        }

        /// <summary>
        /// Returns the number of entries added, empty segments included, so "a;;b" adds three. The
        /// constructors use this method, so their directories also pass through
        /// FilePath.ConvertToFullPath.
        /// </summary>
        public int AddDirs(params string[] dirsArr)
		{
			int returnValue = 0;
			foreach (string dirs in dirsArr)
			{
				string[] dirArr = dirs.Split(';');
				foreach (string dir in dirArr) m_directories.AddLast(FilePath.ConvertToFullPath(dir));
				returnValue += dirArr.Length;
			}
			return returnValue;
		}

        public int AddRelativeDirs(params string[] dirsArr)
        {
            int returnValue = 0;
            foreach (string dirs in dirsArr)
            {
                string[] dirArr = dirs.Split(';');
                foreach (string dir in dirArr) m_directories.AddLast(dir);
                returnValue += dirArr.Length;
            }
            return returnValue;
        }

        public int AddRootedDirs(string rootDirectory, params string[] dirsArr)
        {
            int returnValue = 0;
            foreach (string dirs in dirsArr)
            {
                string[] dirArr = dirs.Split(';');
                foreach (string dir in dirArr) m_directories.AddLast(FilePath.GetAbsolutePath(rootDirectory,dir));
                returnValue += dirArr.Length;
            }
            return returnValue;
        }


        public string[] FindAllFiles(string fileName)
        {
            List<string> files = new List<string>();
            foreach (string path in m_directories)
            {
                // Missing directories are skipped so that a stale entry does not make
                // Directory.GetFiles throw.
                if (!Directory.Exists(path))
                {
                    continue;
                }

                // fileName is a search pattern, so wildcards such as "*.xml" match several files.
                // A directory listed twice contributes its matches twice.
                string[] matchingFiles = Directory.GetFiles(path, fileName);
                foreach (string matchingFile in matchingFiles) files.Add(matchingFile);
            }
            return files.ToArray();
        }

        public string FindFile(string fileName)
        {
            // Returns the first existing file in list order, or null when no directory holds it.
            foreach (string dir in m_directories)
            {
                string filePath = Path.Combine(dir, fileName);
                if (File.Exists(filePath)) return filePath;
            }
            return null;
        }
	}
}
