using Fennetor.Core.DataModel.Profile;

namespace EvidenceCenter.Base;

/// <summary>
/// Browser profile; artifact counts are queried per artifact type rather than held as one total.
/// </summary>
public interface IBrowserProfile : IProfile
{
    /// <summary> Browser analyzers of which type is selected for this profile. 
    /// If no analyzers of certain type was selected, property would be <c>null</c>. </summary>
    BrowserArtifactType? SelectedArtifactType { get; }


    /// <summary> Количество артефактов браузера указанного типа.</summary>
    /// <param name="type"> такие как пароли, закладки и история загрузки.</param>
    int CountArtifacts(BrowserArtifactType type);

    /// <summary>The type of the browser.</summary>
    BrowserType BrowserType { get; }
}
