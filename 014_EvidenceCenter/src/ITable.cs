/*
 * Table basics: grid columns, every detail item and the header text; IExportableEntity builds on
 * it.
 */
using System.Collections.Generic;
using EvidenceCenter.Forms.MainForm;

public interface ITable
{
  ItemListColumnsBase GridViewColumns { get; }

  IEnumerable<object> AllDetailItems { get; }

  string HeaderText { get; }
}
