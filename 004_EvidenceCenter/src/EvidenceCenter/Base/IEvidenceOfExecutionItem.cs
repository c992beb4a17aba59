
namespace EvidenceCenter.Base;

/// <summary>
/// Evidence-of-execution record, tied back to its source artifact through DataSourceType.
/// </summary>
public interface IEvidenceOfExecutionItem : IKeyAbstractionWithReferenceItem, IDbRecord, IDatabaseItem2, IAttachmentHolder, IOrderedItem
{
    /// <summary> Evidence of Execution type which indicates which artifact this EoE belongs to.</summary>
    ItemType DataSourceType { get; }

    /// <summary> Subtype of Evidence of Execution.</summary>
    IncidentInvestigationType SubType { get; }

    /// <summary> Part of OS that was used to execute </summary>
    bool? OSComponent { get; }
}
