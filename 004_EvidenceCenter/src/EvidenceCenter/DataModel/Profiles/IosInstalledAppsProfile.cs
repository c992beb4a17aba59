/*
 * Queues installed-app files through a profile cache and resolves each one with
 * CarvedArtifacts.ResolveDbFile. Both constructors build the same queue. SaveHistory flushes it
 * before the base save.
 */
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;

namespace EvidenceCenter.DataModel.Profiles
{
	public class IosInstalledAppsProfile : ApplicationProfile
	{
		private readonly ProfileCache.ICacheQueue<DbFile> mobileFilesCache;

		public IosInstalledAppsProfile()
		{
			// The lambda ignores its volume argument and resolves only the queued item.
			this.mobileFilesCache = new ProfileCache(this).CreateQueue<DbFile>(1000, (volume, item) => CarvedArtifacts.ResolveDbFile(item), null, false);
		}

		public IosInstalledAppsProfile(string name)
			: base(ApplicationType.InstalledApps, 574, name, name)
		{
			this.mobileFilesCache = new ProfileCache(this).CreateQueue<DbFile>(1000, (volume, item) => CarvedArtifacts.ResolveDbFile(item), null, false);
		}

		public override HistoryType HistoryType
		{
			get
			{
				return HistoryType.InstalledAppsProfile;
			}
		}

		public override int ProfileTypeId
		{
			get
			{
				return 30;
			}
		}

		public void AddFile(DbFile item)
		{
			// A null file is dropped here and never reaches the queue.
			if (item == null)
			{
				return;
			}

			mobileFilesCache.TryEnqueue(item);
		}

		private void InsertMobileFiles()
		{
			mobileFilesCache.Flush();
		}

		public override void SaveHistory(IProgressSink taskProgressHolder)
		{
			// The flush must come first so that queued files are handled before the base history
			// is saved.
			InsertMobileFiles();
			base.SaveHistory(taskProgressHolder);
		}

		public override bool ExistsOnDisk()
		{
			// This returns true without checking any file.
			return true;
		}
	}
}
