/*
 * Tests the saving of a path's coordinates to a text file. `ConvertToCoordinates` opens a Save As
 * dialog and returns only after it closes, so a timer answers the dialog from inside its message
 * loop. The test then reads back the chosen file and deletes it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SimulacniProstredi.Sceny;
using Xunit;

namespace SimulacniProstredi.Tests
{
    public class SaveTests
    {
        /// <summary>
        /// Runs the save and answers its dialog as a user would: the file name goes into the
        /// dialog's empty name box, then Save is pressed.
        /// </summary>
        static string[] Save(Point goal, List<Point> path)
        {
            // A GUID makes the temporary name unique per run.
            string file = Path.Combine(Path.GetTempPath(), "simulacni-" + System.Guid.NewGuid().ToString("N") + ".txt");
            // A Windows Forms timer ticks on the UI thread, so it keeps firing while the modal
            // dialog pumps messages.
            var timer = new Timer { Interval = 500 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Save As");
                if (dialog == null) return;
                // The timer stops before filling in the dialog, so the name is typed and Save is
                // pressed only once.
                timer.Stop();
                dialog.Controls.OfType<ComboBox>().First(c => c.Text == "").Text = file;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
            };
            timer.Start();
            StatesToCoordinate.ConvertToCoordinates(goal, path);
            timer.Dispose();
            string[] lines = File.ReadAllLines(file);
            File.Delete(file);
            return lines;
        }

        [Fact]
        public void SavesTurningPointsFromStartEndThenTheGoal()
        {
            var path = new List<Point> { new Point(5, 5), new Point(6, 5), new Point(7, 5), new Point(8, 6), new Point(9, 7), new Point(10, 7) };
            // Output keeps the first point and each point where the step direction changes, (7,5)
            // and (9,7), then appends the goal; the final path point (10,7) is dropped.
            Assert.Equal(new[] { "X: 5 Y: 5", "X: 7 Y: 5", "X: 9 Y: 7", "X: 11 Y: 7" }, Save(new Point(11, 7), path));
        }
    }
}
