/*
 * Lets a master-detail entity supply grid cell formatting for a given model object.
 */
using EvidenceCenter.Ui.View.Grid;

public interface IDataRowFormattableMasterDetailEntity
{
  DataGridAsyncCellFormatting GetFormatting(object modelObject);
}
