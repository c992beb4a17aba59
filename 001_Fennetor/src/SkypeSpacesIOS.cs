/*
 * Analyzers that pick messenger database files out of app container directories. The abstract base
 * supplies HasMetadataFile, which finds a metadata file in a directory, reads it as a plist
 * dictionary and compares one of its values with an identifier. AppContainerProfileSource first
 * filters files by exact name, then calls that check with the identifier set in its constructor,
 * and yields one profile for each file that passes both steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.IO;

abstract class SharedDataProfileSourceBase : MessengerSearcherAltBase
{
    protected const String SharedDataDatabaseFile = "nextplusSharedData.sqlite";
    
    const String MetadataFileName = ".com.apple.mobile_container_manager.metadata.plist";
    
    const String MetadataIdentifierKey = "MCMMetadataIdentifier";
    
    [NonSerialized]
    String cachedPath;
    
    /// <summary>
    /// Only the first file returned for the pattern is examined. acceptMissing alone decides the
    /// result when the directory has no such file. The using block disposes the found file object
    /// once the check is done.
    /// </summary>
    protected static Boolean HasMetadataFile(DirectoryInfo directory, Boolean acceptMissing, String identifier)
    {
        using (FileInfo metadataFile = directory.GetFiles(ProfileHelper.TransformText("", 19)).FirstOrDefault<FileInfo>())
        {
            if (metadataFile == null)
            {
                return acceptMissing;
            }
            return MatchesIdentifier(metadataFile, identifier);
        }
    }
    
    /// <summary>
    /// Returns false for a null or empty identifier, content that is not a plist dictionary, a
    /// missing key or a null value. Otherwise it compares the value's ToString text with the
    /// identifier through NameMatcher.AreEqual.
    /// </summary>
    static Boolean MatchesIdentifier(FileInfo metadataFile, String identifier)
    {
        if (String.IsNullOrEmpty(identifier))
        {
            return false;
        }
        PlistDictionary plist = PlistReader2.ParseFile(metadataFile) as PlistDictionary;
        if (plist == null)
        {
            return false;
        }
        PlistObject value;
        if (!plist.TryGetValue(ProfileHelper.TransformText("", 1), out value))
        {
            return false;
        }
        if (value == null)
        {
            return false;
        }
        return NameMatcher.AreEqual(identifier, value.ToString());
    }
}

sealed class AppContainerProfileSource : SharedDataProfileSourceBase
{
    private String containerIdentifier;
    
    [NonSerialized]
    private String cachedText;
    
    public override AnalyzerVersion Version
    {
        get
        {
            return new AnalyzerVersion
            {
                Major = 1, 
                Minor = 3, 
                Build = 2, 
                Version = 1
            };
        }
    }
    
    public override MessengerType GetMessengerType()
    {
        return MessengerType.SkypeSpacesIos;
    }
    
    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<String> names, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        if (!NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 1)))
        {
            yield break;
        }
        // Passing true lets a directory with no metadata file through. Only a metadata file whose
        // identifier is absent or differs rejects the file.
        if (!HasMetadataFile(directory, true, containerIdentifier))
        {
            yield break;
        }
        yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
    }
    
    /// <summary>
    /// The identifier is set once here. Unlike the cached fields, it has no NonSerialized
    /// attribute.
    /// </summary>
    public AppContainerProfileSource()
    {
        containerIdentifier = ProfileHelper.TransformText("ͿӀ", 12);
    }
}
