// Stand-in for the PCLStorage package, which is not served here: a file, and a file of this
// machine's file system.
using System;
using System.IO;
using System.Threading.Tasks;

namespace PCLStorage
{
    public enum FileAccess
    {
        Read,
        ReadAndWrite
    }

    /// <summary>
    /// Unlike PCLStorage's IFile, which also has Name, Path, delete, rename and move, this stub
    /// declares only OpenAsync.
    /// </summary>
    public interface IFile
    {
        Task<Stream> OpenAsync(FileAccess fileAccess);
    }

    internal class FileSystemFile : IFile
    {
        private readonly string _path;

        public FileSystemFile(string path)
        {
            this._path = path;
        }

        public Task<Stream> OpenAsync(FileAccess fileAccess)
        {
            System.IO.FileAccess access;
            switch (fileAccess)
            {
                case FileAccess.Read:
                    access = System.IO.FileAccess.Read;
                    break;
                case FileAccess.ReadAndWrite:
                    access = System.IO.FileAccess.ReadWrite;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(fileAccess));
            }

            return Task.FromResult<Stream>(new FileStream(this._path, FileMode.Open, access));
        }
    }
}
