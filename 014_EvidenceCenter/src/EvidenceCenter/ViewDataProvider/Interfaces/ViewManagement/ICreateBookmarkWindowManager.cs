/*
 * Shows the new-bookmark dialog asynchronously and yields the BookmarkCreationData it produces.
 */
using System.Threading.Tasks;
using EvidenceCenter.ViewDataProvider.Interfaces.Data;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    public interface ICreateBookmarkWindowManager
    {
        Task<BookmarkCreationData> ShowCreateNewBookmarkDialog();
    }
}
