/*
 * xUnit tests for a `Scene` and two priority queues, each test building its own objects so none
 * share state. The first checks that `IsWalkable` rejects straight segments crossing or ending on
 * a single obstacle pixel in all eight directions. The second checks that `DetectPoint` maps pixel
 * positions to lattice cells once `UseAStar` has run. The last two check that
 * `PriorityQueue_DLite` and `PriorityQueue_LPA` pop the smallest two-part key first and report a
 * sentinel key when empty.
 */
using System.Drawing;
using System.Windows.Forms;
using SimulacniProstredi.Algoritmy;
using SimulacniProstredi.Grafy;
using SimulacniProstredi.Sceny;
using Xunit;

namespace SimulacniProstredi.Tests
{
    public class RuleTests
    {
        [Fact]
        public void IsWalkableStopsAtAnObstacleInEachDirection()
        {
            var scene = new Scene();
            scene.SetGridSize(20, 20);
            scene.GridBmpNoPath.SetPixel(10, 10, Scene.ObstacleColor);
            // This pixel differs from the obstacle colour only in alpha, so colours are compared
            // in full ARGB.
            scene.GridBmpNoPath.SetPixel(3, 3, Color.FromArgb(128, Scene.ObstacleColor));

            // The eight non-zero (dx, dy) pairs give the directions. Each segment runs from three
            // pixels before the obstacle to three past it: dx=1, dy=-1 gives (7,13) to (13,7).
            for (int dx = -1; dx <= 1; dx++)
                for (int dy = -1; dy <= 1; dy++)
                {
                    if (dx == 0 && dy == 0) continue;
                    Assert.False(scene.IsWalkable(10 - 3 * dx, 10 - 3 * dy, 10 + 3 * dx, 10 + 3 * dy), "through, " + dx + "," + dy);
                    Assert.False(scene.IsWalkable(10 - 3 * dx, 10 - 3 * dy, 10, 10), "onto, " + dx + "," + dy);
                    // the same segment moved two pixels aside
                    int sx = dx == 0 ? 2 : 0, sy = dx == 0 ? 0 : 2;
                    // Vertical segments shift two pixels in x and all others in y. For dx=1, dy=1,
                    // the segment (7,9)-(13,15) passes (10,12) and misses the obstacle.
                    Assert.True(scene.IsWalkable(10 - 3 * dx + sx, 10 - 3 * dy + sy, 10 + 3 * dx + sx, 10 + 3 * dy + sy), "aside, " + dx + "," + dy);
                }
            // A segment whose two ends coincide passes even though (10,10) holds the obstacle.
            Assert.True(scene.IsWalkable(10, 10, 10, 10));
            // This row-3 segment crosses (3,3).
            Assert.True(scene.IsWalkable(1, 3, 5, 3)); // only exactly the obstacle colour blocks
        }

        [Fact]
        public void DetectPointMapsPixelsToLatticeCells()
        {
            Label a = new Label(), b = new Label(), c = new Label();
            var scene = new Scene();
            scene.SetGridSize(40, 40);
            scene.Start = new Point(10, 10);
            scene.Goal = new Point(14, 10);
            scene.UseAStar(a, b, c);
            // With the default lattice distance, a pixel maps to the same coordinates.
            Assert.Equal(new Point(7, 9), scene.DetectPoint(new Point(7, 9)));

            scene = new Scene();
            scene.SetGridSize(100, 100);
            scene.PointsOfLatticeDistance = 10; // rows 9 pixels apart
            scene.Start = new Point(25, 22);
            scene.Goal = new Point(45, 22);
            scene.UseAStar(a, b, c);
            // 25 lies between columns 2 and 3 (10 apart), and 22 between rows 2 and 3 (9 apart),
            // so the cell is (2,2).
            Assert.Equal(new Point(2, 2), scene.DetectPoint(new Point(25, 22)));
            // The far corner lands in column 9, row 10.
            Assert.Equal(new Point(9, 10), scene.DetectPoint(new Point(99, 99)));
        }

        [Fact]
        public void DLiteQueuePopsSmallestKeyFirst()
        {
            var queue = new PriorityQueue_DLite();
            var v1 = new Vertex<VertexData_State_DLite, EdgeData_Heuristic>(new VertexData_State_DLite(1, 1));
            var v2 = new Vertex<VertexData_State_DLite, EdgeData_Heuristic>(new VertexData_State_DLite(2, 2));
            var v3 = new Vertex<VertexData_State_DLite, EdgeData_Heuristic>(new VertexData_State_DLite(3, 3));
            // Keys order first by their first part, then by their second, so (4,9) < (5,1) <
            // (5,3).
            queue.Insert(v1, QueueUnit_DLite.ToPriority(5, 3));
            queue.Insert(v2, QueueUnit_DLite.ToPriority(5, 1));
            queue.Insert(v3, QueueUnit_DLite.ToPriority(4, 9));

            Assert.Equal(new[] { 4, 9 }, queue.TopKey);
            Assert.Same(v3, queue.Pop());
            Assert.Same(v2, queue.Pop());
            // A fresh vertex with equal data counts as queued, so membership is not decided by
            // reference.
            Assert.True(queue.IsInQueue(new Vertex<VertexData_State_DLite, EdgeData_Heuristic>(new VertexData_State_DLite(1, 1))));
            queue.Update(v1, QueueUnit_DLite.ToPriority(1, 0));
            Assert.Equal(new[] { 1, 0 }, queue.TopKey);
            queue.Update(v1, QueueUnit_DLite.ToPriority(6, 0)); // a raised key is the top one again
            Assert.Equal(new[] { 6, 0 }, queue.TopKey);
            queue.Remove(v1);
            Assert.False(queue.IsInQueue(v1));
            // An empty queue reports a key of int.MaxValue / 2 in both parts.
            Assert.Equal(new[] { int.MaxValue / 2, int.MaxValue / 2 }, queue.TopKey);
        }

        [Fact]
        public void LPAQueuePopsSmallestKeyFirst()
        {
            var queue = new PriorityQueue_LPA();
            var v1 = new Vertex<VertexData_State_LPA, EdgeData_Heuristic>(new VertexData_State_LPA(1, 1));
            var v2 = new Vertex<VertexData_State_LPA, EdgeData_Heuristic>(new VertexData_State_LPA(2, 2));
            var v3 = new Vertex<VertexData_State_LPA, EdgeData_Heuristic>(new VertexData_State_LPA(3, 3));
            queue.Insert(v1, QueueUnit_LPA.ToPriority(5, 3));
            queue.Insert(v2, QueueUnit_LPA.ToPriority(5, 1));
            queue.Insert(v3, QueueUnit_LPA.ToPriority(4, 9));

            Assert.Same(v3, queue.Pop());
            Assert.Same(v2, queue.Pop());
            var v4 = new Vertex<VertexData_State_LPA, EdgeData_Heuristic>(new VertexData_State_LPA(4, 4));
            queue.Insert(v4, QueueUnit_LPA.ToPriority(6, 0));
            // Raising v1 to (7,0) puts it behind v4 at (6,0).
            queue.Update(v1, QueueUnit_LPA.ToPriority(7, 0)); // a raised key no longer the top one
            Assert.Equal(new[] { 6, 0 }, queue.TopKey);
            Assert.Same(v4, queue.Pop());
            Assert.Equal(new[] { 7, 0 }, queue.TopKey);
            Assert.Same(v1, queue.Pop());
            Assert.Equal(new[] { int.MaxValue / 2, int.MaxValue / 2 }, queue.TopKey);
        }
    }
}
