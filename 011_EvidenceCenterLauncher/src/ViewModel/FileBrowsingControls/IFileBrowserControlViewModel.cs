/*
 * Contract for a path-picker control's view model. It holds one selected path, or an array of
 * paths when AllowMultiple is set, and validates it by the rule chosen through ValidationType.
 * Callbacks registered through the Set methods let the owning page react when a dialog succeeds or
 * a path changes. ErrorsChanged carries validation errors to the view. The control is IDisposable,
 * so whoever creates it also disposes it.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace EvidenceCenter.Launcher.ViewModel.FileBrowsingControls
{
    /// <summary>
    /// None is 0, so an unset ValidationType means no rule. The later members take implicit values
    /// 1 to 10 in declaration order, so reordering or inserting members changes their numbers.
    /// </summary>
    public enum FileBrowserType
    {
        None = 0,
        FileMustExist,
        FolderMustExist,
        CustomCarvingSignatureFile,
        CreateSqliteCaseFolder,
        CreatePostgreSqlCaseFolder,
        OpenCaseFolder,
        NotEmpty,
        StorageMediaSelector,
        FileSaveCreateAndOverwrite,
        AbsolutePath
    }

    public interface IFileBrowserControlViewModel : IViewModelBase, IDisposable
    {
        string SelectedPath { get; set; }
        string HintText { get; set; }

        Func<string> GetTitle { get; set; }

        /// <summary>
        /// Has the same signature as INotifyDataErrorInfo.ErrorsChanged and names the property,
        /// such as SelectedPath, whose errors changed.
        /// </summary>
        event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        object PathFilter { get; set; }

        bool SaveDialog { get; set; }

        bool IsFolder { get; set; }

        bool IsReadOnly { get; set; }

        bool IsXVisible { get; set; }

        /// <summary>
        /// Write-only: callers choose the rule but cannot read it back through this interface.
        /// </summary>
        FileBrowserType ValidationType { set; }

        bool IgnoreLostFocus { get; set; }

        bool PreventValidateBeforeFocused { get; set; }

        bool EnableAutoValidateAfterFocus { get; set; }

        string AdditionalReadOnlyPath { get; set; }

        string DefaultPathToOpen { get; set; }

        bool AllowMultiple { get; set; }

        string[] SelectedPaths { get; set; }

        Task ValidateAsync();

        void SetSelectedPathElement(string initialSelectedPath, string hintText);

        void SetOnSuccessfulDialogResult(Action onSuccessfulDialogResult);

        void SetOnSelectedPathChanged(Action onInvalidPathEntered);
        /// <summary>
        /// The counterpart to SetOnSelectedPathChanged for the SelectedPaths array used in
        /// multiple-selection mode.
        /// </summary>
        void SetOnSelectedPathsChanged(Action onInvalidPathEntered);
        void Focus();
        void SetAutoValidate(bool state);
        void Validate();
    }
}
