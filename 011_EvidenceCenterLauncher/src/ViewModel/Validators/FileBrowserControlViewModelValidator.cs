/*
 * Validates a file browser view model's chosen path against the kind of path it was set up for,
 * which is given by ValidationType. All rules hang off SelectedPathImpl but read FullPath. File
 * and folder existence are checked through the functions passed to the constructor. Characters
 * rejected for case folders are ConstantsMirror's invalid path characters plus '*' and '?',
 * computed once for all instances.
 */
using EvidenceCenter.Launcher.ViewModel.FileBrowsingControls;
using EvidenceCenter.Ui.WPF.Localization;
using FluentValidation;
using System;
using System.Linq;

namespace EvidenceCenter.Launcher.ViewModel.Validators
{
    /// <summary>
    ///     Represents a validator for the FileBrowserControlViewModel
    /// </summary>
    public class FileBrowserControlViewModelValidator : AbstractValidator<FileBrowserControlViewModel>
        {
            /// <summary>
            /// The invalid path chars for the Windows-like file/folder paths
            /// </summary>
            private static readonly char[] InvalidPathChars = ConstantsMirror.GetInvalidPathChars().Concat(new[] { '*', '?' }).ToArray();

            /// <summary>
            ///     Initializes a new instance of the <see cref="FileBrowserControlViewModelValidator" /> class.
            /// </summary>
            /// <param name="isFileExists">The file exists function.</param>
            /// <param name="isFolderExists">The folder exists function.</param>
            public FileBrowserControlViewModelValidator(Func<string, bool> isFileExists, Func<string, bool> isFolderExists)
            {
                // Only the first rule rejects an empty FullPath, and only when ValidationType is
                // not None; each later rule passes on an empty path or a non-matching type, so an
                // empty path yields at most the one empty-path message. The invalid-character rule
                // covers the three case-folder types, the ASCII rule covers new PostgreSQL case
                // folders, and opening a case needs a folder recognized as a PostgreSQL or SQLite
                // case. For example, an existing PostgreSQL case path with non-ASCII letters
                // passes the case check but fails the last rule with the ASCII-only message.
                RuleFor(vm => vm.SelectedPathImpl)
                    .Must((vm, path) => (vm.ValidationType == FileBrowserType.None) || (!string.IsNullOrEmpty(vm.FullPath)))
                    .WithMessage(Locale.DashboardPanel.PathCantBeEmpty)
                    .Must((vm, path) => (!string.IsNullOrEmpty(vm.FullPath)) && vm.ValidationType == FileBrowserType.FileMustExist ?
                        isFileExists(vm.FullPath) : true)
                    .WithMessage(Locale.PropertiesTerms.EmptyPathToOpenedFile)
                    .Must((vm, path) => (!string.IsNullOrEmpty(vm.FullPath)) && vm.ValidationType == FileBrowserType.FolderMustExist ?
                        isFolderExists(vm.FullPath) : true)
                    .WithMessage(Locale.GeneralOptionsControl.EnterPathToExistingFolder)
                    .Must((vm, path) => (!string.IsNullOrEmpty(vm.FullPath)) && vm.ValidationType == FileBrowserType.CustomCarvingSignatureFile ?
                        isFileExists(vm.FullPath) : true).WithMessage(Locale.GeneralOptionsControl.EnterPathToValidSignatureFile)
                    .Must((vm, path) =>
                        string.IsNullOrEmpty(vm.FullPath) || vm.ValidationType != FileBrowserType.CreateSqliteCaseFolder && vm.ValidationType != FileBrowserType.CreatePostgreSqlCaseFolder && vm.ValidationType != FileBrowserType.OpenCaseFolder ? true :
                        InvalidPathChars.All(invalidChar => vm.FullPath.IndexOf(invalidChar) == -1)
                    ).WithMessage(Locale.NewCaseTabControl.CaseFolderInvalidChars)
                    .Must((vm, path) => (!string.IsNullOrEmpty(vm.FullPath)) && vm.ValidationType == FileBrowserType.CreatePostgreSqlCaseFolder ?
                        ConstantsMirror.IsValidAsciiWindowsPath(vm.FullPath) : true).WithMessage(Locale.PropertiesTerms.AsciiSymbolsOnly)
                    .Must((vm, path) => (!string.IsNullOrEmpty(vm.FullPath)) && vm.ValidationType == FileBrowserType.OpenCaseFolder ?
                        ConstantsMirror.IsPostgreSqlCase(vm.FullPath) || ConstantsMirror.IsSqliteCase(vm.FullPath): true).WithMessage(Locale.DashboardPanel.PathToExistingCaseValidationInfo)
                    .Must((vm, path) => (!string.IsNullOrEmpty(vm.FullPath)) && vm.ValidationType == FileBrowserType.OpenCaseFolder ?
                        !ConstantsMirror.IsPostgreSqlCase(vm.FullPath) || ConstantsMirror.IsValidAsciiWindowsPath(vm.FullPath) : true).WithMessage(Locale.PropertiesTerms.AsciiSymbolsOnly)
                    ;
            }
        }
    }
