/*
 * Builds a RegistryProfile from this analyzer, the input file and the reader that the subclass
 * returns from GetRegistryReader.
 */
using System.Diagnostics.CodeAnalysis;
using Fennetor.IO;
using EvidenceCenter.DataModel.Registry;

/// <inheritdoc />
[SuppressMessage("ReSharper", "EmptyConstructor")]
internal abstract class RegistryProfileAnalyzer : FileSystemProfileSource<RegistryProfile> {

    protected abstract ProfileKind3 GetRegistryReader();

    protected sealed override RegistryProfile LoadProfile(IVolume context, FileInfo inputFile, DirectoryInfo outputLocation) {
        // GetRegistryReader is called on every load, so each profile gets the reader returned at
        // that moment.
        return new RegistryProfile(this, inputFile, GetRegistryReader());
    }
}
