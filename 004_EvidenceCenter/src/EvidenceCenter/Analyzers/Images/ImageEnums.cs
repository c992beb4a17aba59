/*
 * Serializable enums for blur direction and media kind; zero means Both and Unknown.
 */
using System;

namespace EvidenceCenter.Analyzers.Images
{
	[Serializable]
	public enum BlurType
	{
		Both = 0,
		HorizontalOnly = 1,
		VerticalOnly = 2
	}

	[Serializable]
	public enum FileMediaType
	{
		Unknown = 0,
		Audio = 1,
		Video = 2
	}
}
