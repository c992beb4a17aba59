// Stand-in for the Stylet package (not served here): Stylet.Xaml.ApplicationLoader, the resource
// dictionary that, once given a bootstrapper, ties it to the running WPF application.
using System.Windows;

namespace Stylet.Xaml
{
    public class ApplicationLoader : ResourceDictionary
    {
        private BootstrapperBase _bootstrapper;

        public BootstrapperBase Bootstrapper
        {
            get => _bootstrapper;
            set
            {
                _bootstrapper = value;
                _bootstrapper?.Setup(Application.Current);
            }
        }
    }
}
