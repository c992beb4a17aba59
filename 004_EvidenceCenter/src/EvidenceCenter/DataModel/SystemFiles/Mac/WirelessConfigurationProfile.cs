/*
 * Gathers wireless configuration records for one Mac profile in memory, then saves or deletes them
 * as a unit. SaveHistory inserts the gathered records and their artifact entries inside one
 * database transaction. After that transaction call returns, it queues their keys, writes them
 * through an EvidenceWriter, and only then calls the base save. DeleteAllData removes the
 * WirelessConfiguration rows whose ProfileId matches this profile and reports progress from 0 to
 * 100.
 */
using Fennetor.Core.Logging;
using System.Collections.Generic;
using System.Data;
using Fennetor.Core;
using EvidenceCenter.Base;
using EvidenceCenter.Base.SystemConfiguration;
using EvidenceCenter.Database;
using Fennetor.A;
using IWirelessConfiguration = EvidenceCenter.Base.SystemConfiguration.IWirelessConfiguration;


namespace EvidenceCenter.DataModel.SystemFiles.Mac
{
	public sealed class WirelessConfigurationProfile : Profile
	{
		/// <summary>
		/// Only CopyPropertiesTo adds to this list and only SaveHistory reads it; nothing here
		/// clears it between saves.
		/// </summary>
		private readonly IList<WirelessConfiguration> _configurations = new List<WirelessConfiguration>();

		public WirelessConfigurationProfile() { }


		public WirelessConfigurationProfile(ConfigurationKind type, IProfileSearchStrategy source, string originalFilePath, string filePath) : base(source, originalFilePath, filePath)
		{
			ConfigurationType = type;
		}

		public WirelessConfigurationProfile(ConfigurationKind type, int artifactSourceId, string originalFilePath, string filePath) : base(artifactSourceId, originalFilePath, filePath)
		{
			ConfigurationType = type;
		}

		public ConfigurationKind ConfigurationType
		{
			// The kind is kept in the inherited ClientTypeId as its integer value, so the two
			// always agree.
			get { return (ConfigurationKind)ClientTypeId; }
			set { ClientTypeId = (int)value; }
		}

		public override int ProfileTypeId => 24;

		protected override Profile InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			return this;
		}

		/// <summary>
		/// Appends the given record to the pending list rather than copying any values into it.
		/// </summary>
		public void CopyPropertiesTo(WirelessConfiguration configuration)
		{
			_configurations.Add(configuration);
		}

        public override HistoryType HistoryType => HistoryType.WirelessConfiguration;

		public override void SaveHistory(IProgressSink taskProgressHolder)
		{
			var storage = AppServices.GetPrimaryFilter();
			storage.RunWithTransaction(tr =>
			{
				// File attachment and both inserts all use transaction tr.
				AttachNotStoredFiles(tr);
				storage.ModelHelper.InsertEnumerableInTransaction(tr, (IEnumerable<IDbRecord>)_configurations);
				ArtifactEntry.SaveAll(storage, tr, _configurations);
			});

			// The same list is cast to each interface the later steps expect.
			ProfileWorkQueue.EnqueueKeys((IEnumerable<IProfileItemKeyAbstraction>)_configurations);
			using (var writer = new EvidenceWriter())
			{
				writer.SaveWirelessConfigurations((IEnumerable<IWirelessConfiguration>)_configurations);
			}

			base.SaveHistory(taskProgressHolder);
		}
		
		public override void DeleteAllData(IProgressSink taskProgressHolder)
		{
			ReportProgress(taskProgressHolder, "DeletingProfileHistory", 0);

			DeleteItemsByKey("WirelessConfiguration", new WirelessConfigurationProfile[] {this}, "ProfileId");

			SafeInvoker.RunFilteredWithLogger((IBasicLogger)AppServices.SecondaryStore, () =>
			{
				EvidenceWriter.SaveProfile(this);
			}, null, null, false);

			base.DeleteAllData(taskProgressHolder);

			ReportProgress(taskProgressHolder, "DeletingProfileHistory", 100);
		}
	}
	

}
