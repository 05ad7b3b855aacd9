using System;
using System.Drawing;
using System.Windows.Forms;
using SimulacniProstredi.GUI;
using SimulacniProstredi.Sceny;

namespace SimulacniProstredi
{
    /// <summary>
    /// Hlavni okno: mapa, kresleni prekazek, start a cil, planovace a ulozeni cesty.
    /// </summary>
    public partial class Form1 : Form
    {
        Scene scene;
        GUIPaint guiPaint;

        public Form1()
        {
            InitializeComponent();
            guiPaint = new GUIPaint(this, radioLine, radioRectangle, radioPolygon, radioPen, radioEraser, null);
            pictureBox1.MouseDown += guiPaint.Painting_OnMouseDown;
            pictureBox1.MouseMove += guiPaint.Painting_OnMouseMove;
            pictureBox1.MouseUp += guiPaint.Painting_OnMouseUp;
            NewMap();
        }

        /// <summary>
        /// Nova scena, prazdna (pruhledna) bitmapa prekazek a nova mapa s ramem.
        /// </summary>
        private void NewMap()
        {
            scene = new Scene();
            scene.ShowStates = checkShowStates.Checked;
            guiPaint.SetScenePicture = new Bitmap(scene.GetGridSize.X, scene.GetGridSize.Y);
            pictureBox1.Image = new Bitmap(scene.GetGridSize.X, scene.GetGridSize.Y);
            GUIPaint.CreateFrame(pictureBox1);
        }

        /// <summary>
        /// S vybranym Startem nebo Cilem ulozi kliknuty bod do sceny a oznaci ho v mape.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            if (radioStart.Checked)
            {
                scene.Start = e.Location;
                GUIPaint.PaintMark((Bitmap)pictureBox1.Image, e.Location, Scene.StartPointColor, Scene.StartMarkColor);
            }
            else if (radioGoal.Checked)
            {
                scene.Goal = e.Location;
                GUIPaint.PaintMark((Bitmap)pictureBox1.Image, e.Location, Scene.GoalPointColor, Scene.GoalMarkColor);
            }
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// Planovac dostane mapu tak, jak ji uzivatel vidi (ram, prekazky, polygony), a mapa pak
        /// ukaze vysledek s cestou. Bez startu a cile zustane mapa, jak byla.
        /// </summary>
        private void Plan(Action<Label, Label, Label> inPlanner)
        {
            scene.GridBmpNoPath = scene.GridBmpWithPath = new Bitmap(pictureBox1.Image);
            inPlanner(lblLenghtofPath, lblNumberOfStates, lblNumberOfNewStates);
            pictureBox1.Image = scene.GridBmpWithPath;
        }

        private void btnAStar_Click(object sender, EventArgs e) { Plan(scene.UseAStar); }
        private void btnDStar_Click(object sender, EventArgs e) { Plan(scene.UseDStar); }
        private void btnDLite_Click(object sender, EventArgs e) { Plan(scene.UseDLite); }
        private void btnLPA_Click(object sender, EventArgs e) { Plan(scene.UseLPA); }
        private void btnARA_Click(object sender, EventArgs e) { Plan(scene.UseAnytime); }
        private void btnADA_Click(object sender, EventArgs e) { Plan(scene.UseADA); }

        private void checkShowStates_CheckedChanged(object sender, EventArgs e)
        {
            scene.ShowStates = checkShowStates.Checked;
        }

        private void btnSavePath_Click(object sender, EventArgs e)
        {
            StatesToCoordinate.ConvertToCoordinates(scene.Goal, scene.LastPathOfPoints);
        }

        private void btnNewMap_Click(object sender, EventArgs e)
        {
            NewMap();
        }
    }
}
