/*
 * Keeps view model settings in a shared ControlStateManager, keyed by each model's ModelGuid.
 * LoadSettings applies a stored ControlStateHolder to a model, and SaveSettings captures the model
 * into one. Both run inside Execute.ProtectedOperation.
 */
using System;
using System.Linq;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.WindowStateSaving;

namespace EvidenceCenter.Ui.WPF.Extensions {
	public static class ViewModelExtensions {
		public static ControlStateManager ControlStateManager;

		public static void LoadSettings<T>(this T model) where T : ViewModel.IViewModelBase {
			Execute.ProtectedOperation(() => {
				// The manager is created lazily here only.
				if (ControlStateManager == null) ControlStateManager = new ControlStateManager();
				var modelGuid = model.ModelGuid;
				// A model whose guid has no stored holder is left unchanged.
				if (ControlStateManager.ControlStateDictionary.Keys.Contains(modelGuid)) ControlStateManager.ControlStateDictionary[modelGuid].LoadProperties(model);
			});
		}

		public static void SaveSettings<T>(this T model) where T : ViewModel.IViewModelBase {
			Execute.ProtectedOperation(() => {
				var modelGuid = model.ModelGuid;
				// This does not create ControlStateManager, so a LoadSettings call has to come
				// first.
				var holder = ControlStateManager.ControlStateDictionary.Keys.Contains(modelGuid)
					? ControlStateManager.ControlStateDictionary[modelGuid]
					: new ControlStateHolder();
				holder.SaveProperties(model);
				// Writing an existing holder back under the same key is harmless, and a new holder
				// gets added.
				ControlStateManager.ControlStateDictionary[modelGuid] = holder;
			});
		}
	}
}
