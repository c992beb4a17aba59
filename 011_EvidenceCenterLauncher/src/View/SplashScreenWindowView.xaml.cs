/*
 * Code-behind for the splash screen window; it only builds its XAML layout.
 */
using System.Windows;

namespace EvidenceCenter.Launcher.View
{
    public partial class SplashScreenWindowView
    {
        public SplashScreenWindowView()
        {
            InitializeComponent();
        }
    }
}
