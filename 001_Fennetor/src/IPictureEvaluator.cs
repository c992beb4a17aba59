using EvidenceCenter.Base;
using EvidenceCenter.Base.DataModel.Options;

/// <summary>
/// Scores pictures one by one (skin detection, ...) once it was set up for a search.
/// </summary>
public interface IPictureEvaluator<TPicture, TContext, TLoader>
{
    /// <summary>
    /// False when the evaluator cannot work (its model is missing, ...); it is then not used.
    /// </summary>
    bool Initialize(IAnalysisOptions options, TContext context, IProgressSink settings, ITaskLogger logger, TaskStatusAccumulator accumulator);

    void EvaluatePicture(TPicture picture, TLoader loader, out bool matched, out string message);
}
