// The phone SDK's build generates this file from Views/GamePage.xaml; here it is written once by hand, in that shape.
namespace MEMOX
{
    public partial class GamePage : Microsoft.Phone.Controls.PhoneApplicationPage
    {
        internal System.Windows.Controls.StackPanel spStats;
        internal System.Windows.Controls.TextBlock tbPoints;
        internal System.Windows.Controls.TextBlock tbMoves;
        internal System.Windows.Controls.TextBlock tbMistakes;
        internal System.Windows.Controls.Grid Grid1;
        internal System.Windows.Shapes.Rectangle Rectangle0;
        internal System.Windows.Shapes.Rectangle Rectangle1;
        internal System.Windows.Shapes.Rectangle Rectangle2;
        internal System.Windows.Shapes.Rectangle Rectangle3;
        internal System.Windows.Shapes.Rectangle Rectangle4;
        internal System.Windows.Shapes.Rectangle Rectangle5;
        internal System.Windows.Shapes.Rectangle Rectangle6;
        internal System.Windows.Shapes.Rectangle Rectangle7;
        internal System.Windows.Shapes.Rectangle Rectangle8;
        internal System.Windows.Shapes.Rectangle Rectangle9;
        internal System.Windows.Shapes.Rectangle Rectangle10;
        internal System.Windows.Shapes.Rectangle Rectangle11;
        internal System.Windows.Shapes.Rectangle Rectangle12;
        internal System.Windows.Shapes.Rectangle Rectangle13;
        internal System.Windows.Shapes.Rectangle Rectangle14;
        internal System.Windows.Shapes.Rectangle Rectangle15;
        internal System.Windows.Controls.Button butReset;
        internal System.Windows.Controls.TextBlock tbTime;
        internal System.Windows.Controls.TextBlock tbWin;

        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/MEMOX;component/Views/GamePage.xaml", System.UriKind.Relative));
            this.spStats = ((System.Windows.Controls.StackPanel)(this.FindName("spStats")));
            this.tbPoints = ((System.Windows.Controls.TextBlock)(this.FindName("tbPoints")));
            this.tbMoves = ((System.Windows.Controls.TextBlock)(this.FindName("tbMoves")));
            this.tbMistakes = ((System.Windows.Controls.TextBlock)(this.FindName("tbMistakes")));
            this.Grid1 = ((System.Windows.Controls.Grid)(this.FindName("Grid1")));
            this.Rectangle0 = ((System.Windows.Shapes.Rectangle)(this.FindName("Rectangle0")));
            this.Rectangle1 = ((System.Windows.Shapes.Rectangle)(this.FindName("Rectangle1")));
            this.Rectangle2 = ((System.Windows.Shapes.Rectangle)(this.FindName("Rectangle2")));
            this.Rectangle3 = ((System.Windows.Shapes.Rectangle)(this.FindName("Rectangle3")));
            this.Rectangle4 = ((System.Windows.Shapes.Rectangle)(this.FindName("Rectangle4")));
            this.Rectangle5 = ((System.Windows.Shapes.Rectangle)(this.FindName("Rectangle5")));
            this.Rectangle6 = ((System.Windows.Shapes.Rectangle)(this.FindName("Rectangle6")));
            this.Rectangle7 = ((System.Windows.Shapes.Rectangle)(this.FindName("Rectangle7")));
            this.Rectangle8 = ((System.Windows.Shapes.Rectangle)(this.FindName("Rectangle8")));
            this.Rectangle9 = ((System.Windows.Shapes.Rectangle)(this.FindName("Rectangle9")));
            this.Rectangle10 = ((System.Windows.Shapes.Rectangle)(this.FindName("Rectangle10")));
            this.Rectangle11 = ((System.Windows.Shapes.Rectangle)(this.FindName("Rectangle11")));
            this.Rectangle12 = ((System.Windows.Shapes.Rectangle)(this.FindName("Rectangle12")));
            this.Rectangle13 = ((System.Windows.Shapes.Rectangle)(this.FindName("Rectangle13")));
            this.Rectangle14 = ((System.Windows.Shapes.Rectangle)(this.FindName("Rectangle14")));
            this.Rectangle15 = ((System.Windows.Shapes.Rectangle)(this.FindName("Rectangle15")));
            this.butReset = ((System.Windows.Controls.Button)(this.FindName("butReset")));
            this.tbTime = ((System.Windows.Controls.TextBlock)(this.FindName("tbTime")));
            this.tbWin = ((System.Windows.Controls.TextBlock)(this.FindName("tbWin")));
        }
    }
}
