CREATE TABLE DbVersion (Major INTEGER, Minor INTEGER, Build INTEGER);
CREATE TABLE fennetor_unique_key (TName TEXT PRIMARY KEY, MaxId INTEGER);
CREATE TABLE TimeStamp (Id INTEGER PRIMARY KEY, DbGroup INTEGER, Timestamp INTEGER);
CREATE TABLE PostProcessorQueue (Id INTEGER PRIMARY KEY, KeyAbstractionId INTEGER, KeyAbstractionType INTEGER, AnalysisId GUID);
CREATE TABLE TaskManagerItems (Id INTEGER PRIMARY KEY, DiskId INTEGER, ProfileId INTEGER, TaskName, Guid, Priority INTEGER, LogFileName, StartTime DATETIME, ElapsedMilliseconds INTEGER, LastOperation, LastProgress INTEGER, TaskStatus INTEGER, ParentTaskId INTEGER, EnqueueTime DATETIME, UpdateTimestamp INTEGER, TaskType INTEGER, SerializedParameters, StartAtDate DATETIME, StartAtTime INTEGER, TaskSubject INTEGER, SearchRequestId INTEGER, TargetFilePath, ReportId INTEGER);
INSERT INTO DbVersion (Major, Minor, Build) VALUES (7, 6, 1641);
