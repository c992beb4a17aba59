/*
 * Yields at most one FaceTime application profile for a call history file: the file must pass
 * GetFilePath, and the calls read by a CallRecordReader must include one whose service provider
 * NameMatcher equates with the text from ProfileHelper.TransformText.
 */
using Fennetor.IO;
using System;
using System.Collections.Generic;
using System.Linq;

using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class FaceTimeProfileAnalyzer : CallHistoryProfileFinder
{
	private const string FaceTimeBundleId = "com.apple.FaceTime";

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 1,
				Minor = 0,
				Revision = 0,
				Version = 1
			};
		}
	}

	protected override IEnumerable<ApplicationProfile> LoadProfiles(IVolume context, DirectoryInfo directoryInfo, FileInfo fileInfo, IList<string> fileNames, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		if (!GetFilePath(fileInfo))
		{
			yield break;
		}
		// The reader is disposed before the profile is yielded, and Any stops reading at the first
		// matching call.
		using (CallRecordReader reader = new CallRecordReader(fileInfo))
		{
			if (!reader.GetCalls().Any(call => IsFaceTimeProvider(call.ZSERVICE_PROVIDER)))
			{
				yield break;
			}
		}
		yield return new ApplicationProfile(ApplicationType.FaceTime, this, fileInfo.FullName, DisplayName, ((IKeyAbstraction)context).Id, "", false);
	}

	internal static bool IsFaceTimeProvider(string provider)
	{
		return NameMatcher.AreEqual(ProfileHelper.TransformText("", 9), provider);
	}
}
