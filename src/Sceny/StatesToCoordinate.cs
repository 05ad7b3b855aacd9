/*
 * Reduces a planned path of grid points to the points where its direction changes, then writes
 * them to a text file the user picks in a save dialog, one "X: .. Y: .." line each.
 * ConvertToCoordinates keeps a point only when its outgoing step differs from the previous step,
 * then appends Goal unless IsInList finds it already kept. A null or empty path shows a message
 * box and writes nothing.
 */
namespace SimulacniProstredi.Sceny
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    #endregion Using Directives

    internal static class StatesToCoordinate
    {
        /// <summary>
        /// Linear scan comparing X and Y through Point.Equals; an empty list gives false.
        /// </summary>
        private static bool IsInList(System.Drawing.Point point, List<System.Drawing.Point> ListOfPoints)
        {
            foreach (System.Drawing.Point p in ListOfPoints)
            {
                if (point.Equals(p))
                {
                    return true;
                }
            }
            return false;
        }
        public static void ConvertToCoordinates(System.Drawing.Point Goal, List<System.Drawing.Point> PathOfPoints)
        {
            List<System.Drawing.Point> StorePoints = new List<System.Drawing.Point>();
            int AddX, AddY;

            if (PathOfPoints == null)
            {
                MessageBox.Show("Neexistuje žádná cesta. Provedtě nejprve plánování cesty.");
                return;
            }

            if (PathOfPoints.Count == 0)
            {
                MessageBox.Show("Neexistuje žádná cesta. Provedtě nejprve plánování cesty.");
                return;
            }

            int xstore = 0;
            int ystore = 0;

            // Example: path (0,0),(1,0),(2,0),(2,1) has steps (1,0),(1,0),(0,1), so (0,0) and
            // (2,0) are kept; xstore/ystore start at 0, so the first point is kept unless its step
            // is zero.
            for (int i = 0; i < PathOfPoints.Count - 1; i++)
            {
                AddX = PathOfPoints[i + 1].X - PathOfPoints[i].X;
                AddY = PathOfPoints[i + 1].Y - PathOfPoints[i].Y;
                if ((AddX != xstore) || (AddY != ystore))
                    StorePoints.Add(PathOfPoints[i]);
                xstore = AddX;
                ystore = AddY;
            }

            // The loop never keeps the last path point, so Goal supplies the endpoint.
            if (!IsInList(Goal, StorePoints))
                   StorePoints.Add(Goal);

            var fileStream = default(Stream);
            var saveFileDialog1 = default(SaveFileDialog);
            try
            {
                saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
                saveFileDialog1.FilterIndex = 1;
                saveFileDialog1.RestoreDirectory = true;

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    if ((fileStream = saveFileDialog1.OpenFile()) != null)
                    {
                        StreamWriter sw = new StreamWriter(fileStream);

                        for (int i = 0; i < StorePoints.Count; i++)
                        {
                            sw.WriteLine(string.Format("X: {0} Y: {1}", StorePoints[i].X, StorePoints[i].Y));                        
                        }

                        // Closing the writer also closes fileStream; cancelling the dialog writes
                        // nothing.
                        sw.Close();
                    }

                }
            }
            catch (Exception)
            {
                // Any failure, including in the dialog or while writing, surfaces as this
                // ApplicationException with the original exception dropped.
                throw new ApplicationException("Failed loading scene");
            }
        }
    }
}
