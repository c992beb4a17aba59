using EvidenceCenter.ViewDataProvider.Interfaces;

namespace EvidenceCenter.Ui.WPF.View.Managers {
	/// <summary>
	/// Adapts Stylet's window manager to the application's IWindowManager interface by forwarding
	/// each call.
	/// </summary>
	class WindowManagerProxy : IWindowManager {
		private readonly Stylet.IWindowManager _windowManager;

		public WindowManagerProxy(Stylet.IWindowManager windowManager) {
			_windowManager = windowManager;
		}

		public bool? ShowDialog(object vm, object owner = null) {
			// An owner that is not a Stylet IViewAware is passed as null.
			return _windowManager.ShowDialog(vm, owner as global::Stylet.IViewAware);
		}

		public void ShowWindow(object vm) {
			_windowManager.ShowWindow(vm);
		}
	}
}
