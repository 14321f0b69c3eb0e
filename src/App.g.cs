// The phone SDK's build generates this file from App.xaml; here it is written once by hand, in that shape.
namespace MEMOX
{
    public partial class App : System.Windows.Application
    {
        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/MEMOX;component/App.xaml", System.UriKind.Relative));
        }
    }
}
