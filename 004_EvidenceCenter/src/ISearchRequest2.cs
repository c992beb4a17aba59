/*
 * Defines a stored search: its query text or predefined search kinds, the profile ids it covers,
 * and its creation and update times.
 */
using System.Collections.Generic;

public interface ISearchRequest2
{
    int SearchType { get; set; }

    string Text { get; set; }

    List<PredefinedSearchEnum> PredefinedSearchTypes { get; set; }

    System.DateTime CreatedTime { get; set; }

    System.DateTime UpdatedTime { get; set; }

    List<int> ProfileIdList { get; set; }

    int RequestId { get; set; }
}
