using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using EvidenceCenter.Launcher.Helpers;
using EvidenceCenter.Launcher.ViewModel.Validation;
using EvidenceCenter.Launcher.ViewModel.Validators;
using Stylet;

namespace EvidenceCenter.Launcher.ViewModel.FileBrowsingControls
{
    /// <summary>
    /// A path box with a browse button for a file, several files or a folder. The path is checked
    /// by FileBrowserControlViewModelValidator: on demand, on leaving the box, and on every change
    /// once auto-validation is on (held back until the box was first focused when asked to).
    /// </summary>
    public class FileBrowserControlViewModel : SimpleViewModelBase, IFileBrowserControlViewModel, INotifyDataErrorInfo
    {
        private readonly IModelValidator _validator;
        private Dictionary<string, IEnumerable<string>> _errors = new Dictionary<string, IEnumerable<string>>();

        private string _selectedPathImpl = string.Empty;
        private string[] _selectedPaths = new string[0];
        private string _hintText;
        private string _additionalReadOnlyPath;
        private bool _isReadOnly;
        private bool _isXVisible = true;
        private bool _isFocused;
        private bool _autoValidate;
        private bool _wasFocused;

        private Action _onSelectedPathChanged;
        private Action _onSelectedPathsChanged;
        private Action _onSuccessfulDialogResult;

        public FileBrowserControlViewModel()
        {
            _validator = new FluentModelValidator<FileBrowserControlViewModel>(
                new FileBrowserControlViewModelValidator(File.Exists, Directory.Exists));
            _validator.Initialize(this);
        }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// The text in the box, after the read-only part when there is one.
        /// </summary>
        public string SelectedPathImpl
        {
            get => _selectedPathImpl;
            set
            {
                if (!SetAndNotify(ref _selectedPathImpl, value ?? string.Empty))
                {
                    return;
                }

                NotifyOfPropertyChange(nameof(SelectedPath));
                NotifyOfPropertyChange(nameof(FullPath));
                if (_autoValidate && (_wasFocused || !PreventValidateBeforeFocused))
                {
                    Validate();
                }

                _onSelectedPathChanged?.Invoke();
            }
        }

        /// <summary>
        /// The read-only part and the typed text joined into one path.
        /// </summary>
        public string FullPath => string.IsNullOrEmpty(AdditionalReadOnlyPath)
            ? SelectedPathImpl
            : Path.Combine(AdditionalReadOnlyPath, SelectedPathImpl);

        public string SelectedPath
        {
            get => FullPath;
            set => SelectedPathImpl = value;
        }

        public string[] SelectedPaths
        {
            get => _selectedPaths;
            set
            {
                SetAndNotify(ref _selectedPaths, value ?? new string[0]);
                SelectedPathImpl = string.Join("; ", _selectedPaths);
                _onSelectedPathsChanged?.Invoke();
            }
        }

        public string HintText
        {
            get => _hintText;
            set => SetAndNotify(ref _hintText, value);
        }

        public Func<string> GetTitle { get; set; }

        /// <summary>
        /// The dialog's file filter, such as "License files|*.xml;*.zip".
        /// </summary>
        public object PathFilter { get; set; }

        public bool SaveDialog { get; set; }

        public bool IsFolder { get; set; }

        public bool AllowMultiple { get; set; }

        public bool IsReadOnly
        {
            get => _isReadOnly;
            set => SetAndNotify(ref _isReadOnly, value);
        }

        public bool IsXVisible
        {
            get => _isXVisible;
            set => SetAndNotify(ref _isXVisible, value);
        }

        public FileBrowserType ValidationType { get; set; }

        public bool IgnoreLostFocus { get; set; }

        public bool PreventValidateBeforeFocused { get; set; }

        public bool EnableAutoValidateAfterFocus { get; set; }

        public string AdditionalReadOnlyPath
        {
            get => _additionalReadOnlyPath;
            set
            {
                SetAndNotify(ref _additionalReadOnlyPath, value);
                NotifyOfPropertyChange(nameof(SelectedPath));
                NotifyOfPropertyChange(nameof(FullPath));
            }
        }

        public string DefaultPathToOpen { get; set; }

        /// <summary>
        /// Set by Focus for the view to move the keyboard focus into the box.
        /// </summary>
        public bool IsFocused
        {
            get => _isFocused;
            set => SetAndNotify(ref _isFocused, value);
        }

        public bool HasErrors => _errors.Count > 0;

        public IEnumerable GetErrors(string propertyName)
        {
            return propertyName != null && _errors.TryGetValue(propertyName, out var errors)
                ? errors
                : Enumerable.Empty<string>();
        }

        public void SetSelectedPathElement(string initialSelectedPath, string hintText)
        {
            HintText = hintText;
            SelectedPathImpl = initialSelectedPath;
        }

        public void SetOnSuccessfulDialogResult(Action onSuccessfulDialogResult)
        {
            _onSuccessfulDialogResult = onSuccessfulDialogResult;
        }

        public void SetOnSelectedPathChanged(Action onInvalidPathEntered)
        {
            _onSelectedPathChanged = onInvalidPathEntered;
        }

        public void SetOnSelectedPathsChanged(Action onInvalidPathEntered)
        {
            _onSelectedPathsChanged = onInvalidPathEntered;
        }

        public void SetAutoValidate(bool state)
        {
            _autoValidate = state;
        }

        public void Focus()
        {
            IsFocused = false;
            IsFocused = true;
        }

        public void Validate()
        {
            ApplyErrors(_validator.ValidateAllPropertiesAsync().GetAwaiter().GetResult());
        }

        public async Task ValidateAsync()
        {
            ApplyErrors(await _validator.ValidateAllPropertiesAsync());
        }

        /// <summary>
        /// Called by the view when the box gets the keyboard focus.
        /// </summary>
        public void OnGotFocus()
        {
            _wasFocused = true;
            if (EnableAutoValidateAfterFocus)
            {
                _autoValidate = true;
            }
        }

        /// <summary>
        /// Called by the view when the box loses the keyboard focus.
        /// </summary>
        public void OnLostFocus()
        {
            IsFocused = false;
            if (!IgnoreLostFocus)
            {
                Validate();
            }
        }

        public void OnClearClicked()
        {
            SelectedPathImpl = string.Empty;
        }

        /// <summary>
        /// Opens the folder, multi-file or file dialog at the current path, else at
        /// DefaultPathToOpen; a cancelled dialog changes nothing.
        /// </summary>
        public void OnBrowseClicked()
        {
            var owner = View == null ? null : Window.GetWindow(View);
            var title = GetTitle?.Invoke();
            var filter = PathFilter?.ToString();
            var startPath = string.IsNullOrEmpty(FullPath) ? DefaultPathToOpen : FullPath;

            if (AllowMultiple && !IsFolder)
            {
                var paths = FileDialogHelper.ShowFileDialogMultiple(filter, SaveDialog, startPath, title, owner);
                if (paths == null || paths.Length == 0)
                {
                    return;
                }

                SelectedPaths = paths;
            }
            else
            {
                var path = IsFolder
                    ? FileDialogHelper.ShowFolderDialog(startPath, title, owner)
                    : FileDialogHelper.ShowFileDialog(filter, SaveDialog, startPath, title, owner);
                if (string.IsNullOrEmpty(path))
                {
                    return;
                }

                SelectedPath = path;
            }

            _onSuccessfulDialogResult?.Invoke();
        }

        public void Dispose()
        {
            _onSelectedPathChanged = null;
            _onSelectedPathsChanged = null;
            _onSuccessfulDialogResult = null;
        }

        private void ApplyErrors(Dictionary<string, IEnumerable<string>> errors)
        {
            var changed = _errors.Keys.Union(errors.Keys).ToList();
            _errors = errors;
            foreach (var propertyName in changed)
            {
                ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
            }

            NotifyOfPropertyChange(nameof(HasErrors));
            IsValid = !HasErrors;
        }
    }
}
