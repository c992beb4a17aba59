/*
 * Decides whether a file belongs to the image profile and adds its pictures to it. MatchesFile and
 * ProcessFile both run the same check in IsSupportedImage. That check looks up the extension in
 * the catalog built from MediaFormats.ImageExtensionMap, applies the minimum-size rule and then
 * runs an optional content validator. ProcessFile then adds either the file itself or each picture
 * read from a container.
 */
using System;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Images;
using FileInfo = Fennetor.IO.FileInfo;
using FileStream = Fennetor.IO.FileStream;
using Path = Fennetor.IO.Path;

internal sealed class ImageProfileScanner : ExtensionMatchedProfile<ImageProfile> {
    public ImageProfileScanner() : base(new FilterCatalog(MediaFormats.ImageExtensionMap)) {
    }

    protected override IProfile CreateProfile(string name) {
        return new ImageProfile(name);
    }

    protected override bool MatchesFile(FileInfo file, ITaskLogger options) {
        return IsSupportedImage(file, options);
    }

    private bool IsSupportedImage(FileInfo file, ITaskLogger options) {
        string path = file.FullName;
        string extension = Path.GetExtension(path, false);

        // Without a FilterCatalog handle, no file can match.
        if (!(GetHandle() is FilterCatalog catalog)) {
            return false;
        }

        Func<FileStream, bool> validator;

        // An extension missing from the catalog rejects the file before the disk is touched.
        if (!catalog.GetExtensions().TryGetValue(extension, out validator)) {
            return false;
        }

        if (!file.Exists) {
            return false;
        }

        // CanScan returns true for a file below the configured minimum size. Such a file is
        // rejected unless TaskRegistry.IsMatchingExtension accepts its path.
        if (MediaFormats.CanScan(path, file, options) && !TaskRegistry.IsMatchingExtension(path)) {
            return false;
        }

        // A listed extension with no validator is accepted on its extension alone. Containers are
        // accepted without their content being read.
        if (validator == null) {
            return true;
        }

        if (ProfileResolver.IsContainer(file)) {
            return true;
        }

        FileStream stream = null;

        try {
            stream = file.OpenRead();

            if (stream == null) {
                options.LogMessage(ProfileHelper.TransformText("Cannot open file \"{0}\" for reading", 6), path);
                return false;
            }

            return validator(stream);
        } finally {
            if (stream != null) {
                stream.Dispose();
            }
        }
    }

    protected override int ProcessFile(ImageProfile profile, FileInfo file, ITaskLogger options) {
        int count = 0;

        if (!IsSupportedImage(file, options)) {
            return 0;
        }

        // A plain file counts as one picture. A container returns the number of Picture items read
        // from it, which may be zero.
        if (!ProfileResolver.IsContainer(file)) {
            profile.GetPicture(file);
            count++;
            return count;
        }

        foreach (Picture picture in ProfileResolver.ReadItems(EvidenceCenter.Base.Helpers.MediaFileType.Image, profile, file).OfType<Picture>()) {
            profile.ContainsItem(picture);
            count++;
        }

        return count;
    }
}
