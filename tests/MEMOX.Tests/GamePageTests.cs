/*
 * Drives the game page through the AppTest helpers. A game is started for a named player, and
 * tiles are tapped by index. The UI dispatcher's queue and clock are run by hand, so delayed work
 * such as turning a wrong pair back happens at a chosen point. Reveal gives each tile's picture,
 * which lets later taps aim at matching or non-matching tiles. Stats reads the counters, and the
 * scoring checked is +200 per pair and −20 per mistake, plus a win bonus of 400 minus the elapsed
 * tenths.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Xunit;

namespace MEMOX.Tests
{
    public class GamePageTests : AppTest
    {
        (int Points, int Moves, int Mistakes) Stats() => (int.Parse(Text("tbPoints")), int.Parse(Text("tbMoves")), int.Parse(Text("tbMistakes")));

        /// <summary>Face-down tiles, one of each picture, by what a reveal saw.</summary>
        IGrouping<string, int>[] Hidden(string[] pictures) =>
            Enumerable.Range(0, 16).Where(t => Shows(t) == null).GroupBy(t => pictures[t]).ToArray();

        [Fact]
        public void Start_OpensTheGameForThePlayerWithANewDeal()
        {
            StartGame("Ann Lee");

            Assert.IsType<GamePage>(Page);
            Assert.Equal("Ann Lee", Page.NavigationContext.QueryString["Player"]);
            AssertDealtFaceDown();
        }

        [Fact]
        public void Play_APairStaysUpAndAWrongPairTurnsBack()
        {
            StartGame("Ann");
            string[] pictures = Reveal();
            int[] pair = Hidden(pictures)[0].ToArray();
            var before = Stats();

            TapTile(pair[0]);
            Assert.Equal(pictures[pair[0]], Shows(pair[0]));
            TapTile(pair[1]);
            // Runs queued UI work so the match settles before the counters are read.
            Dispatcher.UI.RunQueue();

            Assert.Equal((before.Points + 200, before.Moves + 1, before.Mistakes), Stats());
            Assert.Equal(pictures[pair[0]], Shows(pair[0]));
            Assert.Equal(pictures[pair[1]], Shows(pair[1]));

            int[] wrong = Hidden(pictures).Take(2).Select(g => g.First()).ToArray();
            TapTile(wrong[0]);
            TapTile(wrong[1]);
            Assert.Equal(pictures[wrong[1]], Shows(wrong[1]));
            // A wrong pair costs 20 points and a mistake but still counts as a move: 200 − 20
            // leaves 180 over the start.
            Assert.Equal((before.Points + 180, before.Moves + 2, before.Mistakes + 1), Stats());

            // Both wrong tiles turn face down only after the queue runs.
            Dispatcher.UI.RunQueue();

            Assert.Null(Shows(wrong[0]));
            Assert.Null(Shows(wrong[1]));
        }

        [Fact]
        public void Play_TheSameTileTwiceOrAGuessedTileCountsForNothing()
        {
            StartGame("Ann");
            string[] pictures = Reveal();
            int[] guessed = Hidden(pictures)[0].ToArray(), other = Hidden(pictures)[1].ToArray();
            TapTile(guessed[0]);
            TapTile(guessed[1]);
            Dispatcher.UI.RunQueue();
            var before = Stats();

            // Tapping the same tile again and then a guessed tile must leave all three counters
            // unchanged.
            TapTile(other[0]);
            TapTile(other[0]);
            TapTile(guessed[1]);
            Dispatcher.UI.RunQueue();

            Assert.Equal(before, Stats());
            // other[0] stays open through those taps, so this completes its pair for +200 and one
            // move.
            TapTile(other[1]);
            Assert.Equal((before.Points + 200, before.Moves + 1, before.Mistakes), Stats());
        }

        [Fact]
        public void Time_StartsAtTheFirstTapAndShowsTenths()
        {
            StartGame("Ann");
            Dispatcher.UI.Advance(TimeSpan.FromSeconds(3));
            Assert.Equal("0", Text("tbTime"));

            TapTile(0);
            TapTile(1);
            Dispatcher.UI.Advance(TimeSpan.FromMilliseconds(1250));

            // 1250 ms reads as 1.2; ToString keeps the current culture's decimal separator.
            Assert.Equal(1.2.ToString(), Text("tbTime"));
        }

        [Fact]
        public void Win_StopsTheClockAddsTheTimeBonusAndSavesTheScore()
        {
            Launch();
            Save(1, "Bob", 100);
            StartGame("Ann");
            var known = new string[16];
            int ticks = 0;
            // Each tap is passed 100 and counted in ticks, which the asserts treat as tenths of a
            // second; the picture it showed is recorded.
            void Turn(int tile)
            {
                TapTile(tile, 100);
                ticks++;
                known[tile] = Shows(tile);
            }
            for (int tile = 0; tile < 16; tile++)
            {
                if (Shows(tile) != null)
                    continue;
                Turn(tile);
                // mate is the first seen tile with this picture. If that is the tile itself, its
                // mate is unseen, so the next unseen tile is turned instead.
                int mate = Array.FindIndex(known, p => p == known[tile]);
                Turn(mate != tile ? mate : Array.FindIndex(known, tile + 1, p => p == null));
                Dispatcher.UI.RunQueue();
            }
            // The clock starts at the first tap, so one tick fewer is expected.
            ticks--;
            int mistakes = int.Parse(Text("tbMistakes"));
            // Waiting, leaving for the About page and back, then tapping must not move the clock
            // or the score after a win.
            Dispatcher.UI.Advance(TimeSpan.FromSeconds(5));
            app.RootFrame.Navigate(new Uri("/Views/AboutPage.xaml", UriKind.Relative));
            app.RootFrame.GoBack();
            TapTile(0);

            Assert.Equal((ticks / 10d).ToString(), Text("tbTime"));
            // Eight pairs give 1600, each mistake costs 20, and the bonus is 400 minus the tenths
            // shown.
            Assert.Equal(1600 - 20 * mistakes + 400 - ticks, int.Parse(Text("tbPoints")));
            var win = Find<TextBlock>("tbWin");
            Assert.Equal(Visibility.Visible, win.Visibility);
            Assert.Equal(Application.Current.Resources["PhoneAccentColor"], ((SolidColorBrush)win.Foreground).Color);
            var saved = new ScoreBoardDataContext().Scores.Single(s => s.Player == "Ann");
            // Bob's row holds Id 1, so Ann's score is expected under Id 2.
            Assert.Equal((2, int.Parse(Text("tbPoints"))), (saved.Id, saved.Score));

            app.RootFrame.GoBack();
            Dispatcher.UI.RunQueue();

            Assert.Equal("Ann", Find<TextBox>("tbPlayerName").Text);
            Assert.Contains(saved.Score, Find<ListBox>("lbBestScores").ItemsSource.Cast<ScoreBoard>().Select(s => s.Score));
        }

        [Fact]
        public void Reset_DealsANewBoardWithStatisticsAtZero()
        {
            StartGame("Ann");
            Reveal();

            Tap("butReset");
            Dispatcher.UI.Advance(TimeSpan.FromSeconds(3));

            Assert.Equal(("0", "0", "0"), (Text("tbPoints"), Text("tbMoves"), Text("tbMistakes")));
            AssertDealtFaceDown();
            Dispatcher.UI.Advance(TimeSpan.FromMilliseconds(1250));
            // Expects the same 1.2 reading the timing test gets 1250 ms after its first taps.
            Assert.Equal(1.2.ToString(), Text("tbTime"));
        }
    }
}
