/*
 * Lets an entity supply each detail row's embedded previewable objects and the key of their
 * column.
 */
using EvidenceCenter.Analyzers.Images;
using System;

public interface IMasterDetailEntityWithEmbeddedObjects
{
  IPreviewableItemProvider GetEmbeddedObjects(object detailObject);
  Guid EmbeddedObjectsColumnKey();
}
