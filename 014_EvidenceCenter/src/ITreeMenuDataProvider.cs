/*
 * Supplies what a case tree menu acts on: the source view and application UI, the current and
 * checked case explorer items, and the export provider and data-source lists. It also gives the
 * selected key abstraction and master-detail entity, the files to copy, and the file system
 * entries.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Tasks.Export.DataProvider;
using EvidenceCenter.Ui.Controller;
using EvidenceCenter.Ui.Interface;

public interface ITreeMenuDataProvider
{
  ViewType Source { get; }
  IUiApplicationController AppUi { get; }
  CaseExplorerItem CaseExplorerItem { get; }
  IReadOnlyCollection<CaseExplorerItem> CaseExplorerCheckedItems { get; }

  IExportDataProvider ExportDataProvider { get; }
  IEnumerable<IMasterDetailEntity> DataSourceListForPictureAnalysis { get; }
  IEnumerable<IMasterDetailEntity> DataSourceList { get; }

  IKeyAbstraction GetKeyAbstraction();
  /// <summary>
  /// Settable, so a caller can replace how the files to copy are gathered; the list is produced
  /// only when the delegate is invoked.
  /// </summary>
  Func<IEnumerable<IDbFile>> GetFilesToCopy { get; set; }
  IMasterDetailEntity GetMasterDetailEntity();

  IEnumerable<IFileSystemEntry> FileSystemEntries { get;}
}
