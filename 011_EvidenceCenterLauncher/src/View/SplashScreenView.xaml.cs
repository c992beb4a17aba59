/*
 * Code-behind for the splash screen view; it only loads its XAML content.
 */
namespace EvidenceCenter.Launcher.View
{
    public partial class SplashScreenView
    {
        public SplashScreenView()
        {
            InitializeComponent();
        }
    }
}
