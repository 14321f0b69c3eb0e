/*
 * Runs one game of pairs on a four by four board. Two grids share coordinates: cells is bound to
 * the sixteen rectangles and holds what the player sees, while result holds the shuffled pictures
 * and is only read to reveal a square. A tap copies the hidden picture from result into the tapped
 * cell; once two are up, the pair is scored and every unmatched square is turned back. When all
 * sixteen cells are matched, the tenth-of-a-second clock stops, the time bonus is added and the
 * score is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Phone.Controls;
using System.Collections.ObjectModel;
using System.Windows.Navigation;

namespace MEMOX
{
    public partial class GamePage : PhoneApplicationPage
    {
        /// <summary>
        /// Drives the display: each entry is the DataContext of one rectangle.
        /// </summary>
        private ObservableCollection<Cell> cells = new ObservableCollection<Cell>();
        /// <summary>
        /// Hidden answer grid in the same x, y order as cells; here the selected flag marks a
        /// square already dealt a picture during the shuffle, not a square the player turned.
        /// </summary>
        private ObservableCollection<Cell> result = new ObservableCollection<Cell>();

        /// <summary>
        /// Turned squares of the pair in progress; it holds at most two and is cleared as soon as
        /// the pair is scored.
        /// </summary>
        private List<Cell> selected = new List<Cell>();
        private GameStatistics gs = new GameStatistics();
        /// <summary>
        /// Counts 100 ms clock ticks, so 25 means 2.5 seconds.
        /// </summary>
        private int timeElapsed = 0;
        private System.Windows.Threading.DispatcherTimer dt = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// Side length of the board. The grid holds its square, 16 cells, which the sixteen named
        /// rectangles, the Next(0, 16) range and the end check all assume.
        /// </summary>
        private const int L_WIERSZY = 4;
        private bool IsEnd = false;

        /// <summary>
        /// The pictures are loaded and the bound board is built here; FillBoard leaves result
        /// empty, so the Loaded handler deals the first shuffle.
        /// </summary>
        public GamePage()
        {
            InitializeComponent();
            LoadContent();

            FillBoard();
        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            // The shuffle runs on the first Loaded; a return to the page keeps the game in play.
            if (result.Count == 0)
                RandomReloadContent();
        }
        private void Rectangle_Tap(object sender, GestureEventArgs e)
        {
            // The first tap starts the clock; timeElapsed stays 0 until the first tick, so a
            // running clock is not started again.
            if (timeElapsed == 0 && !dt.IsEnabled)
            {
                StartTimer();
            }
            // Once the game has ended, taps change nothing until reset.
            if (!IsEnd)
            {
                Rectangle r = (Rectangle)sender;
                Cell cell = (Cell)r.DataContext;

                // A third tap while a pair is open, or a tap on a matched square, changes nothing
                // here, though the end check below still runs.
                if (selected.Count < 2 && !cell.isguessed)
                {
                    // The tapped cell is found in result by its coordinates, and the picture and
                    // key are copied across, which turns the square face up.
                    foreach (Cell c in result)
                    {
                        if (c.x == cell.x && c.y == cell.y)
                        {
                            cell.picture = c.picture;
                            cell.key = c.key;
                            cell.selected = true;
                        }

                    }
                    if (selected.Count > 0)
                    {
                        // Tapping the square that is already up does not count as the second half
                        // of the pair.
                        if (!Object.ReferenceEquals(cell, selected[0]))
                        {
                            selected.Add(cell);
                        }
                    }
                    else
                    {
                        selected.Add(cell);
                    }
                    if (selected.Count > 2)
                    {
                        selected.RemoveRange(2, 2);
                        selected.Capacity = 3;
                    }
                    // Each complete pair counts as one move, matched or not.
                    if (selected.Count == 2)
                    {
                        gs.Moves += 1;

                        // The keys are already equal, so the second test only rules out a pair
                        // whose key is "color", that is, two squares still showing the accent
                        // brush.
                        if (selected[0].key == selected[1].key && (selected[0].key != "color" || selected[1].key != "color"))
                        {
                            // Both cells of a match are flagged and score 100 each, so a pair is
                            // worth 200; a wrong pair costs 20 and adds a mistake.
                            foreach (Cell c in cells)
                            {
                                if (selected[0].x == c.x && selected[0].y == c.y)
                                {
                                    c.isguessed = true;
                                    gs.Points += 100;
                                }
                                if (selected[1].x == c.x && selected[1].y == c.y)
                                {
                                    c.isguessed = true;
                                    gs.Points += 100;
                                }
                            }
                        }
                        else
                        {
                            gs.Mistakes += 1;
                            gs.Points -= 20;
                        }
                        // Cleared before the flip-back runs, so the next tap starts a new pair.
                        selected.Clear();

                        this.Grid1.UpdateLayout();
                        // The queued callback sleeps 400 ms on the dispatcher, then walks every
                        // result and cells entry with the same coordinates: matched cells keep the
                        // result picture, the rest get the accent brush with key "color", and all
                        // are marked not selected.
                        this.Grid1.Dispatcher.BeginInvoke(() =>
                                                     {
                                                         System.Threading.Thread.Sleep(400);
                                                         foreach (Cell cm in result)
                                                         {
                                                             foreach (Cell cc in cells)
                                                             {
                                                                 if (cc.x == cm.x && cc.y == cm.y && cc.isguessed)
                                                                 {
                                                                     cc.picture = cm.picture;
                                                                     cc.key = cm.key;
                                                                     cc.selected = false;
                                                                 }
                                                                 if (cc.x == cm.x && cc.y == cm.y && !cc.isguessed)
                                                                 {
                                                                     cc.picture = new SolidColorBrush((System.Windows.Media.Color)Application.Current.Resources["PhoneAccentColor"]);
                                                                     cc.key = "color";
                                                                     cc.selected = false;
                                                                 }
                                                             }
                                                         }
                                                     });
                    }

                }

                // Matched cells are counted on every tap, and only a full board of 16 ends the
                // game.
                int iter = 0;
                foreach (Cell c in cells)
                {
                    if (c.isguessed)
                    {
                        iter++;
                    }
                }
                if (iter == 16)
                {

                    IsEnd = true;
                    dt.Stop();
                    // The bonus is 400 minus the ticks: finishing at 30.0 s (300 ticks) with no
                    // mistakes gives 1600 for eight pairs plus 100, so 1700. Taking longer than 40
                    // s lowers the score.
                    gs.Points += 400 - timeElapsed;
                    var scoreContext = new ScoreBoardDataContext();
                    tbWin.Visibility = System.Windows.Visibility.Visible;
                    tbWin.Foreground = new SolidColorBrush((System.Windows.Media.Color)Application.Current.Resources["PhoneAccentColor"]);
                    // The new Id is one more than the number of rows stored, and the player name
                    // is read from the query string set by the start page.
                    scoreContext.Scores.InsertOnSubmit(new ScoreBoard() { Score = gs.Points, Id = scoreContext.Scores.Count() + 1, Player = this.NavigationContext.QueryString["Player"] });
                    scoreContext.SubmitChanges();
                    scoreContext.Dispose();

                }
            }
        }
        private void RandomReloadContent()
        {
            // Clears the win state, builds a fresh result grid of accent-coloured cells, then
            // deals each picture onto two random free squares.
            IsEnd = false;
            tbWin.Visibility = System.Windows.Visibility.Collapsed;

            result = new ObservableCollection<Cell>();
            for (int i = 0; i < L_WIERSZY; i++)
            {
                for (int j = 0; j < L_WIERSZY; j++)
                {
                    result.Add(new Cell(i, j, new SolidColorBrush((System.Windows.Media.Color)Application.Current.Resources["PhoneAccentColor"]), "color"));
                }

            }

            // The counts are reset so that each picture can be dealt twice again.
            PictureLib.ClearPictUsage();

            int iter = 0;
            Random ran = new Random();
            foreach (KeyValuePair<string, Pict> c in PictureLib.images)
            {
                // Each picture is dealt until it is used twice, drawing indices from 0 to 15 and
                // drawing again whenever the square is already taken; iter stops the dealing once
                // all sixteen squares are filled. The eight loaded pictures fill the board
                // exactly.
                while (c.Value.UsageCount < 2 && iter < result.Count)
                {
                    int ranind = ran.Next(0, 16);
                    if (!result[ranind].selected)
                    {
                        result[ranind].picture = c.Value.Picture;
                        result[ranind].key = c.Key;
                        result[ranind].selected = true;
                        iter++;
                        c.Value.UsageCount += 1;
                    }

                }

            }
        }

        private void StartTimer()
        {
            // A new timer is created on each start, with a 100 ms interval that drives dt_Tick.
            dt = new System.Windows.Threading.DispatcherTimer();
            dt.Interval = new TimeSpan(0, 0, 0, 0, 100);
            dt.Tick += new EventHandler(dt_Tick);
            dt.Start();
        }
        private void dt_Tick(object sender, EventArgs e)
        {
            timeElapsed++;
            // Shows seconds with one decimal place, for example 37 ticks as "3.7".
            tbTime.Text = (timeElapsed / 10d).ToString();
        }

        /// <summary>
        /// Resets the clock, the open pair and the statistics, builds sixteen face-down cells and
        /// binds each rectangle to its cell. result is emptied, so RandomReloadContent must follow
        /// before a tap can reveal anything.
        /// </summary>
        private void FillBoard()
        {
            timeElapsed = 0;
            selected = new List<Cell>();

            cells = new ObservableCollection<Cell>();
            result = new ObservableCollection<Cell>();
            for (int i = 0; i < L_WIERSZY; i++)
            {
                for (int j = 0; j < L_WIERSZY; j++)
                {
                    cells.Add(new Cell(i, j, new SolidColorBrush((System.Windows.Media.Color)Application.Current.Resources["PhoneAccentColor"]), "color"));
                }

            }

            gs = new GameStatistics();
            tbMistakes.DataContext = gs;
            tbMoves.DataContext = gs;
            tbPoints.DataContext = gs;
            // Rectangle n is bound to cells[n], and cells is filled by row x and then column y, so
            // n = 4x + y; Rectangle6 is x 1, y 2.
            Rectangle0.DataContext = cells[0];
            Rectangle1.DataContext = cells[1];
            Rectangle2.DataContext = cells[2];
            Rectangle3.DataContext = cells[3];
            Rectangle4.DataContext = cells[4];
            Rectangle5.DataContext = cells[5];
            Rectangle6.DataContext = cells[6];
            Rectangle7.DataContext = cells[7];
            Rectangle8.DataContext = cells[8];
            Rectangle9.DataContext = cells[9];
            Rectangle10.DataContext = cells[10];
            Rectangle11.DataContext = cells[11];
            Rectangle12.DataContext = cells[12];
            Rectangle13.DataContext = cells[13];
            Rectangle14.DataContext = cells[14];
            Rectangle15.DataContext = cells[15];

        }

        private void LoadContent()
        {
            // Emptied first because the picture set is static and Add rejects repeated keys, which
            // a second GamePage would otherwise hit.
            PictureLib.images.Clear();

            PictureLib.SetPicture(new Uri("/MEMOX;component/Images/GREEK/alfaD.png", UriKind.Relative), "alfaD");
            PictureLib.SetPicture(new Uri("/MEMOX;component/Images/GREEK/alfaM.png", UriKind.Relative), "alfaM");
            PictureLib.SetPicture(new Uri("/MEMOX;component/Images/GREEK/betaD.png", UriKind.Relative), "betaD");
            PictureLib.SetPicture(new Uri("/MEMOX;component/Images/GREEK/betaM.png", UriKind.Relative), "betaM");
            PictureLib.SetPicture(new Uri("/MEMOX;component/Images/GREEK/deltaD.png", UriKind.Relative), "deltaD");
            PictureLib.SetPicture(new Uri("/MEMOX;component/Images/GREEK/deltaM.png", UriKind.Relative), "deltaM");
            PictureLib.SetPicture(new Uri("/MEMOX;component/Images/GREEK/dzetaD.png", UriKind.Relative), "dzetaD");
            PictureLib.SetPicture(new Uri("/MEMOX;component/Images/GREEK/dzetaM.png", UriKind.Relative), "dzetaM");

        }

        private void butReset_Tap(object sender, GestureEventArgs e)
        {
            // The running clock stops, so the new game's clock starts at its first tap.
            dt.Stop();
            // FillBoard empties result, so the reshuffle must come after it; FillBoard also zeroes
            // timeElapsed, which lets the first tap start the new clock.
            FillBoard();
            RandomReloadContent();
        }
    }
}
