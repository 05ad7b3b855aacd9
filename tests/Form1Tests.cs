/*
 * Drives the main window and a bare painting handler with raised mouse events and button clicks,
 * then checks the results by reading pixel colours from the map image. The first test goes through
 * the full flow in order: draw a line, place start and goal, plan, then start a new map. The
 * second wires GUIPaint to a plain form and a 100x100 picture box, and checks where each tool
 * leaves obstacle colour. Tests in the assembly run one after another.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SimulacniProstredi.GUI;
using SimulacniProstredi.Sceny;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SimulacniProstredi.Tests
{
    public class Form1Tests
    {
        /// <summary>
        /// One click, zero wheel delta; each test hands these straight to handlers or to Raise.
        /// </summary>
        static MouseEventArgs Args(MouseButtons button, int x, int y)
        {
            return new MouseEventArgs(button, 1, x, y, 0);
        }

        /// <summary>Raises a mouse event on the control, so every handler the program joined to it runs.</summary>
        static void Raise(Control control, string onEvent, MouseButtons button, int x, int y)
        {
            // OnMouseDown and the other On* methods are protected, so reflection is needed to call
            // them. Raising the event this way runs both the designer-wired pictureBox1_MouseDown
            // and the GUIPaint handlers added in Form1's constructor.
            typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { Args(button, x, y) });
        }

        /// <summary>
        /// Compares ARGB values, because Color equality also compares named state, and a GetPixel
        /// result would not equal a named colour of the same value.
        /// </summary>
        static bool HasColor(Image image, Color color, int x, int y)
        {
            return ((Bitmap)image).GetPixel(x, y).ToArgb() == color.ToArgb();
        }

        /// <summary>
        /// The box x 90–139, y 60–139 holds the start (100,100), the goal (130,100) and the line at
        /// x = 115 from y = 85 to 115, the area where the test looks for the path.
        /// </summary>
        static bool AnyPathPixel(Image image)
        {
            for (int x = 90; x < 140; x++)
                for (int y = 60; y < 140; y++)
                    if (HasColor(image, Scene.PathColor, x, y)) return true;
            return false;
        }

        [Fact]
        public void DrawPlaceStartAndGoalPlanAndStartNewMap()
        {
            using (var form = new Form1())
            {
                form.Show();
                T Find<T>(string name) where T : Control { return (T)form.Controls.Find(name, true)[0]; }
                var map = Find<PictureBox>("pictureBox1");
                // An obstacle pixel at (0,350) on the left edge is how the test detects the frame
                // that NewMap draws.
                Assert.True(HasColor(map.Image, Scene.ObstacleColor, 0, 350));

                Find<RadioButton>("radioLine").Checked = true;
                // Down, move and up with the line tool draw a vertical obstacle from (115,85) to
                // (115,115), between the later start and goal.
                Raise(map, "OnMouseDown", MouseButtons.Left, 115, 85);
                Raise(map, "OnMouseMove", MouseButtons.Left, 115, 115);
                Raise(map, "OnMouseUp", MouseButtons.Left, 115, 115);
                Find<RadioButton>("radioStart").Checked = true;
                Raise(map, "OnMouseDown", MouseButtons.Left, 100, 100);
                Find<Button>("btnAStar").PerformClick(); // no goal yet: nothing happens
                // The label keeps its designer text "0", and the frame is still in the image that
                // Plan put back.
                Assert.Equal("0", Find<Label>("lblLenghtofPath").Text);
                Assert.True(HasColor(map.Image, Scene.ObstacleColor, 0, 350));
                Find<RadioButton>("radioGoal").Checked = true;
                Raise(map, "OnMouseDown", MouseButtons.Left, 130, 100);
                // The start mark is expected one pixel up and left of the click, and the goal
                // point exactly at the click.
                Assert.True(HasColor(map.Image, Scene.StartMarkColor, 99, 99));
                Assert.True(HasColor(map.Image, Scene.GoalPointColor, 130, 100));

                Find<Button>("btnDStar").PerformClick();

                // The plan must fill the label, draw a path in the box, and keep both the line at
                // (115,100) and the frame in the shown image.
                Assert.NotEqual("0", Find<Label>("lblLenghtofPath").Text);
                Assert.True(AnyPathPixel(map.Image));
                Assert.True(HasColor(map.Image, Scene.ObstacleColor, 115, 100));
                Assert.True(HasColor(map.Image, Scene.ObstacleColor, 0, 350));

                Find<Button>("btnNewMap").PerformClick();

                // The new map drops the path, the line and the start mark, but draws the frame
                // again.
                Assert.False(AnyPathPixel(map.Image));
                Assert.False(HasColor(map.Image, Scene.ObstacleColor, 115, 100));
                Assert.False(HasColor(map.Image, Scene.StartMarkColor, 99, 99));
                Assert.True(HasColor(map.Image, Scene.ObstacleColor, 0, 350));
            }
        }

        [Fact]
        public void PaintingPutsObstaclesWhereStrokesGoAndEraserTakesThemAway()
        {
            // A plain Form is used, so only the GUIPaint handlers react. The last constructor
            // argument gets a 100x100 bitmap here, where Form1 passes null.
            using (var form = new Form())
            {
                RadioButton line = new RadioButton(), rectangle = new RadioButton(), polygon = new RadioButton(),
                    pen = new RadioButton(), eraser = new RadioButton();
                var map = new PictureBox { Size = new Size(100, 100), Image = new Bitmap(100, 100) };
                form.Controls.AddRange(new Control[] { line, rectangle, polygon, pen, eraser, map });
                var paint = new GUIPaint(form, line, rectangle, polygon, pen, eraser, new Bitmap(100, 100));
                // Selects the tool, then presses at the first point, makes one move to the second
                // and releases there, passing map as sender.
                System.Action<RadioButton, int, int, int, int> drag = (tool, x1, y1, x2, y2) =>
                {
                    tool.Checked = true;
                    paint.Painting_OnMouseDown(map, Args(MouseButtons.Left, x1, y1));
                    paint.Painting_OnMouseMove(map, Args(MouseButtons.Left, x2, y2));
                    paint.Painting_OnMouseUp(map, Args(MouseButtons.Left, x2, y2));
                };

                drag(line, 10, 10, 10, 40);
                Assert.True(HasColor(map.Image, Scene.ObstacleColor, 10, 25));

                drag(rectangle, 30, 10, 50, 30);
                // Rectangle from (30,10) to (50,30): both side edges at y = 20 are obstacle, but
                // the centre (40,20) is not, so only the outline is drawn.
                Assert.True(HasColor(map.Image, Scene.ObstacleColor, 30, 20));
                Assert.True(HasColor(map.Image, Scene.ObstacleColor, 50, 20));
                Assert.False(HasColor(map.Image, Scene.ObstacleColor, 40, 20));
                drag(rectangle, 50, 95, 30, 80); // dragged up and to the left
                // A rectangle dragged backwards still yields both side edges, at x = 30 and 50.
                Assert.True(HasColor(map.Image, Scene.ObstacleColor, 30, 88));
                Assert.True(HasColor(map.Image, Scene.ObstacleColor, 50, 88));

                polygon.Checked = true;
                paint.Painting_OnMouseDown(map, Args(MouseButtons.Left, 60, 10));
                paint.Painting_OnMouseDown(map, Args(MouseButtons.Left, 90, 10));
                paint.Painting_OnMouseDown(map, Args(MouseButtons.Left, 90, 40));
                // After three left clicks nothing is drawn yet. The point (75,25) lies on the
                // closing edge from (90,40) back to (60,10).
                Assert.False(HasColor(map.Image, Scene.ObstacleColor, 75, 25));
                paint.Painting_OnMouseDown(map, Args(MouseButtons.Right, 90, 40));
                // The right click closes the polygon and draws both its first edge, through
                // (75,10), and the closing edge, through (75,25).
                Assert.True(HasColor(map.Image, Scene.ObstacleColor, 75, 10));
                Assert.True(HasColor(map.Image, Scene.ObstacleColor, 75, 25));

                drag(pen, 20, 70, 20, 70);
                // A click with no movement leaves obstacle one pixel diagonally away, at (21,71),
                // so the pen mark is wider than one pixel.
                Assert.True(HasColor(map.Image, Scene.ObstacleColor, 21, 71));

                drag(eraser, 8, 23, 8, 23);
                // The eraser at (8,23) clears (10,25) on the line, but (10,35) further down stays.
                Assert.False(HasColor(map.Image, Scene.ObstacleColor, 10, 25));
                Assert.True(HasColor(map.Image, Scene.ObstacleColor, 10, 35));

                // A polygon closed across the erased spot is an obstacle there too.
                polygon.Checked = true;
                paint.Painting_OnMouseDown(map, Args(MouseButtons.Left, 4, 25));
                paint.Painting_OnMouseDown(map, Args(MouseButtons.Left, 16, 25));
                paint.Painting_OnMouseDown(map, Args(MouseButtons.Left, 10, 32));
                paint.Painting_OnMouseDown(map, Args(MouseButtons.Right, 10, 32));
                // The point (11,25) lies on the top edge from (4,25) to (16,25), next to the spot
                // the eraser cleared.
                Assert.True(HasColor(map.Image, Scene.ObstacleColor, 11, 25));
            }
        }
    }
}
