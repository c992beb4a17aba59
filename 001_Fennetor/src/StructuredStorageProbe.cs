/*
 * Checks whether an OpenMcdf compound-file storage contains a given stream, with one method per
 * stream. Each method returns false for a null storage. Otherwise it asks TryOpenStream for a name
 * built by ProfileHelper.TransformText from a string and a per-method integer. The methods share
 * no state, and each result depends only on the storage passed in and the name that TransformText
 * returns.
 */
using OpenMcdf;
using CFStorage = OpenMcdf.Storage;
using CFStream = OpenMcdf.CfbStream;

public static class StructuredStorageProbe
{
    private const string WordDocumentStreamName = "WordDocument";

    private const string BookStreamName = "Book";

    private const string WorkBookStreamName = "WorkBook";

    private const string PowerPointStreamName = "PowerPoint Document";

    private const string CatalogStreamName = "Catalog";

    private const string HwpSummaryStreamName = "\u0005HwpSummaryInformation";

    public static bool HasWordDocumentStream(CFStorage storage)
    {
        if (storage == null)
        {
            return false;
        }
        int num = 10;
        CFStream cfstream;
        // TryOpenStream reports a missing entry by returning false rather than throwing. The
        // opened stream in the out value is discarded, because only its presence matters.
        return storage.TryOpenStream(ProfileHelper.TransformText("", num), out cfstream);
    }

    public static bool HasBookStream(CFStorage storage)
    {
        if (storage == null)
        {
            return false;
        }
        // The integer is the only argument that differs between these methods, so it alone selects
        // the name that is probed.
        int num = 0;
        CFStream cfstream;
        return storage.TryOpenStream(ProfileHelper.TransformText("", num), out cfstream);
    }

    public static bool HasWorkBookStream(CFStorage storage)
    {
        if (storage == null)
        {
            return false;
        }
        int num = 10;
        CFStream cfstream;
        return storage.TryOpenStream(ProfileHelper.TransformText("", num), out cfstream);
    }

    public static bool HasPowerPointStream(CFStorage storage)
    {
        if (storage == null)
        {
            return false;
        }
        int num = 1;
        CFStream cfstream;
        return storage.TryOpenStream(ProfileHelper.TransformText("", num), out cfstream);
    }

    public static bool HasCatalogStream(CFStorage storage)
    {
        if (storage == null)
        {
            return false;
        }
        int num = 4;
        CFStream cfstream;
        // The lookup is made on the storage passed in. To probe at top level, callers must hand
        // over the root storage.
        return storage.TryOpenStream(ProfileHelper.TransformText("", num), out cfstream);
    }

    public static bool HasSummaryInformationStream(CFStorage storage)
    {
        if (storage == null)
        {
            return false;
        }
        int num = 15;
        CFStream cfstream;
        // The result is true only when TryOpenStream succeeds for the transformed name.
        return storage.TryOpenStream(ProfileHelper.TransformText("", num), out cfstream);
    }
}
