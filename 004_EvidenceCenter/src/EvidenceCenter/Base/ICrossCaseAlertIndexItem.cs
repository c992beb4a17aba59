namespace EvidenceCenter.Base;

/// <summary> Элемент, добавленный в Кросс-кейс предупреждения или Предупреждения индексации </summary>
public interface ICrossCaseAlertIndexItem : IProfileItemKeyAbstraction, IDatabaseItem2, IAttachmentHolder
{
    /// <summary>The CrossCaseAlert's or AlertIndex's Id</summary>
    int AlertIndexId { get; }
}
