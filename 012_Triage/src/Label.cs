/// <summary>
/// Holds one text string, fixed at construction and read-only afterwards.
/// </summary>
internal class Label
{
	private string text;

	public Label(string text) => this.text = text;

	public string Text => text;
}
