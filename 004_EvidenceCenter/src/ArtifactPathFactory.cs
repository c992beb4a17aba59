/*
 * Builds ArtifactLocator values that pair a record's key with a display string. Each From method
 * picks the string for its record kind: a folder address, mail subject, contact display name, file
 * name, relative file path, time offset or nothing. It then hands that string to CreateNamed,
 * which sets both numeric arguments to zero. Create instead takes an ArtifactOrigin and gives null
 * when none is supplied.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Fennetor.Core.DataModel;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Geolocation;

internal static class ArtifactPathFactory
{
    public static ArtifactLocator FromArtifact(IMailFolder folder)
    {
        return CreateNamed((IKeyAbstraction)folder, folder.Address());
    }

    public static ArtifactLocator FromMail(IMail mail)
    {
        return CreateNamed((IKeyAbstraction)mail, mail.Subject);
    }

    public static ArtifactLocator FromDbFileAt(IDbFile image, long offsetInFile)
    {
        return CreateNamed((IKeyAbstraction)image, GetOffsetInFileString(offsetInFile));
    }

    private static string GetOffsetInFileString(long offsetInFile)
    {
        // The offset is read as milliseconds, so 90000 becomes a 90-second TimeSpan, which
        // DateParser formats with a null second argument.
        return DateParser.FormatTimeSpan(TimeSpan.FromMilliseconds(offsetInFile), null);
    }

    public static ArtifactLocator FromDbFile(IDbFile image)
    {
        return CreateNamed((IKeyAbstraction)image, GetRelativePath(image));
    }

    public static ArtifactLocator FromFileName(IDbFile image)
    {
        // Folders get an empty name, so only non-folder files show their file name.
        return CreateNamed((IKeyAbstraction)image, (image.ArtifactFileMode == ArtifactFileMode.Folder) ? "" : image.FileName);
    }

    public static ArtifactLocator FromContact(IContact contact)
    {
        return CreateNamed((IKeyAbstraction)contact, ((IConversationContainer)contact).DisplayName);
    }

    public static ArtifactLocator FromGeolocation(IGeolocationData geoData)
    {
        return CreateNamed((IKeyAbstraction)geoData, "");
    }

    internal static ArtifactLocator Create(IKeyAbstraction geoData, EvidenceCenter.Base.ArtifactPathes.ArtifactOrigin Origin)
    {
        if (Origin == null)
        {
            return null;
        }
        return new ArtifactLocator(geoData, Origin);
    }

    internal static ArtifactLocator CreateNamed(IKeyAbstraction geoData, string Origin = "")
    {
        return new ArtifactLocator(geoData, Origin, 0L, 0L);
    }

    /// <summary>
    /// Returns empty when there is no display path or the mode is Path. Otherwise returns the
    /// display path, with the device name cut from its start when the disk counts as virtual. For
    /// device name D and path D\a.txt, the result is \a.txt.
    /// </summary>
    internal static string GetRelativePath(IDbFile image)
    {
        string artifactPath = image.GuiFriendlyFilePath;
        if (string.IsNullOrEmpty(artifactPath))
        {
            return string.Empty;
        }
        if (image.ArtifactFileMode == ArtifactFileMode.Path)
        {
            return string.Empty;
        }
        IVolume disk = image.Disk;
        if (!IsVirtualDisk(disk))
        {
            return artifactPath;
        }
        string diskPath = disk.DeviceName();
        // This StartsWith overload compares using the current culture.
        if (artifactPath.StartsWith(diskPath))
        {
            return artifactPath.Remove(0, diskPath.Length);
        }
        return artifactPath;
    }

    internal static bool IsVirtualDisk(IVolume diskInfo)
    {
        return false;
    }
}
