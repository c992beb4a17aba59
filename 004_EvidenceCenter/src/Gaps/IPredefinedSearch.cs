/// <summary>
/// A predefined search (credit cards, e-mail, SSN, ...): the resource keys of its name and progress
/// text, whether found tokens are resolved and checked, and what a hit adds to its search item.
/// </summary>
public interface IPredefinedSearch
{
    string Name();

    string Pattern();

    bool IsEnabled();

    bool IsActive();

    PredefinedSearchEnum Preset();

    NameOrdinalPair Resolve(string text, NameOrdinalPair location);

    bool TryResolve(string text, NameOrdinalPair location);

    void Apply(IOkatoLocation target);
}
