using System;
using System.IO;

using Object = System.Object;
using System.Runtime.InteropServices;
using System.Text;

namespace MelveTor.Tools
{
   public static class FileTools
    {
      /// <summary>
      /// Returns 0 on success and writes the remote name of a mapped drive such as "X:" into
      /// remoteName. length is the buffer size in characters and is passed by reference.
      /// </summary>
      [DllImport("mpr.dll", EntryPoint = "WNetGetConnection", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int WNetGetConnection([MarshalAs(UnmanagedType.LPTStr)] string localName, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder remoteName, ref int length);
      [DllImport("kernel32.dll", EntryPoint = "GetDriveType", CharSet = CharSet.Auto)]
        public static extern int GetDriveType(string lpRootPathName);

      /// <summary>
      /// Does nothing when the file does not exist. The read-only flag is cleared first because
      /// File.Delete refuses read-only files. A failure to clear is swallowed, and the Delete below
      /// then throws.
      /// </summary>
      public static void DeleteFileAndRemoveReadOnly(String fileName)
      {
         if (!File.Exists(fileName))
            return;

         //if it is a read only file then change it.
         FileInfo myFileInfo = new FileInfo(fileName);
         if (myFileInfo != null && myFileInfo.IsReadOnly)
         {
            try
            {
               myFileInfo.IsReadOnly = false;
            }
            catch (Exception)
            {
            }
         }

         File.Delete(fileName);
      }

      public static string GetUNCPath(string originalPath)
      {
         StringBuilder sb = new StringBuilder(512);
         int size = sb.Capacity;

         // look for the {LETTER}: combination ...
         try
         {
            // "X:" becomes "X:\" so the drive check below and GetPathRoot treat it as a drive
            // root.
            if (originalPath.Length == 2 && originalPath[1] == ':')
            {
               // add trailing '\'
               originalPath += "\\";
            }
            if (originalPath.Length > 2 && originalPath[1] == ':')
            {
               char c = originalPath[0];
               // Only letter drives are looked up. Any other path, an unmapped drive, or any
               // exception returns the path unchanged.
               if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))
               {
                  // valid drive specified ...  
                  int error = WNetGetConnection(originalPath.Substring(0, 2), sb, ref size);
                  if (error == 0)
                  {
                     DirectoryInfo dir = new DirectoryInfo(originalPath);

                     // Keeps only the part after the root, so "X:\docs\a.txt" gives "docs\a.txt",
                     // which is then appended to the remote name.
                     string path = Path.GetFullPath(originalPath)
                         .Substring(Path.GetPathRoot(originalPath).Length);

                     return Path.Combine(sb.ToString().TrimEnd(), path);
                  }
               }
            }
         }
         catch { }

         return originalPath;
      }

      public static bool IsPathLocal(string path)
      {
         return IsPathOnDriveType(path, DriveType.Localdisk);
      }

      /// <summary>
      /// Compares GetDriveType for the path's root with the enum value, so DriveType values must
      /// stay equal to the codes GetDriveType returns.
      /// </summary>
      public static bool IsPathOnDriveType(string path, DriveType driveType)
      {
         string pathRoot = Path.GetPathRoot(path);
         if (GetDriveType(pathRoot) == (int)driveType)
            return true;

         return false;
      }

      /// <summary>
      /// Null parts count as empty, so either argument may be null.
      /// </summary>
      public static string CreateFullPath(string directory, string filename)
      {
         if (directory == null)
            directory = String.Empty;

         if (filename == null)
            filename = String.Empty;

         return Path.Combine(directory, filename);
      }

      public enum DriveType
    {
            /// <summary>
            /// For more information see: http://msdn.microsoft.com/en-us/library/aa364939.aspx
            /// </summary>
        Unknown = 0,
            /// <summary>
            /// The root path is invalid, for example, there is no volume is mounted at the specified path.
            /// </summary>
        NoRoot = 1,
            /// <summary>
            /// The drive has removable media; for example, a floppy drive, thumb drive, or flash card reader.
            /// </summary>
        Removable = 2,
            /// <summary>
            /// The drive has fixed media; for example, a hard disk drive.
            /// </summary>
        Localdisk = 3,
            /// <summary>
            /// The drive is a remote (network) drive.
            /// </summary>
        Network = 4,
            /// <summary>
            /// The drive is a CD-ROM drive.
            /// </summary>
        CD = 5,
            /// <summary>
            /// The drive is a RAM disk.
            /// </summary>
        RAMDrive = 6
    }
   }
}
