/*
 * Profile reporting item and file counts and whether any files exist.
 */
using Fennetor.Core.DataModel.Profile;

namespace EvidenceCenter.Base;

public interface IFileProfile : IProfile
{
    int TotalItemsCountInSession { get; }
    int FilesCount { get; }
    bool HasFiles { get; }
}
