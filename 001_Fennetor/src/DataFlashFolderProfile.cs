/*
 * Recognizes a mission directory when its name passes the DATAFLASH check and it holds at least
 * one file matched by the .bin filter. Such directories are tagged with the DjiAssistant2
 * application type.
 */
using System.IO;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.Profiles;

internal class DataFlashFolderProfile : BaseProfileProvider
{
    protected override ApplicationType GetApplicationType() => ApplicationType.DjiAssistant2;
    public static string GetStatusAccumulator() => ".bin";
    private const string DataFlashPrefix = "DATAFLASH";
    public const string BinaryFileExtension = ".bin";


    protected override bool IsMissionDirectory(Fennetor.IO.DirectoryInfo directory)
    {
        if (NameMatcher.ContainsPatternStartsWith("DATAFLASH", directory.Name))
        {
            // Any stops at the first match, so a directory with no matching files returns false.
            return directory.GetFileNames(GetStatusAccumulator()).Any();
        }
        return false;
    }

}
