/*
 * Copies a directory tree recursively, overwriting files that already exist, and empties a
 * directory while keeping the directory itself.
 */
using System;
using System.IO;

namespace CyteRel.Works.Core
{
	public static class FolderUtil
	{
		public static void CopyDirectory(string source, string destination)
		{
			// A trailing separator lets names be joined below by plain string concatenation.
			if (destination[destination.Length-1] != Path.DirectorySeparatorChar)
			    destination += Path.DirectorySeparatorChar;
			if (!Directory.Exists(destination))
			    Directory.CreateDirectory(destination);
			string[] dirList = Directory.GetDirectories(source);
			string[] fileList = Directory.GetFiles(source);
			for (int i = 0; i < dirList.Length; i += 1)
			{
				// Skips a subfolder whose path occurs inside the destination path, so copying into
				// a folder nested in the source does not copy the copy.
				if (!destination.Contains(dirList[i]))
				    CopyDirectory(dirList[i], destination + Path.GetFileName(dirList[i]));
			}
			for (int i = 0; i < fileList.Length; i += 1)
				File.Copy(fileList[i], destination + Path.GetFileName(fileList[i]), true);
		}

		public static void ClearDirectory(DirectoryInfo directory)
		{
			foreach (var subDir in directory.GetDirectories())
				subDir.Delete(true);
			foreach (var file in directory.GetFiles())
				file.Delete();
		}
	}
}
