/*
 * A profile over generic DbFile items that adds only its history type and fixed type id. Queuing,
 * saving and deletion come unchanged from FileProfileBase.
 */
using System;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Profiles;

public sealed class CommonFileProfile : FileProfileBase<EvidenceCenter.DataModel.Interfaces.DbFile>
{
    [NonSerialized] internal string TransientLabel;

    public override HistoryType HistoryType => HistoryType.CommonFileProfile;
    public override int ProfileTypeId => 26;

    internal CommonFileProfile()
    {
    }

    public CommonFileProfile(string name) : base(name)
    {
    }
}
