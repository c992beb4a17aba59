/*
 * Supplies the base profile analyzer with a fixed version, the Pinterest application type, and a
 * profile search heuristic built from the file name pinterest.plist.
 */
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;
using System;

internal sealed class PlistProfileAnalyzer2:BaseApplicationProfileAnalyzer {

	private const string pinterestFilename = "pinterest.plist";

	public override AnalyzerVersion Version {
		get {
			// A new version object is created on each read of this property.
			return new AnalyzerVersion() { Major = 11, Minor = 8, Build = 0, Version = 0 };
		}
	}

	protected override ApplicationType GetApplicationType() {
		return ApplicationType.Pinterest;
	}

	public override ProfileSearchHeuristic ProfileSearchHeuristic {
		get {
			// A new heuristic is built on every read, always from the same constant file name.
			return ProfileSearchHeuristic.CreateFilenameBased(pinterestFilename);
		}
	}
}
