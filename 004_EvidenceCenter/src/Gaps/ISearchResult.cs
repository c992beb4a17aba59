/// <summary>
/// A hit of a search, as stored with its request. The record class lists it; no caller reads a
/// member through it.
/// </summary>
public interface ISearchResult
{
}
