/*
 * Builds file-browser control view models in three shapes: a single file (open or save dialog), a
 * folder, or several files. All three share the same optional defaults: no hint text,
 * auto-validation off, validation held back until the control gets focus, and auto-validation
 * switched on once it has had focus. getTitle is a delegate, so the title is computed each time it
 * is called.
 */
using EvidenceCenter.Launcher.ViewModel.FileBrowsingControls;

namespace EvidenceCenter.Launcher.ViewModel.Factories
{
    public interface IFileBrowserControlViewModelFactory
    {
        IFileBrowserControlViewModel CreateFileBrowserViewModel(bool saveDialog, string filter, string defaultPath, System.Func<string> getTitle, string selectedPathHintText = null, bool autoValidate = false, bool preventValidateBeforeFocus = true, bool enableAutoValidateAfterFocus = true);
        /// <summary>
        /// The folder variant takes no saveDialog or filter, because it picks a directory.
        /// </summary>
        IFileBrowserControlViewModel CreateFolderBrowserViewModel(string defaultPath, System.Func<string> getTitle, string selectedPathHintText = null, bool autoValidate = false, bool preventValidateBeforeFocus = true, bool enableAutoValidateAfterFocus = true);
        IFileBrowserControlViewModel CreateMultipleFileBrowserViewModel(bool saveDialog, string filter, string defaultPath, System.Func<string> getTitle, string selectedPathHintText = null, bool autoValidate = false, bool preventValidateBeforeFocus = true, bool enableAutoValidateAfterFocus = true);
    }
}
