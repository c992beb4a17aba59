/*
 * Holds a file system handle and a walk flag together, both set once by the constructor and
 * read-only afterward.
 */
using Fennetor.IO.Handles;

namespace Fennetor.IO.Cache {
    public class FileInfoDtoParams {
        private readonly IFileSystem _fileSystem;
        private readonly FileWalkFlagEnum _walkFlag;
        public IFileSystem FileSystem => _fileSystem;
        public FileWalkFlagEnum WalkFlag => _walkFlag;
        
        /// <summary>
        /// Stores both arguments as given, with no checks.
        /// </summary>
        public FileInfoDtoParams(IFileSystem fileSystem, FileWalkFlagEnum walkFlag) {
            _fileSystem = fileSystem;
            _walkFlag = walkFlag;
        }
    }
}
