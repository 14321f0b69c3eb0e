// The phone SDK's build generates this file from MainPage.xaml; here it is written once by hand, in that shape.
namespace MEMOX
{
    public partial class MainPage : Microsoft.Phone.Controls.PhoneApplicationPage
    {
        internal System.Windows.Controls.Grid LayoutRoot;
        internal System.Windows.Controls.TextBox tbPlayerName;
        internal System.Windows.Controls.Button ButStartGame;
        internal System.Windows.Controls.Button ButRate;
        internal System.Windows.Controls.Button ButAbout;
        internal System.Windows.Controls.ListBox lbBestScores;

        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/MEMOX;component/MainPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.tbPlayerName = ((System.Windows.Controls.TextBox)(this.FindName("tbPlayerName")));
            this.ButStartGame = ((System.Windows.Controls.Button)(this.FindName("ButStartGame")));
            this.ButRate = ((System.Windows.Controls.Button)(this.FindName("ButRate")));
            this.ButAbout = ((System.Windows.Controls.Button)(this.FindName("ButAbout")));
            this.lbBestScores = ((System.Windows.Controls.ListBox)(this.FindName("lbBestScores")));
        }
    }
}
