/*
 * Compares file items by Id only, so hash sets and dictionaries treat two items with the same Id
 * as one entry.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Database;

public class RecordIdComparer : IEqualityComparer<IFileItem>
{
    [NonSerialized] internal string hashCache;
    public bool Equals(IFileItem first, IFileItem second)
    {
        // Two nulls count as equal; a single null never does.
        if (ReferenceEquals(first, second)) return true;
        if (first == null) return false;
        if (second == null) return false;
        return first.Id == second.Id;
    }
        
    public  int GetHashCode(IFileItem obj)
    {
        return obj.Id.GetHashCode();
    }
}
