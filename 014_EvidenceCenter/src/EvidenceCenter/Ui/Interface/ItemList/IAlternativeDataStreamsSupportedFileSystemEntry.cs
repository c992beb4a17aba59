/*
 * Lets a file-system entry report whether it supports alternative data streams.
 */
namespace EvidenceCenter.Ui.Interface.ItemList
{
    public interface IAlternativeDataStreamsSupportedFileSystemEntry
    {
        bool IsAlternativeDataStreamsSupported();
    }
}
