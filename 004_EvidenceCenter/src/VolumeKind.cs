/// <summary>
/// Volume kind: Basic or Dynamic, with Unknown as the zero default.
/// </summary>
public enum VolumeKind
{
	Unknown = 0,
	Basic = 1,
	Dynamic = 2
}
