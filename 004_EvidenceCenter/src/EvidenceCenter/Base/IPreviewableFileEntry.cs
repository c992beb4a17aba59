using Fennetor.Core.DataModel;


namespace EvidenceCenter.Base;

/// <summary> Предварительный просмотр файла записи </summary>
public interface IPreviewableFileEntry : IFileSystemEntryBasedItem
{
    /// <summary> Адрес записи в файловой системе </summary>
    ulong NativeAddress { get; }

    /// <summary> Адрес родительской записи в файловой системе </summary>
    ulong NativeParentAddress { get; }
}
