/*
 * Lets the user draw obstacles with the mouse into an off-screen bitmap, and copies that bitmap
 * onto the PictureBox image after each event. The three handlers share state. MouseDown records
 * the anchor in ps, pe and SelectRect and sets the pen or eraser flag. MouseMove paints dabs or
 * redraws a reversible line or rectangle preview on screen, and MouseUp erases the preview and
 * commits the shape to the bitmap. Polygon points gather on left clicks and are drawn when the
 * right button is pressed.
 */
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using SimulacniProstredi.Sceny;



namespace SimulacniProstredi.GUI
{
    public class GUIPaint
    {

        Form ThisForm;
        RadioButton radioLine;
        RadioButton radioRectangle;
        RadioButton radioPolygon;
        RadioButton radioPen;
        RadioButton radioEraser;

        /// <summary>
        /// Bitmap that every committed stroke is drawn into; DrawInPictureBox copies it over the
        /// displayed image.
        /// </summary>
        Bitmap ScenePictureOnly;

        public Bitmap GetScenePicture { get
        {
            return ScenePictureOnly;
        }}
        public Bitmap SetScenePicture
        {
            set
            {
                ScenePictureOnly = value;
            }
        }


        /// <summary>
        /// Anchor and current size of the rectangle drag. Width and Height go negative when the
        /// mouse is dragged up or left.
        /// </summary>
        Rectangle SelectRect = new Rectangle();

        /// <summary>
        /// Line start and latest end; pe follows the mouse during the drag and is what MouseUp
        /// commits.
        /// </summary>
        Point ps = new Point();
        Point pe = new Point();

        public List<Point> ListOfPoints = new List<Point>();

        private bool shouldPaint = false;
        private bool shouldErase = false;

        public GUIPaint(Form inForm, RadioButton inradioLine, RadioButton inradioRectangle, RadioButton inradioPolygon, RadioButton inradioPen, RadioButton inradioEraser, Bitmap inScenePicture)
        {
            ThisForm = inForm;
            radioLine = inradioLine;
            radioRectangle = inradioRectangle;
            radioPolygon = inradioPolygon;
            radioPen = inradioPen;
            radioEraser = inradioEraser;
            ScenePictureOnly = inScenePicture;

        }

        /// <summary>
        /// Draws a 4-pixel obstacle-coloured border around the box's image. The pen is centred on
        /// the edges, so about half its width falls outside the image. The box must already have an
        /// Image.
        /// </summary>
        public static PictureBox CreateFrame(PictureBox inPictureBox)
        {
            using (var graphics = Graphics.FromImage(inPictureBox.Image))
            {
                var points = new[] { new Point(0, 0), new Point(inPictureBox.Width, 0), new Point(inPictureBox.Width, inPictureBox.Height), new Point(0, inPictureBox.Height) };
                graphics.DrawPolygon(new Pen(Scene.ObstacleColor, 4), points);
            }
            return inPictureBox;
        }

        /// <summary>
        /// Paints a 3x3 square of MarkColor centred on the point, then the centre pixel in
        /// PointColor. The point must be at least one pixel inside the bitmap, or SetPixel throws.
        /// </summary>
        public static Bitmap PaintMark(Bitmap inBitmap,Point inPoint, Color PointColor,Color MarkColor)
        {
            for (int i = -1; i <= 1; i++)
            {
                for (int j = -1; j <= 1; j++)
                    inBitmap.SetPixel(inPoint.X + i, inPoint.Y + j, MarkColor);
            }

            inBitmap.SetPixel(inPoint.X, inPoint.Y, PointColor);
            return inBitmap;
        }


        public void Painting_OnMouseDown(object sender, MouseEventArgs e)
        {
            PictureBox ThisPictureBox = (PictureBox)sender;

            // Every press restarts the rubber-band shapes at the click point, so the first preview
            // erased in MouseMove has zero size.
            SelectRect.Width = 0;
            SelectRect.Height = 0;
            SelectRect.X = e.X;
            SelectRect.Y = e.Y;
            ps.X = e.X;
            ps.Y = e.Y;
            pe = ps;

            if (e.Button == MouseButtons.Left)
            {
                if (radioPolygon.Checked)
                {
                    // Each left click adds a vertex and marks it with a small dot in the bitmap.
                    ListOfPoints.Add(new Point(e.X, e.Y));
                    using (var graphics = Graphics.FromImage(ScenePictureOnly))
                    using (var brush = new SolidBrush(Scene.ObstacleColor))
                    {
                        graphics.FillEllipse(brush, e.X, e.Y, 2, 2);

                    }
                }

                if (radioPen.Checked)
                {
                    shouldPaint = true;
                }
                if (radioEraser.Checked)
                {
                    shouldErase = true;
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                // The polygon goes into the obstacle bitmap with the other strokes, and the
                // DrawInPictureBox call below shows it.
                using (var graphics = Graphics.FromImage(ScenePictureOnly))
                using (Pen p = new Pen(Scene.ObstacleColor, 4))
                {
                    // The list is cleared either way, so fewer than three points are dropped
                    // without drawing.
                    int n = ListOfPoints.Count;
                    Point[] parrPoint = new Point[n];
                    for (int i = 0; i < n; i++)
                    {
                        parrPoint[i] = ListOfPoints[i];
                    }
                    if (n > 2) graphics.DrawPolygon(p, parrPoint);
                    ListOfPoints.Clear();
                }
            }
            DrawInPictureBox(ThisPictureBox);


        }


        public void Painting_OnMouseMove(object sender, MouseEventArgs e)
        {
            PictureBox ThisPictureBox = (PictureBox)sender;


            // Pen and eraser dab on every move while their flag is set. The ellipse's top left
            // corner is the cursor, so the dabs sit down and to the right of it.
            using (var graphics = Graphics.FromImage(ScenePictureOnly))
            {
                if (shouldPaint)
                {
                    using (var brush = new SolidBrush(Scene.ObstacleColor)) graphics.FillEllipse(brush, e.X, e.Y, 4, 4);

                }
                if (shouldErase)
                {
                    using (var brush = new SolidBrush(Scene.EraserColor)) graphics.FillEllipse(brush, e.X, e.Y, 5, 5);

                }
            }
            if (e.Button == MouseButtons.Left)
            {


                if (radioLine.Checked)
                {
                    // Reversible drawing toggles pixels on screen, so drawing the old line again
                    // erases it before the new one is drawn. Coordinates go through PointToScreen
                    // because this drawing is in screen space.
                    ControlPaint.DrawReversibleLine(ThisPictureBox.PointToScreen(ps),
                                                       ThisPictureBox.PointToScreen(pe), Color.Black);
                    pe = new Point(e.X, e.Y);
                    ControlPaint.DrawReversibleLine(ThisPictureBox.PointToScreen(ps),
                                                        ThisPictureBox.PointToScreen(pe), Color.Black);
                }
                else if (radioRectangle.Checked)
                {
                    ControlPaint.DrawReversibleFrame(ThisPictureBox.RectangleToScreen(
                                                       SelectRect), Color.Black, FrameStyle.Dashed);
                    SelectRect.Width = e.X - SelectRect.X;
                    SelectRect.Height = e.Y - SelectRect.Y;
                    ControlPaint.DrawReversibleFrame(ThisPictureBox.RectangleToScreen(
                                                       SelectRect), Color.Black, FrameStyle.Dashed);
                }

            }

            DrawInPictureBox(ThisPictureBox);


        }


        public void Painting_OnMouseUp(object sender, MouseEventArgs e)
        {
            // The flags clear on any button release, which ends freehand painting.
            shouldPaint = false;
            shouldErase = false;
            PictureBox ThisPictureBox = (PictureBox)sender;



            using (var graphics = Graphics.FromImage(ScenePictureOnly))
            using (Pen p = new Pen(Scene.ObstacleColor, 4))
            {
                if (radioLine.Checked)
                {
                    // Drawing the last preview once more removes it. The line is then committed
                    // from ps to pe, the last position seen in MouseMove.
                    ControlPaint.DrawReversibleLine(ThisPictureBox.PointToScreen(ps),
                                                        ThisPictureBox.PointToScreen(pe), Color.Black);
                    graphics.DrawLine(p, ps, pe);
                }
                else if (radioRectangle.Checked)
                {

                    ControlPaint.DrawReversibleFrame(ThisPictureBox.RectangleToScreen(
                                                       SelectRect), Color.Black, FrameStyle.Dashed);
                    // Drawn from its top left corner, whichever way the mouse was dragged.
                    graphics.DrawRectangle(p, System.Math.Min(SelectRect.Left, SelectRect.Right), System.Math.Min(SelectRect.Top, SelectRect.Bottom), System.Math.Abs(SelectRect.Width), System.Math.Abs(SelectRect.Height));
                }

            }

            DrawInPictureBox(ThisPictureBox);
        }

        /// <summary>
        /// Copies the whole bitmap onto the box's image at the origin; assigning Image back to
        /// itself makes the box repaint.
        /// </summary>
        private void DrawInPictureBox(PictureBox ThisPictureBox)
        {
            using (var graphics = Graphics.FromImage(ThisPictureBox.Image))
            {
                graphics.DrawImage(ScenePictureOnly, new Point(0, 0));
                ThisPictureBox.Image = ThisPictureBox.Image;
            }

        }

    }
}
