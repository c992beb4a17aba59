/*
 * Dialog view model for choosing a hashset database file. Paths picked in the embedded file
 * browser flow into SelectedPath. There the value is unquoted, checked for being non-empty, and
 * used to fill the label from the file name. ExtractResult then packages the path and label into a
 * HashSetResult of the Trusted type.
 */
using EvidenceCenter.Launcher.ViewModel.FileBrowsingControls;
using EvidenceCenter.Ui.WPF.ViewModel;
using Fennetor.IO;
using EvidenceCenter.Launcher.ViewModel.Factories;
using EvidenceCenter.Ui.WPF.Localization.Locale;
using EvidenceCenter.ViewDataProvider.Results;
using Stylet;

namespace Triage.Ui.ViewModel.Pages
{
    public class HashsetDbSelectionViewModel : DialogControllableViewModelBase, IHashsetDbSelectionViewModel
    {
        public IFileBrowserControlViewModel FileSelector { get; set; }

        public bool SaveDialog { get; set; }

        public HashsetDbSelectionViewModel(IFileBrowserControlViewModelFactory fileBrowserControlViewModelFactory)
        {
            FileSelector = fileBrowserControlViewModelFactory.CreateFileBrowserViewModel(false,
                PropertiesTerms.HashSetFilterOpenFile,
                string.Empty, () => PropertiesTerms.SelectFile, null, false, true, true);
            // The browser's validation accepts a path to create or overwrite, not only an existing
            // file.
            FileSelector.ValidationType = FileBrowserType.FileSaveCreateAndOverwrite;
            FileSelector.SetOnSelectedPathChanged(OnPathChange);
            DisplayName = EvidenceCenter.Ui.WPF.Localization.Locale.PropertiesTerms.AddingHashsetDatabase;
        }

        private void OnPathChange()
        {
            SelectedPath = FileSelector.SelectedPath;
        }

        public void FocusSelector()
        {
            FileSelector.Focus();
        }

        /// <summary>
        /// A new result is built on each read from the current path and label, with an empty third
        /// argument and the flag set to true.
        /// </summary>
        public override IReturnedResult ExtractResult => new HashSetResult(SelectedPath, SelectedLabel, string.Empty,
            true, HashSetDescriptorType.Trusted);


        private string _selectedPath;

        public string SelectedPath
        {
            get => _selectedPath;
            set
            {
                // Surrounding quotes are stripped before the value is stored, so a pasted quoted
                // path validates like a plain one.
                SetAndNotify(ref _selectedPath, UnquoteHelper.Unquote(value));
                IsValid = !string.IsNullOrEmpty(_selectedPath);

                // A path of three characters or fewer, such as a bare drive root, keeps the
                // current label.
                if (string.IsNullOrEmpty(_selectedPath) || _selectedPath.Length <= 3)
                {
                    return;
                }

                // The label is overwritten on every longer path change, so any label the user
                // typed is replaced. Example: "D:\sets\known.db" becomes the label "known".
                SelectedLabel = Path.GetFileNameWithoutExtension(_selectedPath);
            }
        }

        private string _selectedLabel;

        public string SelectedLabel
        {
            get => _selectedLabel;
            set => SetAndNotify(ref _selectedLabel, value);
        }
    }
}
