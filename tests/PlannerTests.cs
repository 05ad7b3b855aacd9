using System.Drawing;
using System.Windows.Forms;
using SimulacniProstredi.Sceny;
using Xunit;

namespace SimulacniProstredi.Tests
{
    public class PlannerTests
    {
        [Fact]
        public void AStarFindsPathAroundWall()
        {
            var scene = new Scene();
            scene.SetGridSize(40, 40);
            for (int y = 5; y < 30; y++) scene.GridBmpNoPath.SetPixel(20, y, Scene.ObstacleColor);
            scene.Start = new Point(10, 15);
            scene.Goal = new Point(30, 15);
            Label a = new Label(), b = new Label(), c = new Label();
            scene.UseAStar(a, b, c);
            Assert.NotEmpty(scene.LastPathOfPoints);
        }
    }
}
