/*
 * Record whose descriptor is ArtifactSubKind.Sub8; label is never serialized.
 */
using System;

public sealed class ProcessHandlingRecord : RecordBase
{
	[NonSerialized]
	internal string label;

	public override ArtifactSubKind Descriptor()
	{
		return ArtifactSubKind.Sub8;
	}

	public ProcessHandlingRecord()
	{
	}
}
