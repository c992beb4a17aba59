/*
 * Main window options that also keep the last opened case; the parameterless constructor passes
 * isDefault as false to the other one.
 */
using System;
using EvidenceCenter.Options;

namespace EvidenceCenter.Base.UI.Options
{
    [Serializable]
    public sealed class MainWindowOptions : BaseWindowOptions
    {
        #region Variables

        public RecentCaseOptions LastOpenCaseInfo;

        #endregion
        public MainWindowOptions() : this(false)
        {
        }

        public MainWindowOptions(Boolean isDefault) : base(isDefault)
        {
        }
    }
}
