/*
 * Holds the open-case window's saved settings: the case root folder, the last opened case and a
 * list of recent cases, serialized as XML, with a second pair of properties stored under other
 * element names. Each update to a case passes through ResetRecentCaseInformation, which makes that
 * case the last opened one if it differs, then applies the same change to it and to any matching
 * recent entry. Cases are matched with IsSameCase, not by reference.
 */
#nullable disable
using Fennetor.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace EvidenceCenter.Options;

[Serializable]
[XmlInclude(typeof(RecentCaseOptions))]
public sealed class OpenCaseOptions : Base.UI.Options.BaseWindowOptions
{
    public const int DataSourcesInventionVersion = 1;

    private List<RecentCaseOptions> recentCases = new List<RecentCaseOptions>();

    private List<RecentCaseOptions> recentCasesV0 = new List<RecentCaseOptions>();

    protected override int LatestVersion => OpenCaseOptions.DataSourcesInventionVersion;

    public string CaseRootFolder { get; set; }

    public RecentCaseOptions LastOpenedCase { get; set; }

    [XmlElement("LastSelectedCase")]
    public RecentCaseOptions LastOpenedCaseV0 { get; set; }

    [XmlArray("RecentCases")]
    [XmlArrayItem("RecentCase")]
    public List<RecentCaseOptions> RecentCases
    {
        get => recentCases;
        set => recentCases = value;
    }

    [XmlArray("RecentCasesArray")]
    [XmlArrayItem("RecentCasesItem")]
    public List<RecentCaseOptions> RecentCasesV0
    {
        get => recentCasesV0;
        set => recentCasesV0 = value;
    }

    public OpenCaseOptions()
      : base(false)
    {
    }

    public OpenCaseOptions(bool isTest)
      : base(isTest)
    {
    }

    /// <summary>
    /// Stored versions up to 1 pass; any higher version fails.
    /// </summary>
    public override bool Validate() => this.Version <= OpenCaseOptions.DataSourcesInventionVersion;

    public void AddRecentCase(RecentCaseOptions newValue)
    {
        // A case already in the list by IsSameCase is ignored, so the existing entry keeps its old
        // values.
        if (this.RecentCases.Any<RecentCaseOptions>(r => r.IsSameCase(newValue)))
            return;
        this.RecentCases.Add(newValue);
    }

    public void UpdateDataSources(RecentCaseOptions newValue)
    {
        this.ResetRecentCaseInformation(newValue, r => r.DataSources = newValue.DataSources);
    }

    public void OpenCase(RecentCaseOptions item)
    {
        // The same timestamp goes to the item and, through the helper, to the matching recent
        // entry.
        item.LastOpenedUtc = DateTime.UtcNow;
        this.CaseRootFolder = Path.GetDirectoryName(item.Path);
        this.ResetRecentCaseInformation(item, r => r.LastOpenedUtc = item.LastOpenedUtc);
    }

    public void UpdateDisplayName(RecentCaseOptions item)
    {
        this.ResetRecentCaseInformation(item, r => r.DisplayName = item.DisplayName);
    }

    public void UpdateCreatedBy(RecentCaseOptions item)
    {
        this.ResetRecentCaseInformation(item, r => r.CreatedBy = item.CreatedBy);
    }

    public void RemoveRecentCase(RecentCaseOptions item)
    {
        // Removes every matching entry but leaves LastOpenedCase as it is.
        this.RecentCases.RemoveAll(r => r.IsSameCase(item));
    }

    private void ResetRecentCaseInformation(
      RecentCaseOptions item,
      Action<RecentCaseOptions> process)
    {
        // A matching LastOpenedCase is kept and updated in place. Otherwise the item replaces it,
        // so process then writes the item's values onto the item itself. For example, opening a
        // new case X makes X last opened and then stamps only the recent entry matching X.
        if (!item.IsSameCase(this.LastOpenedCase))
            this.LastOpenedCase = item;
        process(this.LastOpenedCase);
        RecentCaseOptions recentCase = this.FindRecentCase(item);
        if (recentCase != null)
            process(recentCase);
    }

    private RecentCaseOptions FindRecentCase(RecentCaseOptions newValue)
    {
        return this.RecentCases.FirstOrDefault<RecentCaseOptions>(recentCase => recentCase.IsSameCase(newValue));
    }
}
