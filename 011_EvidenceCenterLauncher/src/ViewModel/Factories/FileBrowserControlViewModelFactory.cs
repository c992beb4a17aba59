using System;
using EvidenceCenter.Launcher.ViewModel.FileBrowsingControls;

namespace EvidenceCenter.Launcher.ViewModel.Factories
{
    /// <summary>
    /// Makes path boxes for a file, several files or a folder, set up from the arguments.
    /// </summary>
    public class FileBrowserControlViewModelFactory : IFileBrowserControlViewModelFactory
    {
        public IFileBrowserControlViewModel CreateFileBrowserViewModel(bool saveDialog, string filter, string defaultPath, Func<string> getTitle, string selectedPathHintText = null, bool autoValidate = false, bool preventValidateBeforeFocus = true, bool enableAutoValidateAfterFocus = true)
        {
            var viewModel = Create(defaultPath, getTitle, selectedPathHintText, autoValidate, preventValidateBeforeFocus, enableAutoValidateAfterFocus);
            viewModel.SaveDialog = saveDialog;
            viewModel.PathFilter = filter;
            return viewModel;
        }

        public IFileBrowserControlViewModel CreateFolderBrowserViewModel(string defaultPath, Func<string> getTitle, string selectedPathHintText = null, bool autoValidate = false, bool preventValidateBeforeFocus = true, bool enableAutoValidateAfterFocus = true)
        {
            var viewModel = Create(defaultPath, getTitle, selectedPathHintText, autoValidate, preventValidateBeforeFocus, enableAutoValidateAfterFocus);
            viewModel.IsFolder = true;
            return viewModel;
        }

        public IFileBrowserControlViewModel CreateMultipleFileBrowserViewModel(bool saveDialog, string filter, string defaultPath, Func<string> getTitle, string selectedPathHintText = null, bool autoValidate = false, bool preventValidateBeforeFocus = true, bool enableAutoValidateAfterFocus = true)
        {
            var viewModel = CreateFileBrowserViewModel(saveDialog, filter, defaultPath, getTitle, selectedPathHintText, autoValidate, preventValidateBeforeFocus, enableAutoValidateAfterFocus);
            viewModel.AllowMultiple = true;
            return viewModel;
        }

        private static IFileBrowserControlViewModel Create(string defaultPath, Func<string> getTitle, string selectedPathHintText, bool autoValidate, bool preventValidateBeforeFocus, bool enableAutoValidateAfterFocus)
        {
            var viewModel = new FileBrowserControlViewModel
            {
                DefaultPathToOpen = defaultPath,
                GetTitle = getTitle,
                HintText = selectedPathHintText,
                PreventValidateBeforeFocused = preventValidateBeforeFocus,
                EnableAutoValidateAfterFocus = enableAutoValidateAfterFocus
            };
            viewModel.SetAutoValidate(autoValidate);
            return viewModel;
        }
    }
}
