/*
 * Collects P2P artifacts in memory for one profile and persists them when its history is saved.
 * SaveHistory runs one database transaction that attaches files, inserts the artifacts and saves
 * their entries, then hands the same list to an EvidenceWriter, enqueues their keys, and only then
 * runs the base save. DeleteAllData writes a profile summary before it deletes this profile's
 * P2PArtifact rows by ProfileId.
 */
using System.Collections.Generic;
using System.Data;
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.P2P;

namespace EvidenceCenter.Analyzers.P2P
{
	public sealed class P2PArtifactProfile : Profile, IArtifactProfile
	{
		#region Properties

		/// <summary>
		/// Artifacts accumulate here through AddArtifact, and SaveHistory writes every entry held
		/// at the time it is called.
		/// </summary>
		private readonly List<P2PArtifact> _p2paArtifacts = new List<P2PArtifact>();

		#endregion

		#region Initialization And Destruction

		public P2PArtifactProfile()
		{
		}

		public P2PArtifactProfile(string caseAlias, IProfileSearchStrategy profileFileInfo, ArtifactKind p2PArtifactType,
		                          string profileName)
			: base(profileFileInfo, caseAlias, profileName)
		{
			P2PArtifactType = p2PArtifactType;
		}

		/// <summary>
		/// The case alias also serves as the profile name.
		/// </summary>
		public P2PArtifactProfile(string caseAlias, IProfileSearchStrategy profileFileInfo, ArtifactKind p2PArtifactType)
			: this(caseAlias, profileFileInfo, p2PArtifactType, caseAlias)
		{
		}

		/// <summary>
		/// Builds a profile from an existing id with an empty case alias, and can mark it as
		/// carved.
		/// </summary>
		public P2PArtifactProfile(int profileId, ArtifactKind NPTClientType, string profileName, bool isCarved = false)
			: base(profileId, string.Empty, profileName)
		{
			P2PArtifactType = NPTClientType;
			IsCarved = isCarved;
		}

		protected override Profile InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			return this;
		}

		#endregion

		#region Functions

		public void AddArtifact(P2PArtifact p2paArtifact)
		{
			_p2paArtifacts.Add(p2paArtifact);
		}

		public IReadOnlyCollection<P2PArtifact> GetArtifacts()
		{
			// Returns the live list behind a read-only type, so callers see artifacts added later.
			return _p2paArtifacts;
		}

		public override void SaveHistory(IProgressSink taskProgressHolderObject)
		{
			IDatabaseSession dbEngine = AppServices.GetPrimaryFilter();
			// Attaching files, inserting artifacts and saving entries share one transaction.
			dbEngine.RunWithTransaction(transaction =>
			{
				AttachNotStoredFiles(transaction);
				dbEngine.ModelHelper.InsertEnumerableInTransaction(transaction, _p2paArtifacts);
				ArtifactEntry.SaveAll(dbEngine, transaction, _p2paArtifacts);
			});
			// The writer is disposed as soon as the artifacts are written.
			using (EvidenceWriter writer = new EvidenceWriter())
			{
				writer.SaveP2PArtifacts(_p2paArtifacts);
			}
			ProfileWorkQueue.EnqueueKeys(_p2paArtifacts);
			base.SaveHistory(taskProgressHolderObject);
		}

		public override void DeleteAllData(IProgressSink taskProgressHolder)
		{
			// The summary is written first, while the profile's rows still exist.
			EvidenceWriter.SaveProfileSummary(this);

			Profile.DeleteItemsByKey("P2PArtifact", new P2PArtifactProfile[] { this }, "ProfileId");
			ReportProgress(taskProgressHolder, "DeletingProfileHistory", 100);
			base.DeleteAllData(taskProgressHolder);
		}

		#endregion

		#region Properties

		public ArtifactKind P2PArtifactType
		{
			// The type is kept in the base ClientTypeId as its integer value and cast back on
			// read.
			get { return (ArtifactKind)ClientTypeId; }
			set { ClientTypeId = (int)value; }
		}

		public override HistoryType HistoryType { get { return (HistoryType)16; } }
		public override int ProfileTypeId { get { return 20; } }

		#endregion
	}
}
