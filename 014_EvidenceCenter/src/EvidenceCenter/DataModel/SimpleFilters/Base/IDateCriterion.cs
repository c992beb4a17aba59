/*
 * A date-range criterion with nullable From and To dates, separate time strings, formatted lower
 * and upper bounds, a list of days and a UTC flag. Its selected date type is one of
 * SupportedDateTypes, each mapped to database fields through IDateTypeComboItem. IsColumnRelated
 * tells whether a column name concerns it.
 */
using System;
using System.Collections.Generic;

namespace EvidenceCenter.DataModel.SimpleFilters.Base
{
  public interface IDateCriterion : IAtomicCriterion
  {
    bool IsColumnRelated(string columnName);

    bool IsUtc { get; set; }

    bool IsUtcLocalConversionRequired { get; }

    DateTime? From { get; set; }

    DateTime? To { get; set; }

    string FromTime { get; set; }

    string ToTime { get; set; }

    string FormattedLowerBound { get; }

    string FormattedUpperBound { get; }

    List<DayItem> Days { get; set; }

    string SelectedDateType { get; set; }

    IReadOnlyList<IDateTypeComboItem> SupportedDateTypes { get; }
  }
}
