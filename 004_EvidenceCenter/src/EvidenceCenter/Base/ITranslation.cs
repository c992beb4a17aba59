namespace EvidenceCenter.Base;

/// <summary>
/// A phrase translated in a translator app: the input and output phrases and the two languages.
/// </summary>
public interface ITranslation : IProfileItemKeyAbstraction
{
    string PhraseInput { get; }
    string PhraseOutput { get; }
    string LanguageFrom { get; }
    string LanguageTo { get; }
}
