/*
 * Describes one column of the items list: its header, width limits, position, category, value type
 * and how it takes part in reports.
 */
using EvidenceCenter.Base.TypeConverting;
using System;

namespace EvidenceCenter.Forms.MainForm
{
    public interface IItemListColumnInfoBase
    {
        string HeaderText { get; set; }

        bool InitialVisible { get; set; }

        bool IsReportOnly { get; set; }
        
        string Category { get; set; }

        /// <summary>
        /// Unlike IsReportOnly, this flag has no setter here, so code holding only this interface
        /// can read it but not change it.
        /// </summary>
        bool IsExcludedFromReport { get; }

        Guid Key { get; set; }

        int MinimumWidth { get; set; }

        int Width { get; set; }
        
        int InitialPosition { get; set; }

        SupportedConverterTypes Type { get; set; }
        int ReportColumnWeight { get; set; }
    }
}
