/*
 * Checks the start page through the AppTest helpers. Launch opens the app on MainPage, and Save
 * writes a score row. Listed reads the best-scores list back as "Player Score" strings.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Phone.Tasks;
using MEMOX.Views;
using Xunit;

namespace MEMOX.Tests
{
    public class StartPageTests : AppTest
    {
        string[] Listed() => Find<ListBox>("lbBestScores").ItemsSource.Cast<ScoreBoard>().Select(s => s.Player + " " + s.Score).ToArray();

        [Fact]
        public void Launch_CreatesTheDatabaseOnceAndKeepsSavedScores()
        {
            // Each test starts with no database, and a second Launch must keep rows saved in
            // between.
            Assert.False(new ScoreBoardDataContext().DatabaseExists());
            Launch();
            Assert.True(new ScoreBoardDataContext().DatabaseExists());
            Assert.IsType<MainPage>(Page);
            Save(1, "Ann", 300);

            Launch();

            Assert.Equal(new[] { "Ann 300" }, Listed());
        }

        [Fact]
        public void ScoreBoard_ListsScoresBestFirstAndTheLatestPlayer()
        {
            Launch();
            Assert.Empty(Listed());
            Assert.Equal("", Find<TextBox>("tbPlayerName").Text);
            Save(1, "Ann", 300);
            Save(2, "Bob", 900);
            Save(3, "Cy", 100);

            Launch();

            // Best first; the name box holds the player of the last saved row.
            Assert.Equal(new[] { "Bob 900", "Ann 300", "Cy 100" }, Listed());
            Assert.Equal("Cy", Find<TextBox>("tbPlayerName").Text);
        }

        [Fact]
        public void About_OpensTheAboutPageAndBackReloadsTheStartPage()
        {
            Launch();
            Tap("ButAbout");
            Assert.IsType<AboutPage>(Page);
            Assert.Equal("about", Text("PageTitle"));
            // Saving while on the About page shows whether going back reloads the list.
            Save(1, "Ann", 300);

            app.RootFrame.GoBack();
            Dispatcher.UI.RunQueue();

            Assert.IsType<MainPage>(Page);
            Assert.Equal(new[] { "Ann 300" }, Listed());
        }

        [Fact]
        public void Rate_OpensTheStoresReviewPage()
        {
            Launch();
            int shown = MarketplaceReviewTask.Shown;

            Tap("ButRate");

            // The review task's shown count rises by one and the start page stays.
            Assert.Equal(shown + 1, MarketplaceReviewTask.Shown);
            Assert.IsType<MainPage>(Page);
        }
    }
}
