/*
 * Checks whether a file's name matches a name produced by ProfileHelper.TransformText, for use by
 * profile finders.
 */
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;
using Fennetor.IO;

internal abstract class CallHistoryProfileFinder : TypedProfileBase<ApplicationProfile>
{
    private const string CallHistoryFileName = "CallHistory.storedata";

    /// <summary>
    /// Returns true only when NameMatcher judges the file name equal to the transformed text.
    /// </summary>
    protected static bool GetFilePath(FileInfo file)
    {
        return NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 6));
    }
}
