/*
 * Holds a notification's URI and a second date-time, and always reports ConnectionState2.Option1
 * as its notification type; instances come from the ORM's empty constructor or from a profile.
 */
using System;
using System.Data;
using Fennetor.Core;
using EvidenceCenter.Base;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.Notifications
{
	public sealed class BadgeNotification : BaseNotificationArtifact
	{
		private string uri;
		private DateTime thirdDateTime;
		[NonSerialized]
		internal string pendingText;

		public string Uri
		{
			get
			{
				return this.uri;
			}
			set
			{
				this.uri = value;
			}
		}

		public DateTime ThirdDateTime
		{
			get
			{
				return this.thirdDateTime;
			}
			set
			{
				this.thirdDateTime = value;
			}
		}

		public override ConnectionState2 NotificationType
		{
			get
			{
				return ConnectionState2.Option1;
			}
		}

		[Obsolete("Used only by ORM")]
		public BadgeNotification()
		{
		}

		public BadgeNotification(IProfile profile)
			: base(profile)
		{
		}

		/// <summary>
		/// No columns are read here; the same instance is returned unchanged, so Uri and
		/// ThirdDateTime keep whatever values they already had.
		/// </summary>
		protected override BaseNotificationArtifact InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			return this;
		}
	}
}
