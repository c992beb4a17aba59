/// <summary>
/// Interface that help to fill detail items into groups.
/// If this interface implemented then master entity will fill detail items grouped by SubgroupKey
/// </summary>
public interface IDetailGroupableEntity
{
  /// <summary>
  /// Returns key of group for given detail model object.
  /// </summary>
  string GetSubgroupKey(object detailModelObject);

  /// <summary>
  /// Returns unique display name of group. Display name of the group.
  /// </summary>
  string GetSubgroupUniqueDisplayName(object detailModelObject);

  /// <summary>
  /// Only one group will be added. If want sort by subgroups - you should implement IDetailGroupableEntity.
  /// Here you should set true
  /// </summary>
  bool OneSubgroupForEntity { get; }
}
