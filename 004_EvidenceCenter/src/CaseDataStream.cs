using System;
using Fennetor.IO;
using EvidenceCenter.Helpers;
using Stream = Fennetor.IO.Stream;

/// <summary>
/// Picks a single data stream to be added to the case, including its properties.
/// </summary>
public class CaseDataStream : IDisposable
{
    private readonly Stream m_stream;
    private readonly bool m_ownsStream;
    private CaseDataItemType m_itemType;
    private string m_extension;

    /// <summary>
    /// The ownership flag decides whether Dispose closes the underlying stream.
    /// </summary>
    private CaseDataStream(Stream stream, bool ownsStream)
    {
        m_stream = stream;
        m_ownsStream = ownsStream;
    }

    /// <summary>
    /// The stream from which the data will be read.
    /// </summary>
    public Stream GetStream()
    {
        return m_stream;
    }

    /// <summary>
    /// The type of this data, determines the icon in addtionals view
    /// </summary>
    public CaseDataItemType GetItemType()
    {
        return m_itemType;
    }

    private void SetItemType(CaseDataItemType value)
    {
        m_itemType = value;
    }

    /// <summary>
    /// The extension for the 'Open with' functionality
    /// </summary>
    public string GetName()
    {
        return m_extension;
    }

    private void SetName(string value)
    {
        m_extension = value;
    }

    /// <summary>
    /// Creates a CaseDataStream instance from a file.
    /// </summary>
    /// <param name="fileInfo">The file to pick.</param>
    /// <param name="itemType">How to represent the file in the case</param>
    /// <param name="extension">The file extension</param>
    /// <returns></returns>
    public static CaseDataStream OpenFile(FileInfo fileInfo, CaseDataItemType itemType = CaseDataItemType.Data, string extension = null)
    {
        if (fileInfo == null) throw new ArgumentNullException("fileInfo");
        // The stream opened here belongs to this instance and is closed by Dispose.
        var docStream = new CaseDataStream(fileInfo.OpenRead(), true);
        docStream.SetItemType(itemType);

        // A null extension is derived from the file's full name; an empty string is kept as given.
        docStream.SetName(extension ?? Path.GetExtension(fileInfo.FullName, true));

        return docStream;
    }

    /// <summary>
    /// Creates a CaseDataStream instance from a byte array.
    /// </summary>
    /// <param name="data">The data to add to the case</param>
    /// <param name="itemType">How to represent the data in the case</param>
    /// <param name="extension">The data extension (for the Open with functionality)</param>
    /// <returns></returns>
    public static CaseDataStream OpenBytes(byte[] data, CaseDataItemType itemType = CaseDataItemType.Data, string extension = null)
    {
        if (data == null) throw new ArgumentNullException("data");
        // The memory stream wraps the caller's array, so later changes to that array are visible
        // through the stream.
        var docStream = new CaseDataStream(new MemoryStream(data), true);
        docStream.SetItemType(itemType);
        // No extension is derived for bytes; a null extension stays null.
        docStream.SetName(extension);
        return docStream;
    }

    #region IDisposable implementation

    public void Dispose()
    {
        // Streams not owned by this instance are left open for their owner to close.
        if (m_ownsStream)
            GetStream().Dispose();
    }

    #endregion
}
