using System;
using System.Collections.Generic;
using ElsaTia;

internal sealed partial class WelrafenFileExportProvider
{
    private sealed partial class FileListColumns
    {
        /// <summary>
        /// The list shows <paramref name="files"/>; the period is the triage's, shown in the
        /// report header.
        /// </summary>
        public FileListColumns(IReadOnlyCollection<WelrafenFile> files, DateTime periodStart, DateTime periodEnd)
            : base(() => files)
        {
            this.periodStart = periodStart;
            this.periodEnd = periodEnd;
        }
    }
}
