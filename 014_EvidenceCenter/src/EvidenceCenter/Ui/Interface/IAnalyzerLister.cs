/*
 * Builds an analyzer type from result type info, narrows analyzer-type lists to file-based types
 * or to carver info, and tells whether a key-abstraction type is a history type.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.DataModel.Options;
using System.Collections.Generic;

namespace EvidenceCenter.Ui.Interface
{
    public interface IAnalyzerLister
    {
        AnalyzerType Create(IResult typeInfo);
        IReadOnlyList<AnalyzerType> GetFileBasedAnalyzers(IList<AnalyzerType> analyzerTypes);

        IReadOnlyList<IResult> GetCarverAnalyzerInfo(IList<AnalyzerType> analyzerTypes);

        bool IsHistoryType(KeyAbstractionType kaType);
    }
}
