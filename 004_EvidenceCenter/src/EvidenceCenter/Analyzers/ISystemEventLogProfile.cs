/*
 * Extends IProfile with a SystemEventLogKind value; an unset value reads as Unknown, which is
 * zero.
 */
using EvidenceCenter.Acquisition.MobileImager.AppleAcquisition;
using EvidenceCenter.Database;

namespace EvidenceCenter.Analyzers
{
	public interface ISystemEventLogProfile : IProfile
	{
		/// <summary>
		/// SystemEventLog type
		/// </summary>
		SystemEventLogKind SystemEventLogType { get; }
	}
}
