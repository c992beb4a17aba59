namespace EvidenceCenter.Base.DataModel.Options;

/// <summary>
/// Options of one analysis run (a disk analysis or a whole "what to analyse" selection), handed to
/// the analysis runners and picture evaluators.
/// </summary>
public interface IAnalysisOptions
{
}
