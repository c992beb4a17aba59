/*
 * Lets an entity give each detail row's original database file and the key of that column.
 */
using System;
using EvidenceCenter.Base;

public interface IMasterDetailEntityWithFileToCopy
{
  IDbFile GetOriginalFile(object modelObject);
  Guid FileColumnKey();
}
