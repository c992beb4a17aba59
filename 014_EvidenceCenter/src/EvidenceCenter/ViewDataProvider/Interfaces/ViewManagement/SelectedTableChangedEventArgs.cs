/*
 * Immutable event data reporting a selected table name and a service-node flag from the raiser;
 * neither value is validated, so the name may be null.
 */
using System;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    public class SelectedTableChangedEventArgs : EventArgs
    {
        private readonly string _selectedTable;
        private readonly bool _isServiceNode;

        public string SelectedTable
        {
            get { return _selectedTable; }
        }

        public bool IsServiceNode
        {
            get { return _isServiceNode; }
        }

        public SelectedTableChangedEventArgs(string selectedTable, bool isServiceNode)
        {
            _selectedTable = selectedTable;
            _isServiceNode = isServiceNode;
        }
    }
}
