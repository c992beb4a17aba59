namespace EvidenceCenter.Base
{
    /// <summary>
    /// Gives the features of the installed licence file; a new manager reads the file on each call.
    /// </summary>
    public static class FeaturesManagerProvider
    {
        public static IFeaturesManager GetFeaturesManager()
        {
            return new EvidenceCenter.Launcher.FeaturesManager.FeaturesManager();
        }
    }
}
