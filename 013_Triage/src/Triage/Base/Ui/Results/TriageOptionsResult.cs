/*
 * Carries the choices gathered by the triage wizard, from sources and hash-set filters to the
 * export selection and target folder, and builds the profile searcher's configuration from them.
 */
using System.Collections.Generic;
using EvidenceCenter.ViewDataProvider.Results;

namespace Triage.Base.Ui.Results
{
	public class TriageOptionsResult : ReturnedResultBase
	{
		public bool IsDiskTriageSelected { get; set; }
		public IReadOnlyCollection<string> SourcesPaths { get; set; }
		public bool IsSkinDetectionSelected { get; set; }
		public bool IsHashMatchesSelected { get; set; }
		public List<long> SelectedHashSetIds { get; set; }
		public List<string> SelectedHashSetLabels { get; set; }
		public ProfileSearchResult ProfileSearchResult { get; set; }
		public IReadOnlyCollection<IProfile> SelectedForExport { get; set; }
		public string ExportTargetFolderPath { get; set; }
		public string ExportTargetMachineSpecificSubFolderName { get; set; }
		public long CheckedArtifactsSizeInBytes { get; set; }

		/// <summary>
		/// Only the sources, the skin-detection and hash-match flags and the selected hash-set IDs
		/// reach the searcher; the labels and export fields are not passed. The administrator flag
		/// defaults to false.
		/// </summary>
		public ProfileSearcherConfiguration GetConfigurationForProfileSearcher(bool isAdministrator = false) => 
			new ProfileSearcherConfiguration(isAdministrator, SourcesPaths, IsSkinDetectionSelected, IsHashMatchesSelected, SelectedHashSetIds);
	}
}
