using EvidenceCenter.Launcher.FeaturesManager;

namespace EvidenceCenter.Launcher.Licensing
{
    public static class Information
    {
        /// <summary>
        /// This always returns null, whatever manager is passed, so callers must handle a null
        /// result.
        /// </summary>
        public static IInformation GetInformation(FeaturesManager.FeaturesManager featuresManager)
        {
            return null;
        }
    }
}
