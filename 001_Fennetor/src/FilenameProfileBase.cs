using System.Diagnostics.CodeAnalysis;
using EvidenceCenter.Base.Analyzers;

/// <inheritdoc />
[SuppressMessage("ReSharper", "EmptyConstructor")]
internal abstract class FilenameProfileBase : ProfileNameBase {

  /// <inheritdoc />
  public sealed override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateFilenameBased(GetProfileName());
}
