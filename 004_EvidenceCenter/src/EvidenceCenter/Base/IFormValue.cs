using System;

namespace EvidenceCenter.Base;

/// <summary>
/// Saved browser form field. Times are nullable because some browsers do not record them.
/// </summary>
public interface IFormValue : IBrowserArtifact
{
    /// <summary> Имя поля формы. </summary>
    string FieldName { get; }

    /// <summary> Значение формы. </summary>
    string FieldValue { get; }

    /// <summary> дата создания в UTC. </summary>
    DateTime? CreationTimeUtc { get; }

    /// <summary> Время последнего обращения в UTC. </summary>
    DateTime? LastAccessTimeUtc { get; }

    /// <summary> Счетчик сколько раз </summary>
    int AccessCount { get; }
}
