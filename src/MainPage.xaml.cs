/*
 * Shows the start screen: on load it reads every stored score, lists them from highest to lowest
 * and fills the name box with a player name taken from the stored rows. Its buttons open the game
 * page with that name, open the about page, or open the store review page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace MEMOX
{
    public partial class MainPage : PhoneApplicationPage
    {


        // Constructor
        public MainPage()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(MainPage_Loaded);
        }

        void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            ScoreBoardDataContext scoreContext = new ScoreBoardDataContext();
            lbBestScores.Dispatcher.BeginInvoke(() =>
                                               {
                                                   // ToList pulls every row before Dispose, so the sort
                                                   // below works on the list in memory and not on the
                                                   // closed context.
                                                   List<ScoreBoard> score = scoreContext.Scores.ToList();
                                                   scoreContext.Dispose();

                                                   lbBestScores.DataContext = score.OrderByDescending(c => c.Score);
                                                   if (score.Count > 0)
                                                   {
                                                       // Last is taken from the rows in the order the store
                                                       // returned them, not from the sorted list, so it
                                                       // need not be the top scorer.
                                                       tbPlayerName.Text = score.Last().Player;
                                                   }

                                               });
        }

        private void ButStartGame_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // The name goes into the query string escaped, and GamePage reads it back, as typed, as
            // "Player".
            NavigationService.Navigate(new Uri("/Views/GamePage.xaml?Player=" + Uri.EscapeDataString(tbPlayerName.Text), UriKind.Relative));
        }

        private void ButAbout_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/Views/AboutPage.xaml", UriKind.Relative));
        }

        private void ButRate_Click(object sender, RoutedEventArgs e)
        {
            var marketplaceReviewTask = new Microsoft.Phone.Tasks.MarketplaceReviewTask();
            marketplaceReviewTask.Show();

        }

    }
}
