/*
 * Adds attachment handling to a communications exchange record by handing it to an attachment
 * container created in both constructors. When the record is read from a data reader, the
 * container reads its own columns first. When the record is stored, the container's column names
 * and values are appended after the base ones. The attachment properties all read through that
 * container.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fennetor.Core.DataModel;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Interfaces;

namespace EvidenceCenter.DataModel
{
	public abstract class CommunicationsExchangeWithAttachsBase<T> : CommunicationsExchangeBase<T>, ArtifactBase2, IAttachmentHolder, IAttachmentHost where T : CommunicationsExchangeWithAttachsBase<T>, new()
	{
		private AttachmentHolder attachsContainer;

		/// <summary>
		/// Excluded from runtime serialization of this object.
		/// </summary>
		[NonSerialized]
		internal string transientLabel;

		protected abstract string AttachmentParentIdField { get; }

		protected abstract void ApplyAttachment(DbFile file, int index);

		public AttachmentHolder AttachsContainer
		{
			get
			{
				return attachsContainer;
			}
			private set
			{
				attachsContainer = value;
			}
		}

		public bool HasAttachment
		{
			get
			{
				return AttachsContainer.HasAttachments;
			}
		}

		public int AttachmentCount
		{
			get
			{
				return AttachsContainer.Count;
			}
		}

		public string AttachmentFileName
		{
			get
			{
				return AttachsContainer.Names;
			}
		}

		/// <summary>
		/// Related objects here are just the attachments, so this is true exactly when at least one
		/// attachment exists.
		/// </summary>
		public virtual bool HasRelatedObjects
		{
			get
			{
				return HasAttachment;
			}
		}

		public virtual IEnumerable<IKeyAbstraction> RelatedObjects
		{
			get
			{
				return Attachs;
			}
		}

		public virtual IReadOnlyList<IDbFile> Attachs
		{
			get
			{
				return AttachsContainer.Attachments;
			}
		}

		protected virtual ArtifactFileMode AttachFileMode
		{
			get
			{
				return ArtifactFileMode.Attachment;
			}
		}

		[Obsolete("Used only by ORM")]
		protected CommunicationsExchangeWithAttachsBase()
		{
			OnInitialized();
		}

		protected CommunicationsExchangeWithAttachsBase(IProfile profile, ContentFormat recordMeta)
			: base(profile, recordMeta)
		{
			OnInitialized();
		}

		public void AttachFile(DbFile file)
		{
			AttachsContainer.AddAttachment(file);
		}

		protected override T InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			// Attachment columns come from the same reader row, before the base class reads the
			// remaining fields.
			AttachsContainer.LoadFromReader(reader);
			return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
		}

		protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
		{
			// The names must keep the same order as the values appended in
			// GetSpecificValuesToStore, so each value pairs with its column.
			return base.GetSpecificFieldsToStore(dbEngine).Concat(AttachsContainer.GetColumnNames);
		}

		protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
		{
			return base.GetSpecificValuesToStore(dbEngine).Concat(AttachsContainer.GetColumnValues);
		}

		private void OnInitialized()
		{
			// This runs during base construction, so overrides of AttachmentParentIdField,
			// ApplyAttachment and AttachFileMode execute before any derived constructor body has
			// set fields.
			AttachsContainer = new ArtifactAttachments<T>((T)this, AttachmentParentIdField, ApplyAttachment, AttachFileMode);
		}

		/// <summary>
		/// Explicit implementation, reachable only through an IAttachmentHost reference.
		/// </summary>
		int IAttachmentHost.DiskId
		{
			get
			{
				return this.GetDiskId();
			}
		}

		int IAttachmentHost.ProfileId
		{
			get
			{
				return this.GetProfileId();
			}
		}
	}
}
