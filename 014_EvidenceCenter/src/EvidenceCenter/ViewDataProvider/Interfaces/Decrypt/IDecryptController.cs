/*
 * Decrypts documents using the settings in a BruteForceDialogResult; the three overloads target a
 * tree menu data provider, a set of encrypted documents with their context menu host, or a whole
 * disk.
 */
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.ViewDataProvider.Results;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Decrypt
{
    public interface IDecryptController
    {
        void DecryptDocument(ITreeMenuDataProvider dataProvider, BruteForceDialogResult result);
        void DecryptDocument(IContextMenuHost host, IEnumerable<IEncryptedDocument> documents, BruteForceDialogResult result);
        void DecryptDocument(IDisk disk, BruteForceDialogResult result);
    }
}
