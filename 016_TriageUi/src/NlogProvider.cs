using Base.Ui.WPF;

/// <summary>
/// The application's log writer: the one the start bound under the "AppLogger" key.
/// </summary>
public sealed class NlogProvider
{
	public static NlogProvider Instance { get; } = new NlogProvider();

	private NlogProvider() {
	}

	public TaskLogger Logger => BaseBootstrapper.Instance.GetContainer.Get<TaskLogger>("AppLogger");
}
