/*
 * Serializable options that hold one selected index for the artifacts tree.
 */
using System;
using EvidenceCenter.Base.UI.Options;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    public class SelectedTreeInArtifactsOptions : BaseOptions
    {
        public int SelectedIndex;

        [Obsolete("For serialization only")]
        public SelectedTreeInArtifactsOptions()
        {
        }

        /// <summary>
        /// Stores the index as given, without any range check.
        /// </summary>
        public SelectedTreeInArtifactsOptions(int selectedIndex)
        {
            SelectedIndex = selectedIndex;
        }
    }
}
