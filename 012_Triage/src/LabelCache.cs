/*
 * Interns labels in one process-wide dictionary, so equal text strings always get the same Label
 * instance.
 */
using System.Collections.Generic;

internal class LabelCache
{
	private static Dictionary<string, Label> labels = new Dictionary<string, Label>();

	public static Label GetLabel(string text) {
		Label b;
		if (labels.TryGetValue(text, out b))
		{
			return b;
		}
		b = new Label(text);
		labels.Add(text, b);
		return b;
	}
}
