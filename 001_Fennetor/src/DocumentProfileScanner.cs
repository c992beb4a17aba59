/*
 * Collects document files into a document profile. A file must pass the base extension match
 * against all format codes and also have a non-empty detected file type. Each accepted file is
 * added to the profile as one item.
 */
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base;

internal sealed class DocumentProfileScanner : ExtensionMatchedProfile<DocumentProfile>
{
    public DocumentProfileScanner()
        : base(new ExtensionListBase(FileFormatCatalog.AllFormatCodes))
    {
    }

    protected override IProfile CreateProfile(string path)
    {
        return new DocumentProfile(path);
    }

    /// <summary>
    /// No logger is passed here, so detection runs with a null context; ProcessFile repeats the
    /// same check with its logger before adding the file.
    /// </summary>
    protected override bool MatchesFile(FileInfo file, ITaskLogger options)
    {
        return IsDocumentFile(file);
    }

    protected override int ProcessFile(DocumentProfile profile, FileInfo file, ITaskLogger options)
    {
        if (IsDocumentFile(file, options))
        {
            profile.ContainsItem(file);
            return 1;
        }
        return 0;
    }

    private bool IsDocumentFile(FileInfo file, ITaskLogger context = null)
    {
        if (base.IsMatchingFile(file))
        {
            // Detection runs through SafeExecutor with string.Empty passed as its default, and an
            // empty result rejects the file at the final check.
            string text = Base.Ui.WPF.SafeExecutor.Execute(() => FileTypeDetector.ExtractFileType(file, null, context), string.Empty, null, null);
            // When the detected type equals this transformed name, setup API logs and names in the
            // event log analyzer's supported list are excluded; other such files are accepted.
            if (NameMatcher.AreEqual(ProfileHelper.TransformText("", 8), text))
            {
                string name = file.Name;
                if (RegistryFileScanner.IsSetupApiLog(name))
                {
                    return false;
                }
                return !SystemEventLogAnalyzer.SupportedFileNames.Contains(name);
            }
            return !string.IsNullOrEmpty(text);
        }
        return false;
    }
}
