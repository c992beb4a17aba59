/*
 * Yields one Bubbly messenger profile, built from the parent of a folder named databases, whenever
 * that folder directly holds a file named history.db. LoadProfiles checks the file name, then the
 * directory name, and ends without yielding at the first failed check.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System;
using System.IO;
using System.Collections;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Xml.Serialization;
using IDispatch = System.Object;
using DirectoryInfo = Fennetor.IO.DirectoryInfo;
using FileInfo = Fennetor.IO.FileInfo;

using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.Core;

internal sealed class HistoryDbProfileSource : MessengerSearcherAltBase {

    internal const String DatabaseFileName = "history.db";

    internal const String ArtifactKind = "history";

    public override MessengerType GetMessengerType()
    {
        return MessengerType.Bubbly;
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<String> names, Int32 depth, IList<IProfile> profiles, ITaskLogger options)
    {
        if (!NameMatcher.AreEqual(file.Name, "history.db"))
        {
            yield break;
        }

        if (!NameMatcher.AreEqual(directory.Name, "databases"))
        {
            yield break;
        }

        // The using block encloses the yield, so the parent handle stays open until the caller
        // moves past the profile or disposes the enumerator.
        using (DirectoryInfo parent = directory.Parent)
        {
            if (parent == null)
            {
                yield break;
            }

            yield return ImProfileFactory.CreateFromDirectory(this, parent, context, "", "");
        }
    }
}
