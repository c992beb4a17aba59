/// <summary>
/// A found picture, scored for skin tone when skin detection was selected.
/// </summary>
public interface IImageSearchResult : IProfileSearchResult
{
    bool IsSkinDetected();
}
