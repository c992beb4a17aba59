/*
 * Resolves plist viewer paths: a carved file path from a relative one, and a path inside the plist
 * file.
 */
using System;

namespace EvidenceCenter.Ui.Interface
{
    public interface IPlistViewerController
    {
        string GetCarvedFilepath(string relativePath);
        String GetPathInPlistFile(IItemProperties properties);
    }
}
