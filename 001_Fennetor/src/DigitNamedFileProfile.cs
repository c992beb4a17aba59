/*
 * Selects files found by a computed search pattern whose names, with the extension removed, are
 * made only of digits, and tags them DjiFlightRecord.
 */
using System;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.Profiles;

internal sealed class DigitNamedFileProfile : DroneProfileLoader
{
    internal static readonly string FileNamePattern = ProfileHelper.TransformText("", 14);

    internal override string GetSearchPattern() => FileNamePattern;

    internal override Func<string, bool> GetFileFilter() =>
        fileName => Path.GetFileNameWithoutExtension(fileName).All(char.IsDigit);

    internal override ApplicationType GetApplicationType() => ApplicationType.DjiFlightRecord;
}
