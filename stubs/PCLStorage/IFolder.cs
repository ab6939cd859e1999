// Stand-in for the PCLStorage package, which is not served here: a folder, and a folder of this
// machine's file system.
using System;
using System.IO;
using System.Threading.Tasks;

namespace PCLStorage
{
    public enum CreationCollisionOption
    {
        ReplaceExisting
    }

    public interface IFolder
    {
        Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option);
    }

    internal class FileSystemFolder : IFolder
    {
        private readonly string _path;

        public FileSystemFolder(string path)
        {
            this._path = path;
        }

        public Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option)
        {
            if (option != CreationCollisionOption.ReplaceExisting)
            {
                throw new ArgumentOutOfRangeException(nameof(option));
            }

            var path = Path.Combine(this._path, desiredName);
            // FileMode.Create makes the file, or empties it when it exists.
            using (new FileStream(path, FileMode.Create, System.IO.FileAccess.Write))
            {
            }

            return Task.FromResult<IFile>(new FileSystemFile(path));
        }
    }
}
