/*
 * Event data for a selected SQLite database: the file is fixed at construction, from either a path
 * or a file object, while the viewer selection can be set later.
 */
using System;
using Fennetor.IO;
using Fennetor.IO.Model;
using EvidenceCenter.ViewDataProvider.Interfaces.NativeViewers;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    public class SQLiteSelectedEventArgs : EventArgs
    {
        public enum DbJournalType
        {
            Wal,
            RollbackJournal
        }

        private readonly FileInfo _fileInfo;
        private IViewerSelection _selection;

        public FileInfo FileInfo
        {
            get { return _fileInfo; }
        }

        public IViewerSelection Selection
        {
            get { return _selection; }
            set { _selection = value; }
        }

        public SQLiteSelectedEventArgs(string databasePath)
        {
            if (string.IsNullOrEmpty(databasePath))
            {
                throw new ArgumentNullException();
            }

            // A bare path is wrapped into a file object through FileInfoModel.Create, with both
            // numeric arguments zero.
            _fileInfo = FileInfoModel.Create(databasePath, 0, 0);
        }

        public SQLiteSelectedEventArgs(FileInfo fileInfo)
        {
            // Null is rejected, so FileInfo is never null after either constructor.
            if (fileInfo == null)
            {
                throw new ArgumentNullException();
            }

            _fileInfo = fileInfo;
        }
    }
}
