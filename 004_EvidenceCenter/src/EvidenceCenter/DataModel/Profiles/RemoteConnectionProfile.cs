/*
 * Gathers remote connections from any thread and saves them as a batch. AddConnection enqueues
 * under a lock. SaveItems swaps the whole queue for an empty one and stores the taken connections
 * in one transaction. It then writes them through an EvidenceWriter and enqueues their keys.
 * SaveHistory reports progress around this before the base save.
 */
using System.Collections.Concurrent;
using System.Data;
using System.Linq;
using System.Threading;
using Fennetor.IO;
using EvidenceCenter.DataModel.ApplicationData;
using EvidenceCenter.DataModel.SystemFiles;

namespace EvidenceCenter.DataModel.Profiles
{
	public class RemoteConnectionProfile : SystemFileProfile
	{
		/// <summary>
		/// This field is not readonly because SaveItems replaces the queue on every save.
		/// </summary>
		private ConcurrentQueue<RemoteConnection> items = new ConcurrentQueue<RemoteConnection>();

		private readonly object itemsLock = new object();

		public override int ProfileTypeId
		{
			get
			{
				return 31;
			}
		}

		public RemoteConnectionProfile()
		{
		}

		public RemoteConnectionProfile(IProfileSearchStrategy searchStrategy, FileInfo fileInfo, string name)
			: base(SystemFileType.RemoteConnections, searchStrategy, fileInfo, name)
		{
		}

		public void AddConnection(RemoteConnection item)
		{
			// The lock keeps an Enqueue from landing on a queue that SaveItems has just taken,
			// where it would never be saved.
			lock (itemsLock)
			{
				items.Enqueue(item);
			}
		}

		public override void SaveHistory(IProgressSink taskProgressHolder)
		{
			ReportProgress(taskProgressHolder, "SavingData", 0);
			SaveItems();
			ReportProgress(taskProgressHolder, "SavingData", 100);

			base.SaveHistory(taskProgressHolder);
		}

		private void SaveItems()
		{
			ConcurrentQueue<RemoteConnection> taken;
			lock (itemsLock)
			{
				// For example, with 3 connections queued, taken holds 3 and items starts empty.
				// Later additions wait for the next SaveHistory.
				taken = Interlocked.Exchange(ref items, new ConcurrentQueue<RemoteConnection>());
			}
			// One list feeds the transaction, the writer and the work queue, so all three see the
			// same connections.
			var localItems = taken.ToList();
			var session = AppServices.GetPrimaryFilter();
			session.RunWithTransaction(delegate (IDbTransaction transaction)
			{
				session.ModelHelper.InsertEnumerableInTransaction(transaction, localItems);
				ArtifactEntry.SaveAll(session, transaction, localItems);
			});

			using (var writer = new EvidenceWriter())
			{
				writer.SaveRemoteConnections(localItems);
			}

			ProfileWorkQueue.EnqueueKeys(localItems);
		}
	}
}
