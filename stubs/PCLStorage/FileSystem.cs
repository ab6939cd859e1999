// Stand-in for the PCLStorage package, which is not served here: the app's file storage, as real
// files in this machine's local application data folder.
using System;
using System.IO;

namespace PCLStorage
{
    public sealed class FileSystem
    {
        private FileSystem()
        {
        }

        public static FileSystem Current { get; } = new FileSystem();

        // The folder is looked up on each call (on Linux it follows XDG_DATA_HOME) and created if
        // it is missing.
        public IFolder LocalStorage
        {
            get
            {
                var path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                if (string.IsNullOrEmpty(path))
                {
                    throw new InvalidOperationException("This machine has no local application data folder.");
                }

                Directory.CreateDirectory(path);
                return new FileSystemFolder(path);
            }
        }
    }
}
