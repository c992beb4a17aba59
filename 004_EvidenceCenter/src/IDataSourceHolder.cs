/// <summary>
/// Gives access to the signature scanner that serves as its source.
/// </summary>
public interface IDataSourceHolder
{
	SignatureScanner Source { get; }
}
