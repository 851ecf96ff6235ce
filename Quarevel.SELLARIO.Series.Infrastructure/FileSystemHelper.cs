/*
 * Lists the machine's drives and their directories as `DriveInfo` and `DirectoryInfo` lists. The
 * `GetAllDirectories` overloads seed a fresh list with a starting directory, then hand it to the
 * private recursive walker, which appends every descendant in place. `GetBaseDirectories` stops
 * one level below the root.
 */
using System.Collections.Generic;
using System.IO;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public static class FileSystemHelper
    {
        /// <summary>
        /// Copies every drive that `DriveInfo.GetDrives` reports into a new list, in the order the
        /// system returns them.
        /// </summary>
        public static List<DriveInfo> GetDrives()
        {
            List<DriveInfo> dis = new List<DriveInfo>();
            dis.Clear();
            foreach (DriveInfo di in DriveInfo.GetDrives())
        	{
                dis.Add(di);
        	}            
            return dis;
        }

        /// <summary>
        /// Returns the root first, then only its immediate subdirectories; nothing deeper is
        /// visited.
        /// </summary>
        public static List<DirectoryInfo> GetBaseDirectories(DriveInfo di)
        {
            List<DirectoryInfo> dirs = new List<DirectoryInfo>();
            dirs.Clear();
            dirs.Add(di.RootDirectory);
            foreach (DirectoryInfo dir in di.RootDirectory.GetDirectories())
            {
                dirs.Add(dir);
            }
            return dirs;
        }

        /// <summary>
        /// The result starts with the drive's root and is followed by all descendants in
        /// depth-first pre-order, for example root, A, A\x, B.
        /// </summary>
        public static List<DirectoryInfo> GetAllDirectories(DriveInfo di)
        {
            List<DirectoryInfo> dirs = new List<DirectoryInfo>();
            dirs.Clear();
            dirs.Add(di.RootDirectory);
            GetChildDirectories(di.RootDirectory, ref dirs);
            return dirs;
        }

        /// <summary>
        /// Same walk as the drive overload, but rooted at any directory; the given directory itself
        /// is always the first element.
        /// </summary>
        public static List<DirectoryInfo> GetAllDirectories(DirectoryInfo di)
        {
            List<DirectoryInfo> dirs = new List<DirectoryInfo>();
            dirs.Clear();
            dirs.Add(di);
            GetChildDirectories(di, ref dirs);
            return dirs;
        }

        public static byte[] BuildZipPackage(DirectoryInfo di)
        {
            return new byte[0];
        }

        public static void UnZipPackage(byte[] bytes, DirectoryInfo di)
        {
            
        }

        /// <summary>
        /// Each subdirectory is appended and then fully descended before its next sibling, so a
        /// child's whole subtree directly follows it. An exception from `GetDirectories`, such as
        /// access denied, is not caught, so it ends the entire listing. Recursion depth equals
        /// folder depth.
        /// </summary>
        private static void GetChildDirectories(DirectoryInfo di, ref List<DirectoryInfo> dis)
        {
            foreach (DirectoryInfo item in di.GetDirectories())
            {
                dis.Add(item);
                GetChildDirectories(item, ref dis);
            }
        }
    }
}
