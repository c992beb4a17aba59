CREATE TABLE DbVersion (Major INTEGER, Minor INTEGER, Build INTEGER);
CREATE TABLE fennetor_unique_key (TName TEXT PRIMARY KEY, MaxId INTEGER);
CREATE TABLE TimeStamp (Id INTEGER PRIMARY KEY, DbGroup INTEGER, Timestamp INTEGER);
CREATE TABLE RemoteAcquisitionResult (Id INTEGER PRIMARY KEY, RemoteConnectedClientId INTEGER, AcquisitionStatus INTEGER, RemoteAcquisitionType INTEGER, AcquisitionType INTEGER, SourceDrive, IsPhysical BOOLEAN, DestinationImageFilePath, LocalFolderPath, HashType INTEGER, SplitPartSizeBytes INTEGER, HashAndVerifyOutput BOOLEAN, ImageFormat INTEGER, SplitOutput BOOLEAN, IsStartImagingImmediately BOOLEAN, StartImagingTime DATETIME, IsUploadImageImmediately BOOLEAN, StartUploadTime DATETIME);
CREATE TABLE RemoteConnectedClient (Id INTEGER PRIMARY KEY, Path TEXT, MachineName TEXT, Domain TEXT, Guid GUID, ClientIp TEXT, ClientPort TEXT, OsPlatform INTEGER, TempFolder TEXT, LastAcquisitionTime DATETIME, LastAcquisitionStatus INTEGER, Description, InventoryNumber, Location, GroupLabel, Color, AgentVersion TEXT, IsOnline BOOLEAN, LastConnectedTime DATETIME, HardwareId TEXT, IsTraceEnabled BOOLEAN);
INSERT INTO DbVersion (Major, Minor, Build) VALUES (10, 0, 4790);
