/*
 * Value type bundling an identifier, a name and a location in public mutable fields.
 */
using System;

public struct FileRecord2
	{
    public FileRecord2(Guid id, string name, string location)
        {
        this.Id = id;
        this.Name = name;
        this.Location = location;
        }

    public Guid Id;
    public string Name;
    public string Location;
	}
