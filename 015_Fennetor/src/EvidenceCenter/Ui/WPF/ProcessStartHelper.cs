using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using Fennetor.IO.Driver.Interface;
using EvidenceCenter.Base;
using EvidenceCenter.Ui.Helpers;
using EvidenceCenter.Ui.Interface;
using Fennetor.IO;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput;
using EvidenceCenter.Ui.WPF.Localization.Locale;
using ExceptionUtils;

namespace EvidenceCenter.Ui.WPF
{
	/// <summary>
	/// Implements logic of opening external processes for the product.
	/// </summary>
	public static class ProcessStartHelper
	{
		private const int maxOpenedFilesNumber = 10;
		private const string ExplorerProc = @"explorer.exe";

		/// <summary>
		/// Delegate for controlling "try open file" loop.
		/// </summary>
		/// <typeparam name="T">Type of the "file" to open</typeparam>
		/// <param name="filePath">An item to open</param>
		/// <param name="errorMessageBox">Error message box to potentially be displayed after the loop ends</param>
		/// <returns>Whether the item has been opened; if false, errorMessageBox must be set to not-null</returns>
		public delegate bool TryOpenFileDelegate<T>(T filePath, out Action errorMessageBox);

		private static IViewModelBase MessageBoxParentWindowViewModel =>
			EvidenceCenterGui.Instance.DependencyInjectionResolver.GetTypeInstance<IUiApplicationController>().MessageBoxParentWindowViewModel;

		private static IApplicationViewFactory ApplicationViewFactory =>
			EvidenceCenterGui.Instance.DependencyInjectionResolver.GetTypeInstance<IApplicationViewFactory>();

		private static ProcessStartInfo GetProcessConfiguration(string command, string arguments = "")
		{
			// Running without the shell and without a window keeps the command hidden; since the
			// shell is not used, command must name an executable, not a document.
			var startInfo = new ProcessStartInfo(command)
			{
				ErrorDialog = false,
				CreateNoWindow = true,
				UseShellExecute = false
			};

			if (false == string.IsNullOrEmpty(arguments))
			{
				startInfo.Arguments = arguments;
			}

			return startInfo;
		}

		public static void ExecuteCommandAndWait(string command, string arguments = "")
		{
			var startInfo = GetProcessConfiguration(command, arguments);

			TryCatchHelper.TryCatchCriticalExceptions(() =>
			{
				using (var process = Process.Start(startInfo))
				{
					// Process.Start can return null when no new process is created, hence the null
					// check.
					process?.WaitForExit();
				}
			});
		}

		/// <summary>
		/// Sends the log file to support, using the default email client.
		/// </summary>
		public static void SendLogFileToSupport(IBrandManager brandManager)
		{
			// The texts are URL-encoded by hand for the mailto link; {0}, {1} and {2} are filled
			// by string.Format below.
			const string subject = "Error%20report%20for%20{0}";
			string text = $"Dear {brandManager?.CompanyName}%0D%0A%0D" +
			              "%0AYour product {0} failed with the following error:%0D%0A%0D%0A{1}" +
			              "%0D%0A%0D%0APlease look at it.%0D%0A%0D%0ARegards,%0D%0A{2}.";

			var placeForError = "[PASTE ERROR DETAILS HERE]";
			placeForError = placeForError.Replace(" ", "%20");

			// Capitalises the first letter of the user name; an empty user name would throw here.
			var userName = char.ToUpper(Environment.UserName[0]) + Environment.UserName.Substring(1);
			var emailBody = string.Format(text, brandManager?.ProductName, placeForError, userName);
			// Double quotes in the body are replaced with an encoded space so they cannot end up
			// raw inside the link.
			emailBody = emailBody.Replace("\"", "%20");

			var subjectText = string.Format(subject, brandManager?.ProductName);

			Start(string.Format("mailto:{0}?subject={1}&body={2}", brandManager?.CompanySupportMail,
				subjectText.Replace(" ", "%20"), emailBody.Replace(" ", "%20")));
		}

		public static void Start(string programToStart)
		{
			if (!TryStart(programToStart, out var showMessageBoxWithError)) showMessageBoxWithError();
		}

		public static bool TryStart(string programToStart, out Action showMessageBoxWithError)
		{
			// An empty target is a caller error and is thrown rather than reported through a
			// message box.
			if (string.IsNullOrEmpty(programToStart)) throw new ArgumentException("programToStart");

			// ErrorDialog applies only when the shell is used, which this ProcessStartInfo does by
			// default on .NET Framework.
			return TryStart(new ProcessStartInfo(programToStart) { ErrorDialog = true }, out showMessageBoxWithError);
		}

		private static bool TryStart(ProcessStartInfo processStartInfo, out Action showMessageBoxWithError)
		{
			bool processWasStarted;
			try
			{
				// The process is not waited for; the handle is released at once and only start
				// failures count.
				using (Process.Start(processStartInfo))
				{
				}

				processWasStarted = true;
				showMessageBoxWithError = null;
				return true;
			}
			catch (Win32Exception)
			{
				// The message box is deferred so that callers opening several files can merge
				// errors into one dialog.
				showMessageBoxWithError = () =>
				{
					ApplicationViewFactory.MessageBoxShow(
						string.Format(CultureInfo.InvariantCulture, PropertiesTerms.CannotOpenTheFileXAsItDoesntExists,
							processStartInfo.FileName), PropertiesTerms.ErrorOpeningFile, MessageBoxButtons.OK, MessageBoxIcon.Error);
				};
				processWasStarted = false;
			}
			catch (InvalidOperationException)
			{
				showMessageBoxWithError = () =>
				{
					ApplicationViewFactory.MessageBoxShow(
						string.Format(CultureInfo.InvariantCulture, PropertiesTerms.CannotOpenFile0,
							processStartInfo.FileName), PropertiesTerms.ErrorOpeningFile, MessageBoxButtons.OK, MessageBoxIcon.Error);
				};
				processWasStarted = false;
			}
			return processWasStarted;
		}

		/// <summary>
		/// Opens an specified folder in the Windows explorer
		/// </summary>
		/// <param name="folderPath">The path to the file</param>
		public static void OpenFolder(string folderPath)
		{
			Action showMessageBoxWithError;

			if (string.IsNullOrEmpty(folderPath)) { ApplicationViewFactory.MessageBoxShow(PropertiesTerms.EmptyPathToOpenedFile, PropertiesTerms.EmptyPath, MessageBoxButtons.OK, MessageBoxIcon.Yellow); return; }

			// Virtual paths have no physical location for Explorer to show, so they are rejected
			// before the existence check.
			if (Utils.IsPathVirtual(folderPath))
			{
				ApplicationViewFactory.MessageBoxShow(
					MessageBoxParentWindowViewModel,
					string.Format(PropertiesTerms.CannotOpenTheFileXAsItDoesntExists, folderPath),
					PropertiesTerms.ErrorOpeningFile,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}

			if (false == System.IO.Directory.Exists(folderPath)) { ApplicationViewFactory.MessageBoxShow(string.Format(PropertiesTerms.CannotOpenTheFileXAsItDoesntExists, folderPath), PropertiesTerms.PathDoesNotExist, MessageBoxButtons.OK, MessageBoxIcon.Yellow); return; }

			if (!TryStart(new ProcessStartInfo(ExplorerProc, folderPath), out showMessageBoxWithError))
			{
				showMessageBoxWithError();
			}
		}

		/// <summary>
		/// Open a file in the Default Windows Program
		/// </summary>
		/// <param name="filePath">The path to the file</param>
		public static void OpenFile(string filePath)
		{
			if (string.IsNullOrEmpty(filePath)) { ApplicationViewFactory.MessageBoxShow(PropertiesTerms.EmptyPathToOpenedFile, PropertiesTerms.EmptyPath, MessageBoxButtons.OK, MessageBoxIcon.Yellow); return; }

			if (Utils.IsPathVirtual(filePath))
			{
				ApplicationViewFactory.MessageBoxShow(
					MessageBoxParentWindowViewModel,
					string.Format(PropertiesTerms.CannotOpenTheFileXAsItDoesntExists, filePath),
					PropertiesTerms.ErrorOpeningFile,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}

			if (false == System.IO.File.Exists(filePath)) { ApplicationViewFactory.MessageBoxShow(string.Format(PropertiesTerms.CannotOpenTheFileXAsItDoesntExists, filePath), PropertiesTerms.PathDoesNotExist, MessageBoxButtons.OK,MessageBoxIcon.Yellow); return; }

			Start(filePath);
		}

		public static void OpenFolderOrFile(string path, bool forceToOpenAsFolder)
		{
			if (string.IsNullOrEmpty(path)) return;

			ExceptionHelper.SafeLoggedAndShowWindowHandler(() =>
			{
				if (forceToOpenAsFolder)
				{
					// GetAttributes throws for a missing path; the surrounding handler logs that
					// and shows it.
					var folder = IsPathFolderAlready(path)
						? path
						: System.IO.Path.GetDirectoryName(path);

					// A missing folder is skipped silently here, unlike OpenFolder which warns.
					if (System.IO.Directory.Exists(folder))
					{
						OpenFolder(folder);
					}

					return;
				}

				if (System.IO.File.Exists(path))
				{
					OpenFile(path);
				}
			}, null);
		}

		private static bool IsPathFolderAlready(string path)
		{
			return (System.IO.File.GetAttributes(path) & FileAttributes.Directory) == FileAttributes.Directory;
		}

		/// <summary>
		/// Trying to open selected <see cref="IDbFile"/> artifact.
		/// </summary>
		/// <param name="file">Artifact</param>
		/// <param name="errorMessageBox">Action to call to show message box with error</param>
		/// <returns>true if artifact is opened successfully or false if error is occured</returns>
		public static bool OpenArtifactFile(IDbFile file, out Action errorMessageBox)
		{
			errorMessageBox = null;

			if (file == null)
			{
				errorMessageBox = () => ApplicationViewFactory.MessageBoxShow(MessageBoxParentWindowViewModel,
					PropertiesTerms.CannotOpenFileItDoesntExist, PropertiesTerms.ErrorOpeningFile, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return false;
			}

			Action openArtifactFileErrorMsgBox = null;

			bool fileOpenStatus = TryCatchHelper.TryCatchCriticalExceptions(() =>
			{
				// The decryption context is disposed only after the process has started from the
				// temp copy made inside.
				using (var fileInfo = file.CreateDecryptionContext())
				{
					return OpenArtifactFile(fileInfo, file.GetFileName(), out openArtifactFileErrorMsgBox);
				}
			});

			// Callers must receive a non-null action on failure, so a generic one stands in when
			// the inner call set none.
			if (!fileOpenStatus)
				errorMessageBox = openArtifactFileErrorMsgBox ?? (() =>
				{
					ApplicationViewFactory.MessageBoxShow(PropertiesTerms.ErrorOpeningFile,
						PropertiesTerms.ErrorOpeningFile, MessageBoxButtons.OK, MessageBoxIcon.Error);
				});

			return fileOpenStatus;
		}

		/// <summary>
		/// Trying to open selected <see cref="Fennetor.IO.FileInfo"/> artifact.
		/// </summary>
		/// <param name="filepath">Artifact</param>
		/// <param name="errorMessageBox">Action to call to show message box with error</param>
		/// <returns>true if artifact is opened successfully or false if error is occured</returns>
		internal static bool OpenArtifactFile(string filepath, out Action errorMessageBox, bool copyRequired = true)
		{
			errorMessageBox = null;

			if (string.IsNullOrEmpty(filepath))
			{
				errorMessageBox = () => ApplicationViewFactory.MessageBoxShow(MessageBoxParentWindowViewModel,
					PropertiesTerms.FileNameIsEmptyMsg, PropertiesTerms.ErrorOpeningFile, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return false;
			}

			Action openArtifactFileErrorMsgBox = null;

			bool fileOpenStatus = TryCatchHelper.TryCatchCriticalExceptions(() =>
			{
				// The zero arguments create the model from the path alone.
				var fileInfo = Fennetor.IO.Model.FileInfoModel.Create(filepath, 0UL, 0UL);
				using (fileInfo)
					return OpenArtifactFile(fileInfo, string.Empty, out openArtifactFileErrorMsgBox, copyRequired);
			});

			// A failure here needs a non-null action too, following the delegate contract of
			// TryOpenFiles.
			if (!fileOpenStatus)

				errorMessageBox = openArtifactFileErrorMsgBox ?? (() =>
				{
					ApplicationViewFactory.MessageBoxShow(
						string.Format(CultureInfo.InvariantCulture, PropertiesTerms.CannotOpenFile0, filepath),
						PropertiesTerms.ErrorOpeningFile, MessageBoxButtons.OK, MessageBoxIcon.Error);
				});

			return fileOpenStatus;
		}


		/// <summary>
		/// Trying to open selected <see cref="Fennetor.IO.FileInfo"/> artifact with specified file name
		/// (the actual artifact's file names may be stored in a way incompatible with FileInfo record).
		/// </summary>
		/// <param name="fileInfo">Artifact's data</param>
		/// <param name="originalFileName">Artifact's real file name</param>
		/// <param name="errorMessageBox">Action to call to show message box with error</param>
		/// <param name="copyRequired">true is file should be copied to temp folder and then opened</param>

		private static bool OpenArtifactFile(Fennetor.IO.FileInfo fileInfo, string originalFileName,
			out Action errorMessageBox, bool copyRequired = true)
		{
			// Without a copy the path is started as it stands, before the existence check below; a
			// null fileInfo fails here rather than showing the "doesn't exist" box.
			if (false == copyRequired) return TryStart(fileInfo.FullName, out errorMessageBox);

			if (fileInfo == null || !fileInfo.Exists)
			{
				errorMessageBox = () =>
				{
					ApplicationViewFactory.MessageBoxShow(MessageBoxParentWindowViewModel,
						PropertiesTerms.CannotOpenFileItDoesntExist, PropertiesTerms.ErrorOpeningFile,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				};
				return false;
			}

			// Opening by default program depends on the extension, so a name with no extension
			// from either the given name or the record is treated as unopenable.
			if (!TryGetFileNameWithExtension(originalFileName, fileInfo, out string fileName))
			{
				errorMessageBox = () => ApplicationViewFactory.MessageBoxShow(MessageBoxParentWindowViewModel,
					string.Format(PropertiesTerms.CannotOpenTheFileXAsItDoesntExists, fileName), PropertiesTerms.ErrorOpeningFile, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return false;
			}

			// Only the last segment after '\', '/' or ':' is kept, so the copy always lands
			// directly in the temp folder; for example "a\b:c.txt" becomes "c.txt".
			var tempFileToOpen = TempFolder.GetTempFilePath(GetLeafFileName(fileName));

			// The copy overwrites an earlier copy of the same name, so reopening the same artifact
			// replaces the previous temp file.
			Fennetor.IO.File.Copy(fileInfo, tempFileToOpen, true);

			return TryStart(tempFileToOpen, out errorMessageBox);
		}

		private static bool TryGetFileNameWithExtension(string originalFileName, Fennetor.IO.FileSystemInfo fileInfo,
			out string fileName)
		{
			// A non-blank caller-supplied name wins over the record's name because the stored name
			// may not match the real one.
			fileName = !string.IsNullOrWhiteSpace(originalFileName) ? originalFileName : fileInfo.Name;

			var fileNameExtension = Fennetor.IO.Path.GetExtension(fileName, true);
			if (string.IsNullOrWhiteSpace(fileNameExtension))
			{
				var tempExtension = GetExtension(fileInfo);

				if (!string.IsNullOrWhiteSpace(tempExtension))
				{
					// The extension taken from the record is appended as is, so it must already
					// carry its leading dot for the result to be a valid name.
					fileName = fileName + tempExtension;
					return true;
				}

				return false;
			}

			return true;

		}

		private static string GetLeafFileName(string fileName)
		{
			if (string.IsNullOrEmpty(fileName)) return fileName;

			// LastIndexOfAny returns -1 when no separator exists, so the +1 keeps the whole
			// string.
			return fileName.Substring(fileName.LastIndexOfAny(new[] { '\\', '/', ':' }) + 1);
		}

		private static string GetExtension(Fennetor.IO.FileSystemInfo fileInfo)
		{
			// The name-based extension is preferred; the record's own Extension is the fallback
			// when the name yields none.
			string potentialExtension = Fennetor.IO.Path.GetExtension(fileInfo.Name, false);

			if (string.IsNullOrWhiteSpace(potentialExtension))
			{
				return fileInfo.Extension;
			}
			return potentialExtension;
		}

		/// <summary>
		/// Opens files. If the number of files to open exeecds maximum, asks feedback from user. If 'Yes' was chosen,
		/// opens all the files.
		/// </summary>
		/// <param name="filePaths">Files to open</param>
		/// <param name="copyRequired">true if copying is required(e.g. in case of virtual files</param>
		public static void OpenArtifactFiles(IEnumerable<string> filePaths, bool copyRequired = true)
		{
			TryOpenFiles<string>(filePaths, (string filePath, out Action errorMessageBox) => OpenArtifactFile(filePath, out errorMessageBox, copyRequired), filePath => filePath, maxOpenedFilesNumber);
		}

		public static void OpenArtifactFiles(IEnumerable<IDbFile> files)
		{
			// The name from GetFileName labels the item in the combined error list; an empty name
			// counts toward "others".
			TryOpenFiles<IDbFile>(files, OpenArtifactFile, file => file.GetFileName(), maxOpenedFilesNumber);
		}

		/// <summary>
		/// Trying to artifact's attachment
		/// </summary>
		/// <param name="attach">Attachment <see cref="IDbFile"/></param>
		/// <param name="fileName">File name to write attachment</param>
		/// <param name="errorMessageBox">Action to call to show message box with error</param>
		/// <returns>true if attachment is opened successfully or false if error is occured</returns>
		public static bool OpenAttachment(IDbFile attach, string fileName, out Action errorMessageBox)
		{
			var bytes = attach.GetContent();
			// An empty attachment would open as a blank file, so it is reported instead.
			if (bytes == null || bytes.Length == 0)
			{
				errorMessageBox = () =>
				{
					ApplicationViewFactory.MessageBoxShow(MessageBoxParentWindowViewModel,
						PropertiesTerms.EmptyAttachmentWarning, PropertiesTerms.EmptyAttachment, MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				};
				return false;
			}

			var tempFileToOpen = TempFolder.GetTempFilePath(GetLeafFileName(fileName));

			// The artifact's original timestamps are written onto the temp copy.
			Fennetor.IO.File.WriteAllBytes(tempFileToOpen, bytes, attach.GetCreationTime(), attach.GetLastAccessTime(), attach.GetLastWriteTime());

			return TryStart(tempFileToOpen, out errorMessageBox);
		}

		/// <summary>
		/// Opens explorer with the specified file selected
		/// </summary>
		/// <param name="filePath">File path</param>
		public static void SelectFileInExplorer(string filePath)
		{
			if (false == Fennetor.IO.Directory.Exists(filePath) && false == Fennetor.IO.File.Exists(filePath))
			{
				return;
			}

			Action showMessageBoxWithError;

			if (!TryStart(new ProcessStartInfo(ExplorerProc, GetExplorerArgument(filePath)), out showMessageBoxWithError)) showMessageBoxWithError();
		}

		private static string GetExplorerArgument(string filePathToSelect)
		{
			// Explorer's /select switch opens the parent folder with this item highlighted.
			return "/select, " + filePathToSelect;
		}

		/// <summary>
		/// Selects the specified file in Explorer with specified filename and password to use UseShellExecute = false case
		/// </summary>
		/// <param name="filePath">File path</param>
		public static void SelectFileInExplorer(string filePath, string userName, string domainName, string password)
		{
			if (false == Fennetor.IO.Directory.Exists(filePath) && false == Fennetor.IO.File.Exists(filePath))
			{
				return;
			}
			// The secure copy of the password is disposed once the process has started.
			using (SecureString securePassword = password.ToSecureString())
			{
				Action showMessageBoxWithError;

				if (!TryStart(new ProcessStartInfo(ExplorerProc, GetExplorerArgument(filePath))
				{
					UserName = userName,
					Domain = domainName,
					Password = securePassword,
					UseShellExecute = false
				}, out showMessageBoxWithError)) showMessageBoxWithError();
			}
		}

		/// <summary>
		/// Tries to open files and show message box with error if needed
		/// </summary>
		/// <typeparam name="T">Type of the "file" to open</typeparam>
		/// <param name="files">Files to try to open</param>
		/// <param name="tryOpenFile">Delegate that will be called for every of specified file to try open it</param>
		/// <param name="getFileName">Function for calculating file name from <typeparamref name="T"/></param>
		/// <param name="maxNumberOfFilesToOpen">Maximum number of files to open</param>
		public static void TryOpenFiles<T>(IEnumerable<T> files, TryOpenFileDelegate<T> tryOpenFile,
			Func<T, string> getFileName, int maxNumberOfFilesToOpen = -1)
		{
			int fileCount = 1;

			var filesWithError = new List<string>();

			Action showErrorForCurrentFile = null;

			foreach (var file in files)
			{
				// The cap is checked before the counter moves, so with a cap of 10 the items at
				// counts 1 to 10 are tried and the 11th stops the loop; a cap of zero or below
				// tries every item.
				if (maxNumberOfFilesToOpen > 0 && fileCount > maxNumberOfFilesToOpen) break;
				fileCount++;
				if (tryOpenFile(file, out var errorMessageBox))
				{
					continue;
				}
				// Only the last failure's action is kept; it is shown only when exactly one item
				// failed, otherwise a combined list of names replaces it.
				showErrorForCurrentFile = errorMessageBox;
				filesWithError.Add(getFileName(file));
			}

			if (filesWithError.Count == 0) return;

			if (filesWithError.Count == 1)
			{
				showErrorForCurrentFile?.Invoke();
				return;
			}

			// Items whose name resolves to null or empty cannot be listed by name, so they are
			// counted to pick between the generic text, the plain list and the "and others" list.
			int emptyFilesCount = filesWithError.Count(string.IsNullOrEmpty);

			string cantOpenText;
			if (emptyFilesCount == filesWithError.Count)
			{
				cantOpenText = PropertiesTerms.SomeCheckedCantOpen;
			}
			else
			{
				var linearSeparator = "," + Environment.NewLine;
				var fileNamesListString = Environment.NewLine + string.Join(linearSeparator, filesWithError.Where(fileName => !string.IsNullOrEmpty(fileName)));
				// With 3 failures where one has an empty name, the list holds the 2 named files
				// and the "and others" text is used.
				cantOpenText = emptyFilesCount > 0 ? string.Format(PropertiesTerms.CantOpenFollowingFilesAndOthers, fileNamesListString + Environment.NewLine) : string.Format(PropertiesTerms.CantOpenFollowingFiles, fileNamesListString);
			}
			ApplicationViewFactory.MessageBoxShow(MessageBoxParentWindowViewModel, cantOpenText, PropertiesTerms.CouldNotOpenFiles, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
