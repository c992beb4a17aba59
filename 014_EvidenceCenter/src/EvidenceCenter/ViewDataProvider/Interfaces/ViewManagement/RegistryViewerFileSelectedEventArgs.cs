/*
 * Immutable event data holding a registry file path and an optional node path to select.
 */
using System;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    public class RegistryViewerFileSelectedEventArgs
    {
        private readonly string _registryFilePath;
        private readonly string _nodeToSelectPath;

        public string RegistryFilePath
        {
            get { return _registryFilePath; }
        }

        public string NodeToSelectPath
        {
            get { return _nodeToSelectPath; }
        }

        public RegistryViewerFileSelectedEventArgs(string registryFilePath, string nodeToSelectPath = null)
        {
            // Empty paths are rejected too; both cases throw ArgumentNullException with no
            // parameter name, while the node path may stay null.
            if (string.IsNullOrEmpty(registryFilePath))
            {
                throw new ArgumentNullException();
            }

            _registryFilePath = registryFilePath;
            _nodeToSelectPath = nodeToSelectPath;
        }
    }
}
