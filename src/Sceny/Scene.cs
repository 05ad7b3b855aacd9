/*
 * Keeps the map as bitmaps, lays a lattice of cells over it and runs the path planners on it. Each
 * Use method checks that Start and Goal are set, hands this scene to a planner, writes path length
 * and state counts to three labels, optionally colours the searched states, then draws the path
 * segment by segment into GridBmpWithPath and keeps it in LastPathOfPoints. The DLite, LPAStar and
 * ADA planners are created once and reused on later calls, while AStar, DStar and ARA are created
 * anew each call. IsWalkable and PaintIt share one pixel walk along a segment, the first reading
 * obstacle pixels, the second writing a colour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using SimulacniProstredi.Algoritmy;
using SimulacniProstredi.Grafy;
using System.Windows.Forms;

namespace SimulacniProstredi.Sceny
{
    public class Scene
    {
        #region GLOBALVARIABLES

        //***************************************

        #region BITMAPGRID_SCENE
        ///<summary>Bitmap mapy po ukazani cesty</summary>
        public Bitmap GridBmpWithPath = new Bitmap(700, 700, PixelFormat.Format32bppArgb);
        ///<summary>Bitmap mapy pred zobrazenim cesty</summary>
        public Bitmap GridBmpNoPath = new Bitmap(700, 700, PixelFormat.Format32bppArgb);

        ///<summary>Velikost gridu LxL</summary>
        private Point GridSize = new Point(700, 700);

        /// <summary>
        /// Metoda vracejici velikost mapy.
        /// </summary>
        public Point GetGridSize
        {
            get { return GridSize; }
        }

        /// <summary>
        /// Metoda nastavuje velikost obou bitmap.
        /// </summary>
        /// <param name="inX">Vodorovne rozliseni.</param>
        /// <param name="inY">Svisle rozliseni.</param>
        public void SetGridSize(int inX, int inY)
        {
            // Replaces both bitmaps with new blank ones of the given size, so anything drawn
            // before is lost; the lattice is not rebuilt here, only by the next CreateLattice
            // call.
            GridSize = new Point(inX, inY);
            GridBmpWithPath = new Bitmap(inX, inY, PixelFormat.Format32bppArgb);
            GridBmpNoPath = new Bitmap(inX, inY, PixelFormat.Format32bppArgb);
        }

        /// <summary>
        /// Vzdalenost bodu mrizky; ve svislem smeru se prepocita na vzorec vypadajici takto:
        /// ......x........x........x......
        /// .............................
        /// x........x........x
        /// </summary>
        public int PointsOfLatticeDistance = 1;
        /// <summary>
        /// Vertical lattice spacing, derived in CreateLattice from PointsOfLatticeDistance; it is
        /// zero until CreateLattice runs, so DetectPoint divides by zero before that.
        /// </summary>
        private int PointsOfLatticeDistanceY;

        /// <summary>
        /// Body virtualni mrizky.
        /// </summary>
        public Point[,] PointsOfHexagonalLattice;
        /// <summary>
        /// Number of lattice cells across and down, set by CreateLattice from the bitmap size and
        /// both spacings.
        /// </summary>
        public Point MaxMapSize;

        /// <summary>
        /// Builds the lattice for the current bitmap size and spacing, with each entry holding its
        /// own column and row indices. The Use methods call it before they create a planner.
        /// </summary>
        private void CreateLattice()
        {
            // Row spacing is round(d·√3/2), the height of an equilateral triangle with side d: d =
            // 1 gives √0.75 ≈ 0.87, rounded to 1; d = 10 gives √75 ≈ 8.66, rounded to 9.
            PointsOfLatticeDistanceY = Convert.ToInt32(Math.Sqrt(3 * Math.Pow(PointsOfLatticeDistance, 2) / 4));
            // Integer division drops partial cells: a 700 × 700 bitmap with d = 10 gives 70
            // columns and 700 / 9 = 77 rows.
            MaxMapSize = new Point(GridBmpNoPath.Width / PointsOfLatticeDistance, GridBmpNoPath.Height / PointsOfLatticeDistanceY);
            PointsOfHexagonalLattice = new Point[MaxMapSize.X, MaxMapSize.Y];
            // Loop bounds repeat the MaxMapSize divisions, so every slot of the array is filled.
            for (int i = 0; i < GridBmpNoPath.Width / PointsOfLatticeDistance; i++)
            {
                for (int j = 0; j < GridBmpNoPath.Height / PointsOfLatticeDistanceY; j++)
                {
                    PointsOfHexagonalLattice[i, j].X = i;
                    PointsOfHexagonalLattice[i, j].Y = j;
                }
            }
        }

        /// <summary>
        /// Metoda overuje, zda na usecce mezi dvema body neni prekazka.
        /// </summary>
        public bool IsWalkable(double inPoint1x, double inPoint1y, double inPoint2x, double inPoint2y)
        {
            // Steps one pixel per iteration along x and y together, so only horizontal, vertical
            // and 45-degree segments are followed exactly; the step count comes from the x
            // difference unless x is unchanged. Example: (2, 3) to (4, 5) checks (2, 3), (3, 4)
            // and (4, 5).
            double takingPointsByMultiplyingOfX = (inPoint2x - inPoint1x);
            double takingPointsByMultiplyingOfY = (inPoint2y - inPoint1y);

            // Sign of each difference picks one of eight directions; the loop bodies differ only
            // in whether i is added to or taken from each coordinate.
            if (takingPointsByMultiplyingOfX > 0)
            {
                if (takingPointsByMultiplyingOfY > 0)
                {
                    // Both endpoints are checked, hence the <=. Pixels come from GridBmpNoPath and
                    // are compared by full ARGB value, so only the exact ObstacleColor blocks;
                    // coordinates are rounded by Convert.ToInt32, and a point outside the bitmap
                    // makes GetPixel throw.
                    for (int i = 0; i <= Math.Abs(takingPointsByMultiplyingOfX); i++)
                    {
                        if (GridBmpNoPath.GetPixel(Convert.ToInt32((inPoint1x + i)), Convert.ToInt32((inPoint1y + i))).ToArgb() == Scene.ObstacleColor.ToArgb())
                            return false;
                    }
                }
                else if (takingPointsByMultiplyingOfY < 0)
                {
                    for (int i = 0; i <= Math.Abs(takingPointsByMultiplyingOfX); i++)
                    {
                        if (GridBmpNoPath.GetPixel(Convert.ToInt32((inPoint1x + i)), Convert.ToInt32((inPoint1y - i))).ToArgb() == Scene.ObstacleColor.ToArgb())
                            return false;
                    }
                }
                else
                {
                    for (int i = 0; i <= Math.Abs(takingPointsByMultiplyingOfX); i++)
                    {
                        if (GridBmpNoPath.GetPixel(Convert.ToInt32((inPoint1x + i)), Convert.ToInt32(inPoint1y)).ToArgb() == Scene.ObstacleColor.ToArgb())
                            return false;
                    }
                }
            }
            else if (takingPointsByMultiplyingOfX < 0)
            {
                if (takingPointsByMultiplyingOfY > 0)
                {
                    for (int i = 0; i <= Math.Abs(takingPointsByMultiplyingOfX); i++)
                    {
                        if (GridBmpNoPath.GetPixel(Convert.ToInt32((inPoint1x - i)), Convert.ToInt32((inPoint1y + i))).ToArgb() == Scene.ObstacleColor.ToArgb())
                            return false;
                    }
                }
                else if (takingPointsByMultiplyingOfY < 0)
                {
                    for (int i = 0; i <= Math.Abs(takingPointsByMultiplyingOfX); i++)
                    {
                        if (GridBmpNoPath.GetPixel(Convert.ToInt32((inPoint1x - i)), Convert.ToInt32((inPoint1y - i))).ToArgb() == Scene.ObstacleColor.ToArgb())
                            return false;
                    }
                }
                else
                {
                    for (int i = 0; i <= Math.Abs(takingPointsByMultiplyingOfX); i++)
                    {
                        if (GridBmpNoPath.GetPixel(Convert.ToInt32((inPoint1x - i)), Convert.ToInt32(inPoint1y)).ToArgb() == Scene.ObstacleColor.ToArgb())
                            return false;
                    }
                }
            }
            else if (takingPointsByMultiplyingOfX == 0)
            {
                if (takingPointsByMultiplyingOfY > 0)
                {
                    for (int i = 0; i <= Math.Abs(takingPointsByMultiplyingOfY); i++)
                    {
                        if (GridBmpNoPath.GetPixel(Convert.ToInt32(inPoint1x), Convert.ToInt32((inPoint1y + i))).ToArgb() == Scene.ObstacleColor.ToArgb())
                            return false;
                    }
                }
                else if (takingPointsByMultiplyingOfY < 0)
                {
                    for (int i = 0; i <= Math.Abs(takingPointsByMultiplyingOfY); i++)
                    {
                        if (GridBmpNoPath.GetPixel(Convert.ToInt32(inPoint1x), Convert.ToInt32((inPoint1y - i))).ToArgb() == Scene.ObstacleColor.ToArgb())
                            return false;
                    }
                }
            }

            // Reached only when none of the visited pixels had the obstacle colour.
            return true;
        }

        /// <summary>
        /// Metoda prebarvi pixely usecky zvolenou barvou.
        /// </summary>
        /// <param name="inPoint1x">X-ova souradnice zacatku usecky.</param>
        /// <param name="inPoint1y">Y-ova souradnice zacatku usecky.</param>
        /// <param name="inPoint2x">X-ova souradnice konce usecky.</param>
        /// <param name="inPoint2y">Y-ova souradnice konce usecky.</param>
        /// <param name="inColor">Zvolena barva pro usecku.</param>
        private void PaintIt(double inPoint1x, double inPoint1y, double inPoint2x, double inPoint2y, Color inColor)
        {
            // Same walk as IsWalkable, writing inColor into GridBmpWithPath instead of reading;
            // obstacles are not checked, so the segment is painted over whatever lies under it.
            double takingPointsByMultiplyingOfX = (inPoint2x - inPoint1x);
            double takingPointsByMultiplyingOfY = (inPoint2y - inPoint1y);

            if (takingPointsByMultiplyingOfX > 0)
            {
                if (takingPointsByMultiplyingOfY > 0)
                {
                    for (int i = 0; i <= Math.Abs(takingPointsByMultiplyingOfX); i++)
                    {
                        GridBmpWithPath.SetPixel(Convert.ToInt32((inPoint1x + i)), Convert.ToInt32((inPoint1y + i)), inColor);
                    }
                }
                else if (takingPointsByMultiplyingOfY < 0)
                {
                    for (int i = 0; i <= Math.Abs(takingPointsByMultiplyingOfX); i++)
                    {
                        GridBmpWithPath.SetPixel(Convert.ToInt32((inPoint1x + i)), Convert.ToInt32((inPoint1y - i)), inColor);
                    }
                }
                else
                {
                    for (int i = 0; i <= Math.Abs(takingPointsByMultiplyingOfX); i++)
                    {
                        GridBmpWithPath.SetPixel(Convert.ToInt32((inPoint1x + i)), Convert.ToInt32(inPoint1y), inColor);
                    }
                }
            }
            else if (takingPointsByMultiplyingOfX < 0)
            {
                if (takingPointsByMultiplyingOfY > 0)
                {
                    for (int i = 0; i <= Math.Abs(takingPointsByMultiplyingOfX); i++)
                    {
                        GridBmpWithPath.SetPixel(Convert.ToInt32((inPoint1x - i)), Convert.ToInt32((inPoint1y + i)), inColor);
                    }
                }
                else if (takingPointsByMultiplyingOfY < 0)
                {
                    for (int i = 0; i <= Math.Abs(takingPointsByMultiplyingOfX); i++)
                    {
                        GridBmpWithPath.SetPixel(Convert.ToInt32((inPoint1x - i)), Convert.ToInt32((inPoint1y - i)), inColor);
                    }
                }
                else
                {
                    for (int i = 0; i <= Math.Abs(takingPointsByMultiplyingOfX); i++)
                    {
                        GridBmpWithPath.SetPixel(Convert.ToInt32((inPoint1x - i)), Convert.ToInt32(inPoint1y), inColor);
                    }
                }
            }
            // Plain if rather than else if, but it applies only when x is unchanged, which the
            // branches above exclude, so at most one loop runs; with both differences zero nothing
            // is painted.
            if (takingPointsByMultiplyingOfX == 0)
            {
                if (takingPointsByMultiplyingOfY > 0)
                {
                    for (int i = 0; i <= Math.Abs(takingPointsByMultiplyingOfY); i++)
                    {
                        GridBmpWithPath.SetPixel(Convert.ToInt32(inPoint1x), Convert.ToInt32((inPoint1y + i)), inColor);
                    }
                }
                else if (takingPointsByMultiplyingOfY < 0)
                {
                    for (int i = 0; i <= Math.Abs(takingPointsByMultiplyingOfY); i++)
                    {
                        GridBmpWithPath.SetPixel(Convert.ToInt32(inPoint1x), Convert.ToInt32((inPoint1y - i)), inColor);
                    }
                }
            }
        }

        /// <summary>
        /// Metoda detekuje body na zaklade pozice kurzoru.
        /// </summary>
        /// <param name="inSearchedPoint">Hledany bod.</param>
        public Point DetectPoint(Point inSearchedPoint)
        {
            // Maps a pixel to lattice indices by shifting back half a spacing and using integer
            // division. With d = 10 and row spacing 9, pixel (47, 30) gives ((47 − 5) / 10, (30 −
            // 4) / 9) = (4, 2). Division truncates toward zero, so pixels within half a spacing of
            // the top or left edge map to index 0.
            Point newPoint = new Point((inSearchedPoint.X - PointsOfLatticeDistance / 2) / PointsOfLatticeDistance,
                            (inSearchedPoint.Y - PointsOfLatticeDistanceY / 2) / PointsOfLatticeDistanceY);
            return newPoint;
        }

        /// <summary>
        /// When true, the Use methods colour the states a planner searched before they draw the
        /// path.
        /// </summary>
        public bool ShowStates = false;

        /// <summary>
        /// Barva prekazek.
        /// </summary>
        public static Color ObstacleColor = Color.Blue;

        /// <summary>
        /// Barva cesty.
        /// </summary>
        public static Color PathColor = Color.Red;
        /// <summary>
        /// Barva startovniho bodu.
        /// </summary>
        public static Color StartPointColor = Color.DarkKhaki;
        /// <summary>
        /// Barva ciloveho bodu.
        /// </summary>
        public static Color GoalPointColor = Color.BurlyWood;

        /// <summary>
        /// Barva oznaceni startovniho bodu.
        /// </summary>
        public static Color StartMarkColor = Color.RosyBrown;
        /// <summary>
        /// Barva oznaceni ciloveho bodu.
        /// </summary>
        public static Color GoalMarkColor = Color.Gold;

        /// <summary>
        /// Barva prohledanych uzlu.
        /// </summary>
        public static Color SearchedColor = Color.YellowGreen;
        /// <summary>
        /// Barva nove prohledanych uzlu pro vylepsene algoritmy.
        /// </summary>
        public static Color NewlySearchedColor = Color.Aqua;

        /// <summary>
        /// Barva gumy.
        /// </summary>
        public static Color EraserColor = SystemColors.Window;
        #endregion
        #endregion

        //***************************************
        #region SetStartupParameters
        #region SceneParameters
        public System.Drawing.Point Start;
        /// <summary>
        /// Assigned from outside this class; every Use method does nothing while this or Start is
        /// still empty.
        /// </summary>
        public System.Drawing.Point Goal;

        #endregion

        /// <summary>
        /// Metoda vraci, zda jsou splneny startovni parametry.
        /// </summary>
        public bool CheckStartParameters()
        {
            // Both Start and Goal must be placed. An unplaced point is Point.Empty (0,0), which is
            // never a valid cell: every planner keeps to cells with both coordinates above 0.
            return !Start.IsEmpty && !Goal.IsEmpty;
        }

        #endregion

        #region ALGORITHMS
        //***************************************
        #region ALGORITHM_PARAMETERS
        private bool usedLPA = false;
        /// <summary>
        /// usedLPA, usedDLite and usedADA are set on the first run of their planner and never
        /// cleared in this class, so later runs reuse that planner and the lattice built on its
        /// first run.
        /// </summary>
        private bool usedDLite = false;
        /// <summary>
        /// Metoda slouzi pro volani LPA* algoritmu. Pokud se mapa meni a karta je
        /// jiz zkonstruovana, zkontroluje pouze prvky, u kterych doslo ke zmene.
        /// </summary>
        private LPAStar LPAStarSearch;
        /// <summary>
        /// Kept between calls so UseDLite can call the planner's own UseDLite on the same object
        /// instead of creating a new one.
        /// </summary>
        private DLite DLiteSearch;
        /// <summary>
        /// Kept between calls like DLiteSearch; its Ended and ADARestart flags steer the loop in
        /// UseADA.
        /// </summary>
        private ADA ADASearch;
        private bool usedADA = false;
        /// <summary>
        /// Path from the most recent run, replaced by each run that passes CheckStartParameters;
        /// null before the first such run.
        /// </summary>
        public List<Point> LastPathOfPoints;


        #endregion
        #region A*_D*
        /// <summary>
        /// Metoda slouzi pro volani A* algoritmu a dostupnych zakladnich parametru.
        /// </summary>
        /// <param name="lblLenghtofPath">Hodnota: Delka cesty.</param>
        public void UseAStar(Label lblLenghtofPath, Label lblNumberOfStates, Label lblNumberOfNewStates)
        {
            // Without both Start and Goal the call does nothing: no labels are written and nothing
            // is drawn.
            if (this.CheckStartParameters())
            {
                // From here both fields refer to one Bitmap object, so the states and path drawn
                // below also land in GridBmpNoPath and are read there by later GetPixel checks.
                GridBmpWithPath = GridBmpNoPath;
                // Lattice and planner are built anew on every A* call, picking up the current
                // spacing and bitmap size.
                this.CreateLattice();
                AStar aStarSearch = new AStar(this);
                List<Point> gridPointsPath = aStarSearch.ReturnPoints();
                List<Point> searchedStates = aStarSearch.ReturnSearchedNodes();

                // Path length shown is the number of path points, not a geometric distance.
                lblLenghtofPath.Text = String.Format("{0}", gridPointsPath.Count);
                lblNumberOfStates.Text = String.Format("{0}", searchedStates.Count);
                // Both state labels get the same searched-state count here.
                lblNumberOfNewStates.Text = String.Format("{0}", searchedStates.Count);

                if (ShowStates)
                {
                    for (int j = 0; j < searchedStates.Count - 1; j++)
                    {
                        // Obstacle pixels are skipped so colouring never covers an obstacle; every
                        // other searched state turns NewlySearchedColor.
                        if (GridBmpNoPath.GetPixel(searchedStates[j].X, searchedStates[j].Y).ToArgb() == Scene.ObstacleColor.ToArgb()) continue;
                        else GridBmpWithPath.SetPixel(searchedStates[j].X, searchedStates[j].Y, Scene.NewlySearchedColor);
                    }
                }

                // Each path point is joined to the next one, the last pair included.
                for (int i = 0; i < gridPointsPath.Count - 1; i++)
                {
                    // Each segment is drawn by PaintIt, so it is followed only along straight or
                    // 45-degree pixel steps.
                    PaintIt(gridPointsPath[i].X, gridPointsPath[i].Y, gridPointsPath[i + 1].X, gridPointsPath[i + 1].Y, Scene.PathColor);
                }

                LastPathOfPoints = gridPointsPath;
            }
        }
        /// <summary>
        /// D* a jeho vsechny cesty a zakladni parametry.
        /// </summary>
        public void UseDStar(Label lblLenghtofPath, Label lblNumberOfStates, Label lblNumberOfNewStates)
        {

            if (this.CheckStartParameters())
            {
                GridBmpWithPath = GridBmpNoPath;
                this.CreateLattice();
                DStar dStarSearch = new DStar(this);
                // D* search is run by MoveRobot, which is called before the results are read
                // below.
                dStarSearch.MoveRobot();
                List<Point> gridPointsPath = dStarSearch.ReturnPoints();
                List<Point> searchedStates = dStarSearch.ReturnSearchedNodes();
                // Newly searched states are counted and coloured apart from all searched ones.
                List<Point> newlySearchedStates = dStarSearch.ReturnNewlySearchedNodes();

                lblNumberOfNewStates.Text = String.Format("{0}", newlySearchedStates.Count);
                lblLenghtofPath.Text = String.Format("{0}", gridPointsPath.Count);
                lblNumberOfStates.Text = String.Format("{0}", searchedStates.Count);

                if (ShowStates)
                {
                    // All searched states are coloured first in SearchedColor, then newly searched
                    // ones in NewlySearchedColor on top, so a state in both lists ends in the
                    // second colour.
                    for (int i = 0; i < searchedStates.Count - 1; i++)
                    {
                        if (GridBmpNoPath.GetPixel(searchedStates[i].X, searchedStates[i].Y).ToArgb() == Scene.ObstacleColor.ToArgb()) continue;
                        else GridBmpWithPath.SetPixel(searchedStates[i].X, searchedStates[i].Y, Scene.SearchedColor);
                    }
                    for (int i = 0; i < newlySearchedStates.Count - 1; i++)
                    {
                        if (GridBmpNoPath.GetPixel(newlySearchedStates[i].X, newlySearchedStates[i].Y).ToArgb() == Scene.ObstacleColor.ToArgb()) continue;
                        else GridBmpWithPath.SetPixel(newlySearchedStates[i].X, newlySearchedStates[i].Y, Scene.NewlySearchedColor);
                    }

                }

                // Path is painted last, so it lies over any state colouring.
                for (int i = 0; i < gridPointsPath.Count - 1; i++)
                {
                    PaintIt(gridPointsPath[i].X, gridPointsPath[i].Y, gridPointsPath[i + 1].X, gridPointsPath[i + 1].Y, Scene.PathColor);
                }

                LastPathOfPoints = gridPointsPath;
            }
        }
        #endregion
        #region D*-LITE

        /// <summary>
        /// D*-Lite a jeho vsechny cesty a zakladni parametry.
        /// </summary>
        public void UseDLite(Label lblLenghtofPath, Label lblNumberOfStates, Label lblNumberOfNewStates)
        {
            if (this.CheckStartParameters())
            {
                GridBmpWithPath = GridBmpNoPath;
                // First call builds the lattice and a D*-Lite planner and runs its first search;
                // later calls run UseDLite on the same planner object, so whatever it kept from
                // the earlier search is still there.
                if (!usedDLite)
                {
                    this.CreateLattice();
                    DLiteSearch = new DLite(this);
                    DLiteSearch.UseDLite_FirstTime();
                    usedDLite = true;
                }
                else
                {
                    DLiteSearch.UseDLite();
                }
                // Results are read the same way after either branch.
                List<Point> gridPointsPath = DLiteSearch.ReturnPoints();
                List<Point> searchedStates = DLiteSearch.ReturnSearchedNodes();
                List<Point> newlySearchedStates = DLiteSearch.ReturnNewlySearchedNodes();

                lblNumberOfNewStates.Text = String.Format("{0}", newlySearchedStates.Count);
                lblLenghtofPath.Text = String.Format("{0}", gridPointsPath.Count);
                lblNumberOfStates.Text = String.Format("{0}", searchedStates.Count);

                if (ShowStates)
                {
                    // Same two-layer colouring as in UseDStar: all searched states, then newly
                    // searched ones over them.
                    for (int i = 0; i < searchedStates.Count - 1; i++)
                    {
                        if (GridBmpNoPath.GetPixel(searchedStates[i].X, searchedStates[i].Y).ToArgb() == Scene.ObstacleColor.ToArgb()) continue;
                        else GridBmpWithPath.SetPixel(searchedStates[i].X, searchedStates[i].Y, Scene.SearchedColor);
                    }
                    for (int i = 0; i < newlySearchedStates.Count - 1; i++)
                    {
                        if (GridBmpNoPath.GetPixel(newlySearchedStates[i].X, newlySearchedStates[i].Y).ToArgb() == Scene.ObstacleColor.ToArgb()) continue;
                        else GridBmpWithPath.SetPixel(newlySearchedStates[i].X, newlySearchedStates[i].Y, Scene.NewlySearchedColor);
                    }
                }

                for (int i = 0; i < gridPointsPath.Count - 1; i++)
                {
                    PaintIt(gridPointsPath[i].X, gridPointsPath[i].Y, gridPointsPath[i + 1].X, gridPointsPath[i + 1].Y, Scene.PathColor);
                }

                // Path from this run replaces the one kept before.
                LastPathOfPoints = gridPointsPath;
            }
        }

        #endregion
        #region ARA*

        /// <summary>
        /// Jedna se o ARA* algoritmus.
        /// </summary>
        public void UseAnytime(Label lblLenghtofPath, Label lblNumberOfStates, Label lblNumberOfNewStates)
        {
            if (this.CheckStartParameters())
            {
                GridBmpWithPath = GridBmpNoPath;
                // ARA* starts from a new lattice and planner on every call, so nothing carries
                // over between calls.
                this.CreateLattice();
                ARA anytimeSearch = new ARA(this);
                // First pass gives an initial path that is drawn and shown before any improvement
                // pass.
                anytimeSearch.UseARA_FirstTime();
                List<Point> gridPointsPath = anytimeSearch.ReturnPoints();
                List<Point> searchedStates = anytimeSearch.ReturnSearchedNodes();

                lblNumberOfNewStates.Text = String.Format("{0}", searchedStates.Count);
                lblLenghtofPath.Text = String.Format("{0}", gridPointsPath.Count);
                lblNumberOfStates.Text = String.Format("{0}", searchedStates.Count);

                if (ShowStates)
                {
                    for (int i = 0; i < searchedStates.Count - 1; i++)
                    {
                        // Searched states of the first pass get NewlySearchedColor, while those of
                        // later passes get SearchedColor.
                        if (GridBmpNoPath.GetPixel(searchedStates[i].X, searchedStates[i].Y).ToArgb() ==
                            Scene.ObstacleColor.ToArgb()) continue;
                        else GridBmpWithPath.SetPixel(searchedStates[i].X, searchedStates[i].Y, Scene.NewlySearchedColor);
                    }
                }

                for (int i = 0; i < gridPointsPath.Count - 1; i++)
                {
                    PaintIt(gridPointsPath[i].X, gridPointsPath[i].Y, gridPointsPath[i + 1].X, gridPointsPath[i + 1].Y, Scene.PathColor);
                }

                LastPathOfPoints = gridPointsPath;

                //Cyklus kde provadim pozadovany pocet vylepseni cest
                while (!anytimeSearch.Ended)
                {
                    // Each UseARA call is one improvement pass; the loop ends only when the
                    // planner sets Ended, and each pass's path is painted over the earlier ones,
                    // which stay on the bitmap.
                    anytimeSearch.UseARA();
                    gridPointsPath = anytimeSearch.ReturnPoints();
                    searchedStates = anytimeSearch.ReturnSearchedNodes();
                    // Labels are rewritten each pass, so the counts of the last pass remain shown.
                    lblLenghtofPath.Text = String.Format("{0}", gridPointsPath.Count);
                    lblNumberOfStates.Text = String.Format("{0}", searchedStates.Count);
                    lblNumberOfNewStates.Text = String.Format("{0}", searchedStates.Count);

                    if (ShowStates)
                    {
                        for (int i = 0; i < searchedStates.Count - 1; i++)
                        {
                            if (GridBmpNoPath.GetPixel(searchedStates[i].X, searchedStates[i].Y).ToArgb() == Scene.ObstacleColor.ToArgb()) continue;
                            else GridBmpWithPath.SetPixel(searchedStates[i].X, searchedStates[i].Y, Scene.SearchedColor);
                        }
                    }

                    for (int i = 0; i < gridPointsPath.Count - 1; i++)
                    {
                        PaintIt(gridPointsPath[i].X, gridPointsPath[i].Y, gridPointsPath[i + 1].X, gridPointsPath[i + 1].Y, Scene.PathColor);
                    }

                    // Holds the path of the latest pass once the loop finishes.
                    LastPathOfPoints = gridPointsPath;
                }
            }
        }

        public void UseADA(Label lblLenghtofPath, Label lblNumberOfStates, Label lblNumberOfNewStates)
        {
            if (this.CheckStartParameters())
            {

                GridBmpWithPath = GridBmpNoPath;
                List<Point> gridPointsPath;
                List<Point> searchedStates;
                List<Point> newlySearchedStates;

                // First call only: build the lattice and planner, run the first search and draw
                // it. The improvement loop below then runs on this and every later call.
                if (!usedADA)
                {
                    this.CreateLattice();
                    ADASearch = new ADA(this);
                    ADASearch.UseADA_FirstTime();
                    gridPointsPath = ADASearch.ReturnPoints();
                    searchedStates = ADASearch.ReturnSearchedNodes();
                    newlySearchedStates = ADASearch.ReturnNewlySearchedNodes();

                    lblNumberOfNewStates.Text = String.Format("{0}", newlySearchedStates.Count);
                    lblLenghtofPath.Text = String.Format("{0}", gridPointsPath.Count);
                    lblNumberOfStates.Text = String.Format("{0}", searchedStates.Count);

                    if (ShowStates)
                    {
                        for (int i = 0; i < searchedStates.Count - 1; i++)
                        {
                            if (GridBmpNoPath.GetPixel(searchedStates[i].X, searchedStates[i].Y).ToArgb() == Scene.ObstacleColor.ToArgb()) continue;
                            else GridBmpWithPath.SetPixel(searchedStates[i].X, searchedStates[i].Y, Scene.SearchedColor);
                        }
                        for (int i = 0; i < newlySearchedStates.Count - 1; i++)
                        {
                            if (GridBmpNoPath.GetPixel(newlySearchedStates[i].X, newlySearchedStates[i].Y).ToArgb() == Scene.ObstacleColor.ToArgb()) continue;
                            else GridBmpWithPath.SetPixel(newlySearchedStates[i].X, newlySearchedStates[i].Y, Scene.NewlySearchedColor);
                        }
                    }

                    for (int i = 0; i < gridPointsPath.Count - 1; i++)
                    {
                        PaintIt(gridPointsPath[i].X, gridPointsPath[i].Y, gridPointsPath[i + 1].X, gridPointsPath[i + 1].Y, Scene.PathColor);
                    }

                    // LastPathOfPoints is not set in this block; the loop below sets it.
                    usedADA = true;
                }

                //Cyklus kde provadim pozadovany pocet vylepseni cest
                ADASearch.Ended = false;
                // Ended is cleared just before this loop, so it runs at least once per call even
                // when the previous call ended with Ended set.
                while (!ADASearch.Ended)
                {
                    // ADARestart is cleared before each pass so only a restart during this pass is
                    // seen below.
                    ADASearch.ADARestart = false;
                    // Searched states are taken before UseADA so that, after a restart, the list
                    // obtained before it can be coloured.
                    List<Point> Temp = ADASearch.ReturnSearchedNodes();
                    ADASearch.UseADA();

                    // After a restart the earlier states are painted in SearchedColor whether or
                    // not ShowStates is set.
                    if (ADASearch.ADARestart)
                    {
                        for (int i = 0; i < Temp.Count - 1; i++)
                        {
                            if (GridBmpNoPath.GetPixel(Temp[i].X, Temp[i].Y).ToArgb() == Scene.ObstacleColor.ToArgb()) continue;
                            else GridBmpWithPath.SetPixel(Temp[i].X, Temp[i].Y, Scene.SearchedColor);
                        }
                    }

                    gridPointsPath = ADASearch.ReturnPoints();
                    searchedStates = ADASearch.ReturnSearchedNodes();
                    newlySearchedStates = ADASearch.ReturnNewlySearchedNodes();

                    // Labels and drawing below repeat the first-run steps for the result of this
                    // pass.
                    lblNumberOfNewStates.Text = String.Format("{0}", newlySearchedStates.Count);
                    lblLenghtofPath.Text = String.Format("{0}", gridPointsPath.Count);
                    lblNumberOfStates.Text = String.Format("{0}", searchedStates.Count);

                    if (ShowStates)
                    {
                        for (int i = 0; i < searchedStates.Count - 1; i++)
                        {
                            if (GridBmpNoPath.GetPixel(searchedStates[i].X, searchedStates[i].Y).ToArgb() == Scene.ObstacleColor.ToArgb()) continue;
                            else GridBmpWithPath.SetPixel(searchedStates[i].X, searchedStates[i].Y, Scene.SearchedColor);
                        }

                        for (int i = 0; i < newlySearchedStates.Count - 1; i++)
                        {
                            if (GridBmpNoPath.GetPixel(newlySearchedStates[i].X, newlySearchedStates[i].Y).ToArgb() == Scene.ObstacleColor.ToArgb()) continue;
                            else GridBmpWithPath.SetPixel(newlySearchedStates[i].X, newlySearchedStates[i].Y, Scene.NewlySearchedColor);
                        }
                    }

                    for (int i = 0; i < gridPointsPath.Count - 1; i++)
                    {
                        PaintIt(gridPointsPath[i].X, gridPointsPath[i].Y, gridPointsPath[i + 1].X, gridPointsPath[i + 1].Y, Scene.PathColor);
                    }

                    LastPathOfPoints = gridPointsPath;
                }

                // After the loop the planner's current node list is cleared.
                if (ADASearch.Ended)
                    ADASearch.ClearCurrentNodesList();
            }
        }
        /// <summary>
        /// LPA* a jeho vsechny cesty a zakladni parametry.
        /// </summary>
        /// <param name="lblLenghtofPath">Delka cesty</param>
        /// <param name="lblNumberOfStates">Pocet vsech zjistenych stavu</param>
        /// <param name="lblNumberOfNewStates">Pocet nove zjistenych stavu</param>
        public void UseLPA(Label lblLenghtofPath, Label lblNumberOfStates, Label lblNumberOfNewStates)
        {
            if (this.CheckStartParameters())
            {
                GridBmpWithPath = GridBmpNoPath;
                // Same reuse rule as UseDLite: lattice and planner are built on the first call
                // only, and later calls run UseLPA on that planner.
                if (!usedLPA)
                {
                    this.CreateLattice();
                    LPAStarSearch = new LPAStar(this);
                    LPAStarSearch.UseLPA_FirstTime();
                    usedLPA = true;
                }
                else
                {
                    LPAStarSearch.UseLPA();
                }
                List<Point> gridPointsPath = LPAStarSearch.ReturnPoints();
                List<Point> searchedStates = LPAStarSearch.ReturnSearchedNodes();
                List<Point> newlySearchedStates = LPAStarSearch.ReturnNewlySearchedNodes();

                lblNumberOfNewStates.Text = String.Format("{0}", newlySearchedStates.Count);
                lblLenghtofPath.Text = String.Format("{0}", gridPointsPath.Count);
                lblNumberOfStates.Text = String.Format("{0}", searchedStates.Count);

                if (ShowStates)
                {
                    // All searched states get SearchedColor, then newly searched ones
                    // NewlySearchedColor over them, skipping obstacle pixels in both.
                    for (int i = 0; i < searchedStates.Count - 1; i++)
                    {
                        if (GridBmpNoPath.GetPixel(searchedStates[i].X, searchedStates[i].Y).ToArgb() ==
                            Scene.ObstacleColor.ToArgb()) continue;
                        else GridBmpWithPath.SetPixel(searchedStates[i].X, searchedStates[i].Y, Scene.SearchedColor);
                    }
                    for (int i = 0; i < newlySearchedStates.Count - 1; i++)
                    {
                        if (GridBmpNoPath.GetPixel(newlySearchedStates[i].X, newlySearchedStates[i].Y).ToArgb() ==
                            Scene.ObstacleColor.ToArgb()) continue;
                        else GridBmpWithPath.SetPixel(newlySearchedStates[i].X, newlySearchedStates[i].Y, Scene.NewlySearchedColor);
                    }
                }

                // Path segments are painted last, over any state colouring.
                for (int i = 0; i < gridPointsPath.Count - 1; i++)
                {
                    PaintIt(gridPointsPath[i].X, gridPointsPath[i].Y, gridPointsPath[i + 1].X, gridPointsPath[i + 1].Y, Scene.PathColor);
                }

                // Path of this run replaces the one kept before.
                LastPathOfPoints = gridPointsPath;
            }
        }
        #endregion

        #endregion
    }
}
