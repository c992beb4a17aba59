/*
 * Typed setters store a column value on an item by mapping each registry column identifier to a
 * fixed generic slot property (BoolItemN, LongItemN, DateTimeItemN, or LastWriteTime). Each setter
 * first adds the identifier to columnIds. When the case database engine is PostgreSql, it also
 * puts the boxed value into the columnValues dictionary under FormatColumnId. GetValue reads back
 * from that dictionary. An identifier with no matching switch case is still recorded in columnIds,
 * and on PostgreSql in columnValues, but sets no slot.
 */
using System;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Registry;
using EvidenceCenter.Database;
namespace EvidenceCenter.DataModel.Registry
{
	public partial class ItemBase : ArtifactModelBase<ItemBase>, IItemBase, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, IDescribedItem
	{
		/// <summary>
		/// Fourteen flag columns map one to one onto BoolItem1 through BoolItem14. For example,
		/// IsHidden lands in BoolItem11 and IsEdited in BoolItem14.
		/// </summary>
		public void SetBoolValue(RegistryColumnId columnId, bool value)
		{
			columnIds.Add(columnId);
			// Only PostgreSql also keeps the value in the dictionary. With any other engine, the
			// slot property set below is the only place the value is stored.
			if (CurrentCaseDbEngine == DbEngine.PostgreSql)
			{
				SetValue(columnId, (object)value);
			}
			switch (columnId)
			{
				case RegistryColumnId.IsOSComponent:
					BoolItem1 = value;
					break;
				case RegistryColumnId.IsWhiteListed:
					BoolItem2 = value;
					break;
				case RegistryColumnId.IsExecuted:
					BoolItem3 = value;
					break;
				case RegistryColumnId.IsFullyCharged:
					BoolItem4 = value;
					break;
				case RegistryColumnId.IsInstall:
					BoolItem5 = value;
					break;
				case RegistryColumnId.IsLocked:
					BoolItem6 = value;
					break;
				case RegistryColumnId.IsPluggedIn:
					BoolItem7 = value;
					break;
				case RegistryColumnId.On_Off:
					BoolItem8 = value;
					break;
				case RegistryColumnId.IsImputed:
					BoolItem9 = value;
					break;
				case RegistryColumnId.In_Out:
					BoolItem10 = value;
					break;
				case RegistryColumnId.IsHidden:
					BoolItem11 = value;
					break;
				case RegistryColumnId.IsDeleted:
					BoolItem12 = value;
					break;
				case RegistryColumnId.IsFavorite:
					BoolItem13 = value;
					break;
				case RegistryColumnId.IsEdited:
					BoolItem14 = value;
					break;
			}
		}

		/// <summary>
		/// Same pattern for integer columns. Seven identifiers map onto LongItem1 through
		/// LongItem7, for example FileSize to LongItem1 and PhotoImportSource to LongItem7.
		/// </summary>
		public void SetLongValue(RegistryColumnId columnId, long value)
		{
			columnIds.Add(columnId);
			if (CurrentCaseDbEngine == DbEngine.PostgreSql)
			{
				SetValue(columnId, (object)value);
			}
			switch (columnId)
			{
				case RegistryColumnId.FileSize:
					LongItem1 = value;
					break;
				case RegistryColumnId.BatteryPercentage:
					LongItem2 = value;
					break;
				case RegistryColumnId.BagNumber:
					LongItem3 = value;
					break;
				case RegistryColumnId.LoginStatus:
					LongItem4 = value;
					break;
				case RegistryColumnId.PhotosType:
					LongItem5 = value;
					break;
				case RegistryColumnId.VisibilityState:
					LongItem6 = value;
					break;
				case RegistryColumnId.PhotoImportSource:
					LongItem7 = value;
					break;
			}
		}

		/// <summary>
		/// LastWriteTimeUtc is the one case routed to the named LastWriteTime property. The other
		/// timestamps fill the numbered slots in case order, from ProfileLastLoginDate in
		/// DateTimeItem1 to EditTimeUtc in DateTimeItem25.
		/// </summary>
		public void SetDateTimeValue(RegistryColumnId columnId, DateTime value)
		{
			columnIds.Add(columnId);
			if (CurrentCaseDbEngine == DbEngine.PostgreSql)
			{
				SetValue(columnId, (object)value);
			}
			switch (columnId)
			{
				case RegistryColumnId.LastWriteTimeUtc:
					LastWriteTime = value;
					break;
				case RegistryColumnId.ProfileLastLoginDate:
					DateTimeItem1 = value;
					break;
				case RegistryColumnId.FirstInstallTimeUtc:
					DateTimeItem2 = value;
					break;
				case RegistryColumnId.InstallTimeUtc:
					DateTimeItem3 = value;
					break;
				case RegistryColumnId.LastArrivalTimeUtc:
					DateTimeItem4 = value;
					break;
				case RegistryColumnId.LastRemovalTimeUtc:
					DateTimeItem5 = value;
					break;
				case RegistryColumnId.DhcpLeaseObtained:
					DateTimeItem6 = value;
					break;
				case RegistryColumnId.DhcpLeaseTerminates:
					DateTimeItem7 = value;
					break;
				case RegistryColumnId.CreationTimeUtc:
					DateTimeItem8 = value;
					break;
				case RegistryColumnId.TimeArtifactValue:
					DateTimeItem9 = value;
					break;
				case RegistryColumnId.LastConnectedTimeUtc:
					DateTimeItem10 = value;
					break;
				case RegistryColumnId.LastExecutedTimeUtc:
					DateTimeItem11 = value;
					break;
				case RegistryColumnId.LastVisitTimeUtc:
					DateTimeItem12 = value;
					break;
				case RegistryColumnId.ModificationTimeUtc:
					DateTimeItem13 = value;
					break;
				case RegistryColumnId.WALastLogonTimeUtc:
					DateTimeItem14 = value;
					break;
				case RegistryColumnId.WALastTimePasswordUtc:
					DateTimeItem15 = value;
					break;
				case RegistryColumnId.WALastFailedLogonUtc:
					DateTimeItem16 = value;
					break;
				case RegistryColumnId.AccessTimeUtc:
					DateTimeItem17 = value;
					break;
				case RegistryColumnId.LastSeenTime:
					DateTimeItem18 = value;
					break;
				case RegistryColumnId.LastConnectionTime:
					DateTimeItem19 = value;
					break;
				case RegistryColumnId.StartTime:
					DateTimeItem20 = value;
					break;
				case RegistryColumnId.EndTime:
					DateTimeItem21 = value;
					break;
				case RegistryColumnId.DeletionTimeUtc:
					DateTimeItem22 = value;
					break;
				case RegistryColumnId.ExpirationDate:
					DateTimeItem23 = value;
					break;
				case RegistryColumnId.AddedTimeUtc:
					DateTimeItem24 = value;
					break;
				case RegistryColumnId.EditTimeUtc:
					DateTimeItem25 = value;
					break;
			}
		}

		/// <summary>
		/// A missing key yields default(T): false for bool, 0 for long, DateTime.MinValue for
		/// DateTime. The cast unboxes, so T must be exactly the stored type. Reading a boxed long
		/// as GetValue&lt;int&gt; throws InvalidCastException.
		/// </summary>
		private T GetValue<T>(RegistryColumnId columnId)
		{
			object obj;
			if (!columnValues.TryGetValue(FormatColumnId(columnId), out obj))
			{
				return default(T);
			}
			return (T)obj;
		}

		private void SetValue(RegistryColumnId columnId, object value)
		{
			// The indexer assignment replaces any earlier entry for the same formatted key instead
			// of throwing, so repeated sets of one column keep only the latest value.
			columnValues[FormatColumnId(columnId)] = value;
		}
	}
}
