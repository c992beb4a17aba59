/*
 * Checks whether a case folder or a copy target has enough free disk space and shows low-space
 * message boxes through a view factory taken from the GUI's dependency injection resolver. When
 * the user answers a warning with SkipWarning, its folder goes into a static set that all methods
 * share. After that, ShowNotEnoughSpaceForCurrentCaseError returns SkipWarning for that folder and
 * shows no error. An extension method also builds drive tooltip text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Fennetor.Core.Logging;
using Fennetor.Extensions;
using Fennetor.IO.Model;
using EvidenceCenter.Ui.Interface;
using EvidenceCenter.Ui.WPF.Localization;
using EvidenceCenter.ViewDataProvider;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput;
using System.Windows;
using Fennetor.IO;

namespace EvidenceCenter.Ui.Helpers
{
  public static class DiskSpaceUiHelper
  {
    public const DialogResult SkipWarning = DialogResult.OK;
    public const DialogResult CancelOperation = DialogResult.Cancel;

    /// <summary>
    /// Folders are compared case-insensitively under the invariant culture, and this file only ever
    /// adds entries.
    /// </summary>
    private static readonly HashSet<string> skippedWarningFolders = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

    /// <summary>
    /// In error mode the box is started without being awaited and Cancel is returned, so the folder
    /// is never recorded. In warning mode the user's answer is awaited, and the folder is recorded
    /// if that answer equals SkipWarning.
    /// </summary>
    private static async Task<DialogResult> ShowNotEnoughSpaceOnTheTarget(string caseDirectory, bool isWarning = true)
    {
      var dialogResult = DialogResult.OK;

      var showStorageMessage = ViewFactory.MessageBoxShow(
        string.Format(Locale.PropertiesTerms.LowSpaceCleanupOrSelectAnotherFolder, caseDirectory),
        Locale.PropertiesTerms.DriveSpaceTooLow,
        MessageBoxButtons.OK,
        isWarning ? MessageBoxIcon.Warning : MessageBoxIcon.Error);

      if (isWarning)
      {
        dialogResult = await showStorageMessage.ConfigureAwait(false);
      }
      else
      {
        dialogResult = DialogResult.Cancel;
      }

      if (dialogResult == SkipWarning)
      {
        skippedWarningFolders.Add(caseDirectory);
      }

      return dialogResult;
    }

    /// <summary>
    /// Both resolver lookups run again on every access.
    /// </summary>
    private static IUiApplicationController ApplicationController => EvidenceCenterGui.Instance.DependencyInjectionResolver.GetTypeInstance<IUiApplicationController>();
    private static IApplicationViewFactory ViewFactory => EvidenceCenterGui.Instance.DependencyInjectionResolver.GetTypeInstance<IApplicationViewFactory>();

    public static DialogResult ShowNotEnoughSpaceForCurrentCaseError()
    {
      var caseDataDirectoryPath = ApplicationController.CaseDataDirectoryPath;

      // An earlier accepted warning for the same folder suppresses the error, and the caller is
      // told to proceed.
      if (skippedWarningFolders.Contains(caseDataDirectoryPath))
      {
        return SkipWarning;
      }

      // The returned task is not awaited, so Cancel comes back before the box closes.
      ViewFactory.MessageBoxShow(
        string.Format(Locale.PropertiesTerms.LowDiskSpaceForTheCaseDetected, caseDataDirectoryPath),
        Locale.PropertiesTerms.DriveSpaceTooLow,
        MessageBoxButtons.OK,
        MessageBoxIcon.Error);

      return CancelOperation;
    }

    public static async Task<bool> ValidateSpaceAndShowNotification(IBasicLogger logger, string caseName, string caseDirectory)
    {
      // A null or empty directory counts as having enough space, so nothing is checked or shown.
      if (string.IsNullOrEmpty(caseDirectory) || DataModelMethods.IsEnoughDiskSpaceForData(caseDirectory))
      {
        return true;
      }

      logger.Trace("Not enough space for the case '{0}' located in '{1}'", caseName, caseDirectory);

      var dialogResult = await ShowNotEnoughSpaceOnTheTarget(caseDirectory).ConfigureAwait(false);

      // False only for Cancel; any other answer lets the caller continue.
      return dialogResult != CancelOperation;
    }

    public static async Task<bool> ValidateCopyToSpaceAndShowNotification(string targetDir)
    {
      var success = true;
      var caseDataDirectoryPath = ApplicationController.CaseDataDirectoryPath;
      // With no existing case folder there is nothing to measure, so true is returned.
      if (!string.IsNullOrEmpty(caseDataDirectoryPath) && System.IO.Directory.Exists(caseDataDirectoryPath))
      {
        using (var rootFolder = DirectoryInfoModel.Create(caseDataDirectoryPath))
        {
          // The space needed is the total size of the case folder's subdirectories, checked
          // against the drive holding targetDir.
          if (!DataModelMethods.IsEnoughDiskSpaceForData((ulong)rootFolder.GetSubdirectoriesSize(), targetDir))
          {
            success = false;
            // The answer is ignored here: the result stays false even when the user clicks OK.
            await ShowNotEnoughSpaceOnTheTarget(targetDir).ConfigureAwait(false);
          }
        }
      }

      return success;
    }

    /// <summary>
    /// Physical drives label Subtype as logical drives; other drives label it as type.
    /// </summary>
    public static StringBuilder ToolTipWithoutSize(this IDiskDescriptionDataModel diskDescription)
    {
      return new StringBuilder()
        .AppendLine(diskDescription.Description, Locale.PropertiesTerms.Name)
        .AppendLine(diskDescription.SubDescription, Locale.PropertiesTerms.DriveModel)
        .AppendLine(diskDescription.Physical ? Locale.PropertiesTerms.PhysicalDrive : Locale.PropertiesTerms.LogicalDrive, Locale.PropertiesTerms.Kind)
        .AppendLine(diskDescription.Subtype, diskDescription.Physical ? Locale.PropertiesTerms.LogicalDrives : Locale.PropertiesTerms.Type);
    }
  }
}
