/// <summary>
/// Applies a text transformation, taking and returning a string.
/// </summary>
public interface ITextTransform
{
	string Transform(string value);
}
