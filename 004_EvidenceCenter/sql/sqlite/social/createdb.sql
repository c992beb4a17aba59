CREATE TABLE DbVersion (Major INTEGER, Minor INTEGER, Build INTEGER);
CREATE TABLE fennetor_unique_key (TName TEXT PRIMARY KEY, MaxId INTEGER);
CREATE TABLE TimeStamp (Id INTEGER PRIMARY KEY, DbGroup INTEGER, Timestamp INTEGER);
CREATE TABLE ContactConnectionEdge (Id INTEGER PRIMARY KEY, DestContactId INTEGER, DestEntityName, SourceContactId INTEGER, SourceEntityName, Weight INTEGER, SourceId INTEGER, DestEntityId INTEGER);
INSERT INTO DbVersion (Major, Minor, Build) VALUES (7, 6, 1642);
