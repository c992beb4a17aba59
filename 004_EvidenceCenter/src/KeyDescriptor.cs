/*
 * Holds a key's id, index and slot from construction. Data starts null and Abstraction starts
 * Unknown, while Tag is marked NonSerialized.
 */
using System;
using System.Runtime.CompilerServices;

public class KeyDescriptor
{
    public int Id;
    public int Index;
    public int Slot;
    public ContactConnectionStatistics Data;
    public KeyAbstractionType Abstraction;
    [NonSerialized] internal string Tag;

    public KeyDescriptor(int id, int index, int slot)
    {
        Id = id;
        Index = index;
        Slot = slot;
        Data = null;
        Abstraction = KeyAbstractionType.Unknown;
    }
}
