namespace EvidenceCenter.Launcher.Options
{
	/// <summary>
	/// The launcher's stored window place: the centre point of its last window on screen.
	/// </summary>
	public class LauncherOptions
	{
		public LauncherOptions()
		{
		}

		public LauncherOptions(int x, int y)
		{
			X = x;
			Y = y;
		}

		public int X { get; set; }

		public int Y { get; set; }
	}
}
