using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

/// <summary>
/// Анализатор профиля приложения video.like.
/// </summary>
internal sealed class PlistProfileScanner : MessengerSearcherAltBase
{
    /// Имя основного plist файла.
    private const string plistName = "video.like.plist";

    /// Основная директория с данными.
    private const string dataFolder = "Preferences";

    [NonSerialized]
    string devicePath;

    /// <summary>
    /// Перечисление <see cref="MessengerType"/> для анализируемых мессенджеров.
    /// </summary>
    public override MessengerType GetMessengerType()
    {
        return MessengerType.VideoLike;
    }

    /// <summary>
    /// Метод для анализа файлов, содержащих информацию из мессенджера.
    /// </summary>
    /// <param name="context">Контекст, для которого производится анализ.</param>
    /// <param name="proj">Директория, в которой находится файл.</param>
    /// <param name="file">Основной файл для анализа данных.</param>
    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo proj, FileInfo file, IList<string> list, int val, IList<IProfile> profiles, ITaskLogger thread)
    {
        if (!NameMatcher.Matches(file.Name, ProfileHelper.TransformText("", 11)))
        {
            yield break;
        }

        if (!NameMatcher.Matches(proj.Name, ProfileHelper.TransformText("", 11)))
        {
            yield break;
        }

        yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
    }
}
