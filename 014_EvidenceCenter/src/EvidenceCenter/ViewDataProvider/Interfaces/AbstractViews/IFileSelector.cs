namespace EvidenceCenter.ViewDataProvider.Interfaces.AbstractViews
{
    public interface IFileSelector
    {
        /// <summary>
        /// Holds the path the user picked; with SaveDialog set it may name a file that does not
        /// exist yet.
        /// </summary>
        string SelectedPath { get; set; }

        //Extension or spec object.
        object PathFilter { get; set; }
        /// <summary>
        /// Switches the selector between a save dialog and an open dialog.
        /// </summary>
        bool SaveDialog { get; set; }
        string DefaultFile { get; set; }
        /// <summary>
        /// Change default text on Browse Button. 
        /// </summary>
        string DisplayName { get; set; }
    }
}
