CREATE TABLE DbVersion (Major INTEGER, Minor INTEGER, Build INTEGER);
CREATE TABLE fennetor_unique_key (TName TEXT PRIMARY KEY, MaxId INTEGER);
CREATE TABLE TimeStamp (Id INTEGER PRIMARY KEY, DbGroup INTEGER, Timestamp INTEGER);
CREATE TABLE CrossCaseAlertIndex (Id INTEGER PRIMARY KEY, TypeId INTEGER, Match TEXT);
CREATE TABLE CrossCaseAlertIndexItem (Id INTEGER PRIMARY KEY, AlertIndexId INTEGER, OriginalItemId INTEGER, OriginalItemTypeId INTEGER, ProfileId INTEGER, DiskId INTEGER, SearchItemId INTEGER, CaseGuid GUID, IsDeleted INTEGER, ArtifactPath, TextSnippet TEXT, TextPositionInSnippet INTEGER, TextLength INTEGER);
INSERT INTO DbVersion (Major, Minor, Build) VALUES (9, 5, 3415);
