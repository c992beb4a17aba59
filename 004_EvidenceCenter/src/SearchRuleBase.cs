/*
 * Abstract base for predefined searches: subclasses supply the identity values and the Resolve and
 * TryResolve match checks, while Apply is optional.
 */
using System;

public abstract class SearchRuleBase : IPredefinedSearch
{
    [NonSerialized]
    internal string displayName;

    [System.Runtime.CompilerServices.SpecialName]
    public abstract string Name();
    [System.Runtime.CompilerServices.SpecialName]
    public abstract string Pattern();

    [System.Runtime.CompilerServices.SpecialName]
    public abstract bool IsEnabled();

    [System.Runtime.CompilerServices.SpecialName]
    public abstract bool IsActive();
    [System.Runtime.CompilerServices.SpecialName]
    public abstract PredefinedSearchEnum Preset();
    public abstract NameOrdinalPair Resolve(string text, NameOrdinalPair location);
    public abstract bool TryResolve(string text, NameOrdinalPair location);

    /// <summary>
    /// Does nothing by default, so a search that does not set data on a location need not override
    /// it.
    /// </summary>
    public virtual void Apply(IOkatoLocation target)
    {
    }

    protected SearchRuleBase()
    {
    }
}
