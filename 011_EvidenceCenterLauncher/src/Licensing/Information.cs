using EvidenceCenter.Launcher.FeaturesManager;

namespace EvidenceCenter.Launcher.Licensing
{
    public static class Information
    {
        /// <summary>
        /// The dongle and activated-licence check for the licence the manager has read.
        /// </summary>
        public static IInformation GetInformation(FeaturesManager.FeaturesManager featuresManager)
        {
            return new LocalInformation(featuresManager);
        }
    }
}
