using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Xunit;

// The app, its database and the phone's dispatcher are one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MEMOX.Tests
{
    /// <summary>Drives the app as the host does, each test over a new, empty isolated storage.</summary>
    public abstract class AppTest
    {
        protected App app;

        protected AppTest()
        {
            string store = Path.Combine(AppContext.BaseDirectory, "IsolatedStorage");
            if (Directory.Exists(store))
                Directory.Delete(store, true);
        }

        protected PhoneApplicationPage Page => app.RootFrame.Content;

        protected T Find<T>(string name) => (T)Page.FindName(name);

        protected string Text(string name) => Find<System.Windows.Controls.TextBlock>(name).Text;

        protected void Launch()
        {
            app = new App();
            PhoneApplicationService.Current.RaiseLaunching();
            app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            Dispatcher.UI.RunQueue();
        }

        protected void Tap(string name) => Find<FrameworkElement>(name).PerformTap();

        protected static void Save(int id, string player, int score)
        {
            var scores = new ScoreBoardDataContext();
            scores.Scores.InsertOnSubmit(new ScoreBoard { Id = id, Player = player, Score = score });
            scores.SubmitChanges();
        }

        /// <summary>The picture that a tile shows, or null while it is face down.</summary>
        protected string Shows(int tile) =>
            Find<Rectangle>("Rectangle" + tile).Fill is ImageBrush { ImageSource: BitmapImage image } ? Path.GetFileName(image.UriSource.OriginalString) : null;

        protected void TapTile(int tile, int waitMs = 0)
        {
            Tap("Rectangle" + tile);
            Dispatcher.UI.Advance(TimeSpan.FromMilliseconds(waitMs));
        }

        /// <summary>Opens the game page for a player from the start page.</summary>
        protected void StartGame(string player)
        {
            Launch();
            Find<System.Windows.Controls.TextBox>("tbPlayerName").Text = player;
            Tap("ButStartGame");
        }

        /// <summary>Turns the tiles over two by two and notes what each shows.</summary>
        protected string[] Reveal()
        {
            var pictures = new string[16];
            for (int tile = 0; tile < 16; tile += 2)
            {
                TapTile(tile);
                TapTile(tile + 1);
                pictures[tile] = Shows(tile);
                pictures[tile + 1] = Shows(tile + 1);
                Dispatcher.UI.RunQueue();
            }
            return pictures;
        }

        protected void AssertDealtFaceDown()
        {
            Assert.All(Enumerable.Range(0, 16), tile => Assert.Null(Shows(tile)));
            var pairs = Reveal().GroupBy(picture => picture).ToList();
            Assert.Equal(8, pairs.Count);
            Assert.All(pairs, pair => Assert.True(pair.Key != null && pair.Count() == 2));
        }
    }
}
