/// <summary>
/// Export categories as bit values; AllItems and AllKinds both equal 15, covering every category.
/// </summary>
public enum ExportKind
{
	None = 0,
	Images = 1,
	Pages = 2,
	Events = 4,
	Tags = 8,
	AllItems = Images | Pages | Events | Tags,
	AllKinds = Images | Pages | Events | Tags
}
