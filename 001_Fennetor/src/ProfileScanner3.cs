/*
 * Recognises Digsby data: a file counts only if its name ends in ".log" and its content starts
 * with the SQLite 3 header text. The static constructor turns that header constant into ASCII
 * bytes once. LoadProfiles passes the first location-analysis file to IsAvailable and yields a
 * profile for it when it matches.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

//HEADER_END    
internal sealed class ProfileScanner3 : MessengerSearcherAltBase
{
    #region Static
    /// <summary>
    /// ASCII bytes of the SQLite header text, which IsAvailable compares against the start of each
    /// candidate file.
    /// </summary>
    private static readonly byte[] sqlitePrefixBytes;

    static ProfileScanner3()
    {
        /* USER CODE STATIC */
        sqlitePrefixBytes = Encoding.ASCII.GetBytes(SQLITE_HEADER);
    }
    #endregion Static

    #region Non-Static

    #region SERVICE members

    internal const string Extension = ".cmb";

    private const string LOG_EXTENSION = ".log";
    
    [System.NonSerialized]
    private string account;
    
    public override MessengerType GetMessengerType()
    {
        /* USER CODE MESSENGER_TYPE */
        return MessengerType.Digsby;
        /* USER CODE MESSENGER_TYPE */
    }

    #endregion SERVICE members

    #region Profiles

    /// <summary>
    /// Only firstFileForLocationAnalysis is examined, so this yields zero or one profile, created
    /// with empty strings for the last four factory arguments.
    /// </summary>
    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo profileDirectory, FileInfo firstFileForLocationAnalysis, IList<string> otherFilesForLocationAnalysis, int numberOfFiles, IList<IProfile> otherProfiles, ITaskLogger options)
    {
        /* USER CODE PROFILE */
        if (IsAvailable(firstFileForLocationAnalysis))
            yield return ImProfileFactory.CreateFromFile(this, firstFileForLocationAnalysis, context, "", "", "", "");
        /* USER CODE PROFILE */
    }

    #endregion Profiles

    #region IsAvailable

   
    private bool IsAvailable(FileInfo f)
    {
        /* USER CODE AVAILABLE */
         if (!NameMatcher.EndsWith(f.Name, LOG_EXTENSION))
             return false;
         // The header is read only after the name test passes, so files with other suffixes are
         // never opened.
         return FileMatchHelper.HasHeader(f, sqlitePrefixBytes);
        /* USER CODE AVAILABLE */
    }
    
    #endregion IsAvailable

    #region NESTED

    /* USER CODE NESTED */
    private const string SQLITE_HEADER = "SQLite format 3";
    /* USER CODE NESTED */

    #endregion NESTED

    #endregion Non-Static    
}// class ProfileScanner3 : MessengerSearcherAltBase
