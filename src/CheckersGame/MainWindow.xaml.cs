/*
 * Runs a two-player checkers game on an 8×8 WPF canvas, with the board state held in the static
 * claTiles and claCheckers lists and mirrored into a grid of 50-pixel rectangles. SetupGame loads
 * both lists from text files. Each mouse click then does one of two things: it selects a checker
 * of the side to move, filling PosMoves through ShowNormMove or ShowKingMove, or it moves the
 * checker at Current to a highlighted cell. After a jump the captured checker is dropped and only
 * further captures from the landing cell are offered, and the same side stays on turn until none
 * remain. Every click ends by rebuilding all squares, painting targets yellow and checking whether
 * a side has no checkers left.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Drawing;
using Point = System.Drawing.Point;
using Rectangle = System.Windows.Shapes.Rectangle;

namespace CheckersGame
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Target cells for the selected checker; during a jump chain it holds only capture
        /// landings. Callers clear it, while ShowNormMove only appends.
        /// </summary>
        List<Point> PosMoves = new List<Point>();

        /// <summary>
        /// One rectangle per cell, indexed [X, Y]. Color and Image replace entries, and DrawGrid
        /// needs all 64 filled, so Setup.txt must list every cell.
        /// </summary>
        Rectangle[,] Squares = new Rectangle[8, 8];

        /// <summary>
        /// Cell of the checker whose moves are in PosMoves. ShowNormMove sets it, and the click
        /// handler uses it as the origin of a move.
        /// </summary>
        Point Current;

        /// <summary>
        /// Side on turn. A checker may move only when its Color differs from Turn, so with Turn
        /// false at setup the checkers whose Color is true move first.
        /// </summary>
        bool Turn;

        /// <summary>
        /// True while the checker that just jumped can capture again; it stops the player from
        /// selecting another checker until the chain ends.
        /// </summary>
        bool MultiTurn;

        /// <summary>
        /// Checker taken by the most recent jump. It is removed after the loops over Checkers
        /// finish, because a List can't be changed while foreach enumerates it.
        /// </summary>
        claChecker ToBeRemoved;
        
        public MainWindow()
        {
            InitializeComponent();
            SetupGame();
        }

        void SetupGame()
        {
            // The lists are static, so they are emptied here when Restart starts a new game.
            claCheckers.Checkers.Clear();
            claTiles.Tiles.Clear();
            Turn = false;

            string[] TheGrid = File.ReadAllLines("Setup.txt");

            foreach (string i in TheGrid)
            {
                // Each line is X@Y@occupied@colour, parsed with Convert, so the flags must read
                // True or False; a malformed or short line throws.
                string[] SPL = i.Split('@');
                claTile TheTile = new claTile();
                TheTile.Cord = new Point(Convert.ToInt16(SPL[0]), Convert.ToInt16(SPL[1]));
                TheTile.Checker = Convert.ToBoolean(SPL[2]);
                TheTile.Color = Convert.ToBoolean(SPL[3]);
                claTiles.Tiles.Add(TheTile);
            }
            // Color true paints a black square, false a white one.
            foreach (claTile i in claTiles.Tiles)
            {
                if (i.Color == true)
                {
                    Color(i.Cord.X, i.Cord.Y, Colors.Black);
                }
                else
                {
                    Color(i.Cord.X, i.Cord.Y, Colors.White);
                }
            }

            // Each line is X@Y@colour@direction. Direction is the row step subtracted from Y for a
            // forward move; for example, 1 moves a checker from row 5 to row 4.
            string[] Checker = File.ReadAllLines("CheckerSetup.txt");
            foreach (string i in Checker)
            {
                string[] SPL = i.Split('@');
                claChecker TheChecker = new claChecker();
                TheChecker.Cord = new Point(Convert.ToInt16(SPL[0]), Convert.ToInt16(SPL[1]));
                TheChecker.Color = Convert.ToBoolean(SPL[2]);
                TheChecker.King = false;
                TheChecker.Direction = Convert.ToInt16(SPL[3]);
                claCheckers.Checkers.Add(TheChecker);
            }
            // A checker is drawn only if a tile with its cell exists, and its image replaces that
            // cell's plain square.
            foreach (claChecker i in claCheckers.Checkers)
            {
                foreach (claTile v in claTiles.Tiles)
                {
                    if (v.Cord == i.Cord)
                    {
                        Image(i.Cord.X, i.Cord.Y, i.Color);
                    }
                }
            }
            DrawGrid();
        }

        /// <summary>
        /// Replaces the cell's rectangle with a new plain one; used for both board squares and
        /// yellow move markers.
        /// </summary>
        void Color(int X, int Y, System.Windows.Media.Color color)
        {
            var brush = new SolidColorBrush(color);
            Squares[X, Y] = new Rectangle
            {
                Stroke = System.Windows.Media.Brushes.Black,
                StrokeThickness = 2,
            };
            Squares[X, Y].Fill = brush;
        }
        void Image(int X, int Y, bool PColor)
        {
            Squares[X, Y] = new Rectangle
            {
                Stroke = System.Windows.Media.Brushes.Black,
                StrokeThickness = 2,

            };
            // Loads Checkers/True.jpg or Checkers/False.jpg by a relative URI, chosen by the
            // checker's Color.
            Squares[X, Y].Fill = new ImageBrush(new BitmapImage(new System.Uri("Checkers/" + PColor.ToString() + ".jpg", UriKind.Relative)));
        }
        
        /// <summary>
        /// Appends the moves of the checker at (x, y) by looking at the two cells at Y - Dir. With
        /// Check true it adds only jumps and sets MultiTurn when one exists; with Check false it
        /// adds both jumps and plain steps. It adds nothing if that checker is not on the side to
        /// move.
        /// </summary>
        void ShowNormMove(int x, int y, int Dir, bool Check)
        {
            // Reset on every call, which is why ShowKingMove sets it again after its second call.
            MultiTurn = false;
            foreach (claChecker i in claCheckers.Checkers)
            {
                if (i.Cord.X == x & i.Cord.Y == y && i.Color != Turn)
                {
                    Current = new Point(x, y);
                    foreach (claTile v in claTiles.Tiles)
                    {
                        // Example: a checker at (3,5) with Dir 1 looks at (2,4); if an opponent is
                        // there and (1,3) is an empty tile, (1,3) becomes a jump target.
                        if (i.Cord.X - 1 == v.Cord.X & i.Cord.Y - Dir == v.Cord.Y)
                        {
                            if (v.Checker == true)
                            {
                                bool b = false;
                                foreach (claChecker s in claCheckers.Checkers)
                                {
                                    if (v.Cord.X == s.Cord.X & v.Cord.Y == s.Cord.Y)
                                    {
                                        b = s.Color;
                                    }
                                }
                                // Pieces on the side to move have Color != Turn, so Color == Turn
                                // marks an opponent that can be jumped.
                                if (b == Turn)
                                {
                                    foreach (claTile t in claTiles.Tiles)
                                    {
                                        // The landing cell must be an existing, empty tile, so
                                        // jumps off the board are never offered.
                                        if (i.Cord.X - 2 == t.Cord.X & i.Cord.Y - 2 * Dir == t.Cord.Y && t.Checker == false)
                                        {
                                            PosMoves.Add(t.Cord);
                                            if(Check == true)
                                            {
                                                MultiTurn = true;
                                            }
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // Plain steps are offered only when not searching for follow-up
                                // captures.
                                if(Check == false)
                                {
                                    PosMoves.Add(v.Cord);
                                }
                            }
                        }
                        // Same test for the diagonal at X + 1.
                        if (i.Cord.X + 1 == v.Cord.X & i.Cord.Y - Dir == v.Cord.Y)
                        {
                            if (v.Checker == true)
                            {
                                bool b = false;
                                foreach (claChecker s in claCheckers.Checkers)
                                {
                                    if (v.Cord.X == s.Cord.X & v.Cord.Y == s.Cord.Y)
                                    {
                                        b = s.Color;
                                    }
                                }
                                if (b == Turn)
                                {
                                    foreach (claTile t in claTiles.Tiles)
                                    {
                                        if (i.Cord.X + 2 == t.Cord.X & i.Cord.Y - 2 * Dir == t.Cord.Y && t.Checker == false)
                                        {
                                            PosMoves.Add(t.Cord);
                                            if (Check == true)
                                            {
                                                MultiTurn = true;
                                            }
                                        }

                                    }
                                }
                            }
                            else
                            {
                                if (Check == false)
                                {
                                    PosMoves.Add(v.Cord);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Kings search both ways by calling ShowNormMove with Dir 1 and then -1, collecting into a
        /// freshly cleared PosMoves.
        /// </summary>
        void ShowKingMove(int x, int y, bool Check)
        {
            PosMoves.Clear();
            ShowNormMove(x, y, 1, Check);
            ShowNormMove(x, y, -1, Check);
            // In check mode PosMoves holds only captures, so any entry means the chain continues,
            // even if the second call reset MultiTurn.
            if (Check == true && PosMoves.Count > 0)
            {
                MultiTurn = true;
            }
        }

        /// <summary>
        /// Rebuilds every square from the lists: base colours first, then checker images on top,
        /// which also discards earlier yellow markers.
        /// </summary>
        void ResetGrid()
        {
            foreach (claTile i in claTiles.Tiles)
            {
                if (i.Color == true)
                {
                    Color(i.Cord.X, i.Cord.Y, Colors.Black);
                }
                else
                {
                    Color(i.Cord.X, i.Cord.Y, Colors.White);
                }
            }
            foreach (claChecker i in claCheckers.Checkers)
            {
                Image(i.Cord.X, i.Cord.Y, i.Color);
            }
        }

        /// <summary>
        /// Places the 64 rectangles on canMain, with column i at x = i*50 and row j at y = j*50.
        /// </summary>
        void DrawGrid()
        {
            canMain.Children.Clear();
            for (int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    Canvas.SetLeft(Squares[i, j], i * 50);// set position x
                    Canvas.SetTop(Squares[i, j], j * 50);// set position y
                    Squares[i, j].Width = 50;//set size width
                    Squares[i, j].Height = 50;//set size height
                    canMain.Children.Add(Squares[i, j]);// add to canvas
                }
            }
        }

        void ChangeTurn()
        {
            if (Turn == false)
            {
                Turn = true;
            }
            else
            {
                Turn = false;
            }
        }

        /// <summary>
        /// Yes reloads the board from the setup files; No closes the window.
        /// </summary>
        void Restart(string Color)
        {
            MessageBox.Show(Color + " Has Won");
            MessageBoxResult TheResult = MessageBox.Show("Would You Like To Play Again?", "Play Again?", MessageBoxButton.YesNo);
            if (TheResult == MessageBoxResult.Yes)
            {
                SetupGame();
            }
            else
            {
                Close();

            }
        }

        /// <summary>
        /// Counts the checkers of each side, where Color false is Wheat and true is Red; a side
        /// with none left loses.
        /// </summary>
        void CheckWin()
        {
            int Wheats = 0;
            int Red = 0;
            foreach (claChecker i in claCheckers.Checkers)
            {
                if (i.Color == false)
                {
                    Wheats++;
                }
                else
                {
                    Red++;
                }
            }
            if (Wheats == 0)
            {
                Restart("Red");
            }
            if (Red == 0)
            {
                Restart("Wheat");
            }
        }
        private void canMain_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Point TheMousePos = System.Windows.Input.Mouse.GetPosition(canMain);

            // Math.Round may round up, so the checks below step back whenever the cell's edge lies
            // past the mouse, which gives floor division. For X = 130, 2.6 rounds to 3, 130 - 150
            // < 0, so the column is 2.
            int PosX = Convert.ToInt16(Math.Round(TheMousePos.X / 50));
            int PosY = Convert.ToInt16(Math.Round(TheMousePos.Y / 50));
            if (TheMousePos.X - (PosX * 50) < 0)
            {
                PosX = PosX - 1;
            }
            if (TheMousePos.Y - (PosY * 50) < 0)
            {
                PosY = PosY - 1;
            }
            if (PosMoves.Contains(new Point(PosX, PosY)) == true) //Check If It's An Option to Move
            {
                foreach (claChecker i in claCheckers.Checkers) 
                {
                    if (Current.X == i.Cord.X & Current.Y == i.Cord.Y)
                    {
                        i.Cord = new Point(PosX, PosY); //Set Position To The New One
                        // Reaching row 0 or row 7 crowns the checker, whichever side it belongs
                        // to.
                        if (PosY == 0 | PosY == 7)
                        {
                            i.King = true;
                        }
                    }
                }
                // Tile occupancy flags must follow the move, because move searches read them
                // rather than the checker list.
                foreach (claTile v in claTiles.Tiles)
                {
                    if (v.Cord.X == Current.X & v.Cord.Y == Current.Y)
                    {
                        v.Checker = false; //Set Old Tile To Empty
                    }
                    if (v.Cord.X == PosX & v.Cord.Y == PosY)
                    {
                        v.Checker = true; //Set New Tile To Full
                    }
                }
                ResetGrid();
                //Start Attack Check
                PosMoves.Clear();

                foreach(claChecker i in claCheckers.Checkers)
                {
                    if(i.Cord.X == PosX & i.Cord.Y == PosY)
                    {
                        // Moving two cells on both axes is a jump, and X and Y become ±1 steps.
                        // Moving from (3,5) to (5,3) gives X = 1 and Y = -1, so the jumped cell is
                        // (4,4).
                        if((i.Cord.X -2 == Current.X | i.Cord.X + 2 == Current.X) & (i.Cord.Y - 2 == Current.Y | i.Cord.Y + 2== Current.Y))
                        {
                            int X = (i.Cord.X - Current.X) / 2;
                            int Y = (i.Cord.Y - Current.Y) / 2;
                            foreach (claChecker ii in claCheckers.Checkers)
                            {
                                if(ii.Cord.X == i.Cord.X - X && ii.Cord.Y == i.Cord.Y - Y)
                                {
                                    ToBeRemoved = ii;
                                    foreach (claTile iii in claTiles.Tiles)
                                    {
                                        if (iii.Cord.X == i.Cord.X - X && iii.Cord.Y == i.Cord.Y - Y)
                                        {
                                           
                                            iii.Checker = false;
                                        }
                                    }
                                }
                            }
                            // Turn is still unchanged, so the search runs for the same side; it
                            // also moves Current to the landing cell.
                            if(i.King == false)
                            {
                                ShowNormMove(PosX, PosY, i.Direction, true);
                            }
                            else
                            {
                                ShowKingMove(PosX, PosY, true);
                            }
                            // With no further capture the turn passes; otherwise MultiTurn stays
                            // set and only capture landings can be clicked.
                            if (PosMoves.Count <= 0)
                            {
                                ChangeTurn();
                            }
                        }
                        else
                        {
                            // A plain step always ends the turn.
                            ChangeTurn();
                        }
                    }
                }
            }
            else
            {
                // During a jump chain, clicks off the targets do nothing, so only the jumping
                // checker may continue.
                if (MultiTurn == false)
                {
                    foreach (claChecker i in claCheckers.Checkers) //Check For Matching Checker
                    {
                        if (PosX == i.Cord.X & PosY == i.Cord.Y)
                        {
                            // Clicking an opponent's checker leaves PosMoves empty, since
                            // ShowNormMove skips pieces that are not on turn.
                            PosMoves.Clear();
                            if (i.King == false)
                            {
                                ShowNormMove(PosX, PosY, i.Direction, false); //Show Normal Moves
                            }
                            else
                            {
                                ShowKingMove(PosX, PosY, false); //Show King Moves
                            }
                        }
                    }
                }
            }
            // Runs on every click; List.Remove returns false and changes nothing when ToBeRemoved
            // is null or already gone.
            claCheckers.Checkers.Remove(ToBeRemoved);
            ResetGrid();
            // Targets are drawn as yellow squares over the freshly rebuilt grid.
            foreach (Point i in PosMoves) //Display All Moves
            {
                Color(i.X, i.Y, System.Windows.Media.Colors.Yellow);
            }
            DrawGrid();
            // Runs after drawing, so the final position is on screen when the win message appears.
            CheckWin();
        }
    }
}
