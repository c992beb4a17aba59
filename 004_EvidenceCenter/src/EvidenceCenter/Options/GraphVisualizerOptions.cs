/*
 * Holds graph visualizer settings, with a view toggle that starts as Enabled and a layout
 * direction that is always Horizontal.
 */
using EvidenceCenter.Base.UI.Options;

namespace EvidenceCenter.Options;

public sealed class GraphVisualizerOptions : BaseOptions
{
	/// <summary>
	/// Delegates with false, so ViewType also starts as Enabled here.
	/// </summary>
	public GraphVisualizerOptions()
		: this(false)
	{ }

	public GraphVisualizerOptions(bool flag)
		: base(flag) => ViewType = ToggleKind.Enabled;

	public ToggleKind ViewType { get; set; }

	public LayoutDirection GraphType
	{
		get
		{
			// The property has no setter, so it returns Horizontal on every call.
			return LayoutDirection.Horizontal;
		}
	}
}
