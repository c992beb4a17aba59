using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System;
using System.IO;
using System.Collections;
using EvidenceSourceInterop;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Xml.Serialization;
using IDispatch = System.Object;
using DirectoryInfo = Fennetor.IO.DirectoryInfo;
using FileInfo = Fennetor.IO.FileInfo;

using EvidenceCenter.Reports.HtmlExport;
using EvidenceCenter.Base;
using EvidenceCenter.Base.General;
using EvidenceCenter.Base.Analyzers.Messenger;
using EvidenceCenter.Base.DataTypes;
using EvidenceCenter.Base.DataTypes.BuddyDataTypes;
using EvidenceCenter.Base.DataTypes.DeviceDataTypes;
using EvidenceCenter.Base.EvidenceGraph.Base;
using EvidenceCenter.Base.EvidenceGraph.Nodes;
using EvidenceCenter.Base.WPFUtils.Factory;
using EvidenceCenter.Base.T24StandardObjects;
using EvidenceCenter.Base.WPFControls.CancellateControl;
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
        if (!NameMatcher.m(file.Name, "history.db"))
        {
            yield break;
        }

        if (!NameMatcher.m(directory.Name, "databases"))
        {
            yield break;
        }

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
