using System;
using EvidenceCenter.Base.Time;
using EvidenceCenter.Ui.Interface;

public class CaseTimeHelper
{
  [NonSerialized]
  internal string TransientLabel;

  public static DateTime ToZonedDateTime(
    int diskId,
    DateTime? value)
  {
    // Null or default timestamps skip the disk's time zone lookup and come back as
    // default(DateTime), so callers must treat that as no value.
    if (value.HasValue && !TimeFormatHelper.IsDefault(value))
    {
      TimeZoneInfo timeZone = GetCaseTimeZone(diskId);
      return TimeZoneConverter.ToSpecifiedZone(value.Value, timeZone);
    }

    return default(DateTime);
  }

  public static TimeZoneInfo GetCaseTimeZone(int diskId)
  {
    // Returns null when the case cache or disk is missing, or the disk is no volume with a zone.
    return (EvidenceCenterGui.Instance.CaseInfoCache?.GetDiskById(diskId) as IVolume)?.TimeZone();
  }

  public CaseTimeHelper()
  {
  }
}
