/*
 * Hash analysis settings: which of SHA-1, SHA-256 and MD5 to compute, an optional file size limit
 * with MaxSize, the selected hash set ids, and a typed Equals.
 */
using System.Collections.Generic;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    public interface IHashAnalysis
    {
        bool Sha1 { get; set; }
        bool Sha256 { get; set; }
        bool Md5 { get; set; }
        bool FileSizeLimit { get; set; }
        int MaxSize { get; set; }
        HashSet<long> SelectedHashSetIds { get; set; }
        bool Equals(IHashAnalysis analysis);
    }
}
