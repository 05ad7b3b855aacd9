/*
 * Runs the six planners straight on a Scene, without a form, and checks the resulting point list,
 * the three labels and the pixels of the path bitmap. The shared 40x40 scene has a wall at x = 20,
 * from y = 5 to 29, between start (10,15) and goal (30,15), so any valid path must detour. Further
 * tests cover no-path cases for the anytime planners, D* with an enclosed start, replanning after
 * a map edit, colouring of searched states, stepwise anytime passes, and a missing start or goal.
 * xUnit makes a new class instance per test, so each test gets fresh labels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SimulacniProstredi.Algoritmy;
using SimulacniProstredi.Sceny;
using Xunit;

namespace SimulacniProstredi.Tests
{
    public class PlannerTests
    {
        static readonly Point StartPoint = new Point(10, 15);
        static readonly Point GoalPoint = new Point(30, 15);

        /// <summary>
        /// These labels never sit on a form; they only receive the planners' text.
        /// </summary>
        readonly Label lblLenghtofPath = new Label(), lblNumberOfStates = new Label(), lblNumberOfNewStates = new Label();

        /// <summary>A 40x40 map with a wall at x = 20 between the start and the goal.</summary>
        static Scene WalledScene()
        {
            var scene = new Scene();
            scene.SetGridSize(40, 40);
            // The wall is written straight into GridBmpNoPath, the map the path checks compare
            // against.
            for (int y = 5; y < 30; y++) scene.GridBmpNoPath.SetPixel(20, y, Scene.ObstacleColor);
            scene.Start = StartPoint;
            scene.Goal = GoalPoint;
            return scene;
        }

        void Plan(Scene scene, string planner)
        {
            // Keys match the button captions; each value is bound to this scene's method, just as
            // Form1's buttons are.
            var planners = new Dictionary<string, Action<Label, Label, Label>>
            {
                { "A*", scene.UseAStar }, { "D*", scene.UseDStar }, { "D*-Lite", scene.UseDLite },
                { "LPA*", scene.UseLPA }, { "ARA*", scene.UseAnytime }, { "AD*", scene.UseADA },
            };
            planners[planner](lblLenghtofPath, lblNumberOfStates, lblNumberOfNewStates);
        }

        static bool Adjacent(Point a, Point b)
        {
            // Chebyshev distance of at most 1: (10,15) and (11,16) are adjacent, and a point is
            // adjacent to itself.
            return Math.Max(Math.Abs(a.X - b.X), Math.Abs(a.Y - b.Y)) <= 1;
        }

        /// <summary>Start end first, goal end last, no point on an obstacle of the given map.</summary>
        static void AssertPathAround(List<Point> path, Bitmap map)
        {
            // Going around a wall that spans y = 5 to 29 takes more than 20 points.
            Assert.True(path.Count > 20, "path of " + path.Count + " points");
            // Either end may be the start or goal itself or a neighbour of it.
            Assert.True(Adjacent(path[0], StartPoint), "first point " + path[0]);
            Assert.True(Adjacent(path[path.Count - 1], GoalPoint), "last point " + path[path.Count - 1]);
            // The map is a copy taken before planning, so path pixels drawn during planning do not
            // count as obstacles.
            foreach (Point p in path)
                Assert.NotEqual(Scene.ObstacleColor.ToArgb(), map.GetPixel(p.X, p.Y).ToArgb());
            Assert.Equal(path.Count, path.Distinct().Count());
        }

        [Theory]
        [InlineData("A*")]
        [InlineData("D*")]
        [InlineData("D*-Lite")]
        [InlineData("LPA*")]
        [InlineData("ARA*")]
        [InlineData("AD*")]
        public void PlannerDrawsPathAroundWallAndFillsLabels(string planner)
        {
            Scene scene = WalledScene();
            var map = new Bitmap(scene.GridBmpNoPath);

            Plan(scene, planner);

            List<Point> path = scene.LastPathOfPoints;
            AssertPathAround(path, map);
            Assert.Equal(path.Count.ToString(), lblLenghtofPath.Text);
            Assert.True(int.Parse(lblNumberOfStates.Text) > 0);
            Assert.True(int.Parse(lblNumberOfNewStates.Text) > 0);
            // Both the third point and the last point must be drawn in PathColor.
            Assert.Equal(Scene.PathColor.ToArgb(), scene.GridBmpWithPath.GetPixel(path[2].X, path[2].Y).ToArgb());
            Point last = path[path.Count - 1];
            Assert.Equal(Scene.PathColor.ToArgb(), scene.GridBmpWithPath.GetPixel(last.X, last.Y).ToArgb());
        }

        [Theory]
        [InlineData("ARA*")]
        [InlineData("AD*")]
        public void AnytimePlannerReportsOnlyTheGoalWhenNoPathExists(string planner)
        {
            // The goal walled in, then the goal on the map's edge row, which holds no cell.
            Scene scene = WalledScene();
            // Rows y = 11 and 19 and columns x = 26 and 34 form a closed square ring around the
            // goal (30,15).
            for (int i = 26; i <= 34; i++)
                foreach (var p in new[] { new Point(i, 11), new Point(i, 19), new Point(26, i - 15), new Point(34, i - 15) })
                    scene.GridBmpNoPath.SetPixel(p.X, p.Y, Scene.ObstacleColor);
            // Runs on a task with a 30 s limit, so a search that never stops fails the test
            // instead of hanging it.
            Assert.True(System.Threading.Tasks.Task.Run(() => Plan(scene, planner)).Wait(30000), planner + " still searching");
            Assert.Equal(new[] { GoalPoint }, scene.LastPathOfPoints);

            scene = WalledScene();
            scene.Goal = new Point(30, 0);
            Plan(scene, planner);
            Assert.Equal(new[] { scene.Goal }, scene.LastPathOfPoints);
            // The reported length is that single goal point.
            Assert.Equal("1", lblLenghtofPath.Text);
        }

        [Fact]
        public void DStarFinishesWithTheStartInsideAThickWall()
        {
            Scene scene = WalledScene();
            // A 13x13 block (x 4–16, y 9–21) with an open 7x7 hole (x 7–13, y 12–18) encloses the
            // start (10,15) in a ring three cells thick. Only finishing within 30 s is checked.
            for (int x = 4; x <= 16; x++)
                for (int y = 9; y <= 21; y++)
                    if (x < 7 || x > 13 || y < 12 || y > 18) scene.GridBmpNoPath.SetPixel(x, y, Scene.ObstacleColor);
            Assert.True(System.Threading.Tasks.Task.Run(() => Plan(scene, "D*")).Wait(30000), "D* still searching");
        }

        [Theory]
        [InlineData("D*-Lite")]
        [InlineData("LPA*")]
        [InlineData("AD*")]
        public void IncrementalPlannerReplansAroundNewObstacle(string planner)
        {
            Scene scene = WalledScene();
            Plan(scene, planner);
            // The first path is expected to cross column x = 25 above y = 36.
            Assert.Contains(scene.LastPathOfPoints, p => p.X == 25 && p.Y < 36);

            // A second wall across the first path; the program hands the edited map over as a new bitmap.
            scene.GridBmpNoPath = new Bitmap(scene.GridBmpNoPath);
            // The new wall leaves column 25 open only from y = 36 down.
            for (int y = 1; y < 36; y++) scene.GridBmpNoPath.SetPixel(25, y, Scene.ObstacleColor);
            var map = new Bitmap(scene.GridBmpNoPath);
            Plan(scene, planner);

            AssertPathAround(scene.LastPathOfPoints, map);
            // The replanned path must take that lower gap.
            Assert.DoesNotContain(scene.LastPathOfPoints, p => p.X == 25 && p.Y < 36);
        }

        [Fact]
        public void ShowStatesColoursTheSearchedStates()
        {
            // Counts NewlySearchedColor pixels over the whole 40x40 path bitmap.
            Func<bool, int> searchedPixels = show =>
            {
                Scene scene = WalledScene();
                scene.ShowStates = show;
                Plan(scene, "A*");
                int n = 0;
                for (int x = 0; x < 40; x++)
                    for (int y = 0; y < 40; y++)
                        if (scene.GridBmpWithPath.GetPixel(x, y).ToArgb() == Scene.NewlySearchedColor.ToArgb()) n++;
                return n;
            };
            Assert.Equal(0, searchedPixels(false));
            Assert.True(searchedPixels(true) > 100);
        }

        [Fact]
        public void AnytimeImprovesUntilEndedAndNeverLengthensThePath()
        {
            Scene scene = WalledScene();
            // Built directly on the scene so that passes can be stepped by hand.
            Plan(scene, "ARA*"); // builds the lattice the search reads

            var ara = new ARA(scene);
            ara.UseARA_FirstTime();
            // The first solution's length is the bound that later passes must not exceed.
            int first = ara.ReturnPoints().Count;
            int passes = 0;
            // The cap of 100 passes ends the loop even if Ended is never set.
            while (!ara.Ended && passes < 100)
            {
                ara.UseARA();
                passes++;
            }

            Assert.True(ara.Ended);
            Assert.InRange(ara.ReturnPoints().Count, 1, first);
        }

        [Fact]
        public void PlannerWaitsForStartAndGoal()
        {
            var scene = new Scene();
            scene.SetGridSize(40, 40);
            scene.Start = StartPoint;
            lblLenghtofPath.Text = "-";

            // With only a start, the planner leaves the label untouched and sets no path.
            Plan(scene, "A*");
            Assert.Equal("-", lblLenghtofPath.Text);
            Assert.Null(scene.LastPathOfPoints);

            scene.Goal = GoalPoint;
            // A start of Point.Empty, (0,0), is expected to count as no start.
            scene.Start = Point.Empty;
            Plan(scene, "D*-Lite");
            Assert.Equal("-", lblLenghtofPath.Text);
            Assert.Null(scene.LastPathOfPoints);
        }
    }
}
