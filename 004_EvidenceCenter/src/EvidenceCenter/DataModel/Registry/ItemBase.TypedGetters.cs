/*
 * Reads one registry column value, picked by column id, as a bool, long or DateTime. When the case
 * database engine is PostgreSql, each getter hands the id to the generic GetValue. For any other
 * engine, a switch maps each known id to one numbered slot property. Ids the switch does not know
 * return a fallback (null, 0, or DateParser.DefaultValue()), so a caller cannot tell an unmapped
 * column from an empty one.
 */
using System;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Registry;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.Registry
{
	public partial class ItemBase : ArtifactModelBase<ItemBase>, IItemBase, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, IDescribedItem
	{
		public bool? GetBool(RegistryColumnId columnId)
		{
			// The same engine check opens all three getters, so under PostgreSql the slot mapping
			// below is never consulted and any column id goes to GetValue.
			if (CurrentCaseDbEngine == DbEngine.PostgreSql)
			{
				return GetValue<bool?>(columnId);
			}
			// Each id maps to exactly one BoolItem slot. A new bool column needs a case here;
			// without one, non-PostgreSql engines return null for it while PostgreSql may still
			// return a value.
			switch (columnId)
			{
				case RegistryColumnId.IsOSComponent:
					return BoolItem1;
				case RegistryColumnId.IsWhiteListed:
					return BoolItem2;
				case RegistryColumnId.IsExecuted:
					return BoolItem3;
				case RegistryColumnId.IsFullyCharged:
					return BoolItem4;
				case RegistryColumnId.IsInstall:
					return BoolItem5;
				case RegistryColumnId.IsLocked:
					return BoolItem6;
				case RegistryColumnId.IsPluggedIn:
					return BoolItem7;
				case RegistryColumnId.On_Off:
					return BoolItem8;
				case RegistryColumnId.IsImputed:
					return BoolItem9;
				case RegistryColumnId.In_Out:
					return BoolItem10;
				case RegistryColumnId.IsHidden:
					return BoolItem11;
				case RegistryColumnId.IsDeleted:
					return BoolItem12;
				case RegistryColumnId.IsFavorite:
					return BoolItem13;
				case RegistryColumnId.IsEdited:
					return BoolItem14;
				default:
					// Returning null means "no value", the same answer a mapped slot gives when it
					// is unset.
					return default(bool?);
			}
		}

		/// <summary>
		/// The result is non-nullable, so a stored zero and an unmapped column both come back as
		/// 0L.
		/// </summary>
		public long GetLongValue(RegistryColumnId columnId)
		{
			if (CurrentCaseDbEngine == DbEngine.PostgreSql)
			{
				return GetValue<long>(columnId);
			}
			// The long mapping covers only seven ids, LongItem1 to LongItem7. Any other id,
			// including a bool or date column, falls through to 0L.
			switch (columnId)
			{
				case RegistryColumnId.FileSize:
					return LongItem1;
				case RegistryColumnId.BatteryPercentage:
					return LongItem2;
				case RegistryColumnId.BagNumber:
					return LongItem3;
				case RegistryColumnId.LoginStatus:
					return LongItem4;
				case RegistryColumnId.PhotosType:
					return LongItem5;
				case RegistryColumnId.VisibilityState:
					return LongItem6;
				case RegistryColumnId.PhotoImportSource:
					return LongItem7;
				default:
					return 0L;
			}
		}

		/// <summary>
		/// Date slots are nullable, while the method returns a plain DateTime, so missing values
		/// are replaced with DateParser.DefaultValue().
		/// </summary>
		public DateTime GetDateTime(RegistryColumnId columnId)
		{
			if (CurrentCaseDbEngine == DbEngine.PostgreSql)
			{
				return GetValue<DateTime>(columnId);
			}
			Nullable<DateTime> nullable;
			switch (columnId)
			{
				// LastWriteTimeUtc is read from LastWriteTime directly rather than from a numbered
				// slot, so it skips the null check at the end.
				case RegistryColumnId.LastWriteTimeUtc:
					return LastWriteTime;
				case RegistryColumnId.ProfileLastLoginDate:
					nullable = DateTimeItem1;
					break;
				case RegistryColumnId.FirstInstallTimeUtc:
					nullable = DateTimeItem2;
					break;
				case RegistryColumnId.InstallTimeUtc:
					nullable = DateTimeItem3;
					break;
				case RegistryColumnId.LastArrivalTimeUtc:
					nullable = DateTimeItem4;
					break;
				case RegistryColumnId.LastRemovalTimeUtc:
					nullable = DateTimeItem5;
					break;
				case RegistryColumnId.DhcpLeaseObtained:
					nullable = DateTimeItem6;
					break;
				case RegistryColumnId.DhcpLeaseTerminates:
					nullable = DateTimeItem7;
					break;
				case RegistryColumnId.WALastLogonTimeUtc:
					nullable = DateTimeItem14;
					break;
				case RegistryColumnId.WALastTimePasswordUtc:
					nullable = DateTimeItem15;
					break;
				case RegistryColumnId.WALastFailedLogonUtc:
					nullable = DateTimeItem16;
					break;
				case RegistryColumnId.AccessTimeUtc:
					nullable = DateTimeItem17;
					break;
				// Slot numbers do not follow case order here: TimeArtifactValue uses slot 9 and
				// CreationTimeUtc uses slot 8. Keep each pairing exactly as it is when editing.
				case RegistryColumnId.TimeArtifactValue:
					nullable = DateTimeItem9;
					break;
				case RegistryColumnId.CreationTimeUtc:
					nullable = DateTimeItem8;
					break;
				case RegistryColumnId.LastConnectedTimeUtc:
					nullable = DateTimeItem10;
					break;
				case RegistryColumnId.LastExecutedTimeUtc:
					nullable = DateTimeItem11;
					break;
				case RegistryColumnId.LastVisitTimeUtc:
					nullable = DateTimeItem12;
					break;
				case RegistryColumnId.ModificationTimeUtc:
					nullable = DateTimeItem13;
					break;
				case RegistryColumnId.LastSeenTime:
					nullable = DateTimeItem18;
					break;
				case RegistryColumnId.LastConnectionTime:
					nullable = DateTimeItem19;
					break;
				case RegistryColumnId.StartTime:
					nullable = DateTimeItem20;
					break;
				case RegistryColumnId.EndTime:
					nullable = DateTimeItem21;
					break;
				case RegistryColumnId.DeletionTimeUtc:
					nullable = DateTimeItem22;
					break;
				case RegistryColumnId.ExpirationDate:
					nullable = DateTimeItem23;
					break;
				case RegistryColumnId.AddedTimeUtc:
					nullable = DateTimeItem24;
					break;
				case RegistryColumnId.EditTimeUtc:
					nullable = DateTimeItem25;
					break;
				default:
					return DateParser.DefaultValue();
			}
			// For example, InstallTimeUtc with DateTimeItem3 unset returns
			// DateParser.DefaultValue(), the same result as an unmapped id.
			if (nullable.HasValue)
			{
				return nullable.GetValueOrDefault();
			}
			return DateParser.DefaultValue();
		}
	} // class ItemBase
} // EvidenceCenter.DataModel.Registry
