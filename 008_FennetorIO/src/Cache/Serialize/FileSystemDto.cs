/*
 * Protobuf contract that carries one file system's cache database instance as field 1;
 * deserialization can use the parameterless constructor and private setter.
 */
using Fennetor.IO;
using EvidenceCenter.Database.Sqlite;
using ProtoBuf;

namespace Fennetor.IO.Cache.Serialize
{
    [ProtoContract]
    public sealed class FileSystemDto
    {
        [ProtoMember(1, Name="DbInstance")]
        public FsDatabaseInstance DbInstance { get; private set; }
        
        public FileSystemDto()
        {
        }

        public FileSystemDto(FsDatabaseInstance dbInstance)
        {
            DbInstance = dbInstance;
        }
    }
}
