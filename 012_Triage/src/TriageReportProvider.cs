/*
 * Supplies a one-row triage report table describing when and on which machine a triage ran. The
 * provider builds its table once in the constructor, and GetTable hands back that same instance on
 * every call. Each column computes its value from a lambda that ignores its argument, so the
 * single placeholder item in AllDetailItems yields exactly one value per column.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Forms.MainForm;
using EvidenceCenter.Ui.Interface;

internal sealed class TriageReportProvider : ObjectGroup {
    private readonly ITable table;

    public TriageReportProvider(System.DateTime startTime, System.DateTime endTime) : base(string.Empty) {
        table = new TriageReportTable(startTime, endTime);
    }
    public override ITable GetTable() {
        return table;
    }
    private class TriageReportTable : ITable {
        public TriageReportTable(System.DateTime startPeriod, System.DateTime endPeriod) {
            // The hardware ID is resolved once here and captured, so every read of the last column
            // returns this construction-time value.
            var hardwareId = EvidenceCenterGui.Instance.DependencyInjectionResolver.GetTypeInstance<IUiApplicationController>().HardwareId;

            // Seven columns, each computed by a lambda: the generation-time column reads
            // DateTime.Now whenever a value is evaluated, so it reflects render time, while the
            // start and end columns format the periods captured at construction.
            GridViewColumns = new ItemListColumnsBase((IEnumerable<ItemListColumnInfoBase>)new ItemListColumnInfoBase[7]
            {
        new ItemListColumnInfoBase(new Guid("{A309BEA2-310E-4EFC-93FE-F744A3358C19}"), "Properties_Terms_ReportGenerationTime", "", "Properties_Terms_Time", acs => DateFormatter.FormatDate(DateTime.Now, "")),
        new ItemListColumnInfoBase(new Guid("{C06B305A-30F8-4D1A-8F19-85D84C15D4C3}"), "Properties_Terms_Version", "", "Properties_Terms_Version", acs => EvidenceCenterGui.Instance.BrandManager.ProductVersionWithBuild),
        new ItemListColumnInfoBase(new Guid("{6838295C-EBC8-4B61-9C51-512C3EE05212}"), "Properties_Terms_ComputerName", "", EvidenceCenter.Ui.WPF.Localization.Locale.PropertiesTerms.Computer, acs => SystemInfo.GetMachineName()),
        new ItemListColumnInfoBase(new Guid("{05352D36-A31B-44E6-9B78-81BAD3B82A39}"), "Properties_Terms_UserName", "", EvidenceCenter.Ui.WPF.Localization.Locale.PropertiesTerms.Computer, acs => SystemInfo.GetUserName()),
        new ItemListColumnInfoBase(new Guid("{3399B6AB-4AC8-4539-BDA2-EBFF0C06B3B1}"), "Properties_Terms_TriageStartedAt", "", "Properties_Terms_Time", acs => DateFormatter.FormatDate(startPeriod, "")),
        new ItemListColumnInfoBase(new Guid("{56813171-F749-46ED-B6BC-0DDB828EE412}"), "Properties_Terms_TriageCompletedAt", "", "Properties_Terms_Time", acs => DateFormatter.FormatDate(endPeriod, "")),
        new ItemListColumnInfoBase(new Guid("{849CBC84-C658-41D9-8E44-5BAB7FAC76E3}"), "Properties_Terms_DongleID", "", "Properties_Terms_DongleID", acs => hardwareId)}, HeaderText, EvidenceCenter.Ui.WPF.Localization.Locale.PropertiesTerms.ReadingItems, false, false);
        }

        public ItemListColumnsBase GridViewColumns { get; }

        public IEnumerable<object> AllDetailItems
        {
            get
            {
                // A new object acts only as the one row; no column lambda inspects it.
                return (IEnumerable<object>)new object[1]{ new object() };
            }
        }

        public string HeaderText
        {
            get
            {
                return EvidenceCenter.Ui.WPF.Localization.Locale.PropertiesTerms.TriageReportInfo;
            }
        }
    }
}
