/*
 * Code-behind for the task reporter progress view; it only builds its XAML.
 */
using System.Windows.Controls;

namespace EvidenceCenter.Launcher.View.Progress
{
	public partial class TaskReporterView
	{
		public TaskReporterView()
		{
			InitializeComponent();
		}
	}
}
