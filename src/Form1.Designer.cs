namespace SimulacniProstredi
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBoxTools = new System.Windows.Forms.GroupBox();
            this.radioLine = new System.Windows.Forms.RadioButton();
            this.radioRectangle = new System.Windows.Forms.RadioButton();
            this.radioPolygon = new System.Windows.Forms.RadioButton();
            this.radioPen = new System.Windows.Forms.RadioButton();
            this.radioEraser = new System.Windows.Forms.RadioButton();
            this.radioStart = new System.Windows.Forms.RadioButton();
            this.radioGoal = new System.Windows.Forms.RadioButton();
            this.btnAStar = new System.Windows.Forms.Button();
            this.btnDStar = new System.Windows.Forms.Button();
            this.btnDLite = new System.Windows.Forms.Button();
            this.btnLPA = new System.Windows.Forms.Button();
            this.btnARA = new System.Windows.Forms.Button();
            this.btnADA = new System.Windows.Forms.Button();
            this.lblLenghtofPathCaption = new System.Windows.Forms.Label();
            this.lblLenghtofPath = new System.Windows.Forms.Label();
            this.lblNumberOfStatesCaption = new System.Windows.Forms.Label();
            this.lblNumberOfStates = new System.Windows.Forms.Label();
            this.lblNumberOfNewStatesCaption = new System.Windows.Forms.Label();
            this.lblNumberOfNewStates = new System.Windows.Forms.Label();
            this.checkShowStates = new System.Windows.Forms.CheckBox();
            this.btnSavePath = new System.Windows.Forms.Button();
            this.btnNewMap = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBoxTools.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(700, 700);
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // groupBoxTools
            // 
            this.groupBoxTools.Controls.Add(this.radioLine);
            this.groupBoxTools.Controls.Add(this.radioRectangle);
            this.groupBoxTools.Controls.Add(this.radioPolygon);
            this.groupBoxTools.Controls.Add(this.radioPen);
            this.groupBoxTools.Controls.Add(this.radioEraser);
            this.groupBoxTools.Controls.Add(this.radioStart);
            this.groupBoxTools.Controls.Add(this.radioGoal);
            this.groupBoxTools.Location = new System.Drawing.Point(724, 12);
            this.groupBoxTools.Name = "groupBoxTools";
            this.groupBoxTools.Size = new System.Drawing.Size(220, 200);
            this.groupBoxTools.Text = "Kreslení";
            // 
            // radioLine
            // 
            this.radioLine.Checked = true;
            this.radioLine.Location = new System.Drawing.Point(10, 20);
            this.radioLine.Name = "radioLine";
            this.radioLine.Size = new System.Drawing.Size(200, 24);
            this.radioLine.Text = "Čára";
            // 
            // radioRectangle
            // 
            this.radioRectangle.Location = new System.Drawing.Point(10, 44);
            this.radioRectangle.Name = "radioRectangle";
            this.radioRectangle.Size = new System.Drawing.Size(200, 24);
            this.radioRectangle.Text = "Obdélník";
            // 
            // radioPolygon
            // 
            this.radioPolygon.Location = new System.Drawing.Point(10, 68);
            this.radioPolygon.Name = "radioPolygon";
            this.radioPolygon.Size = new System.Drawing.Size(200, 24);
            this.radioPolygon.Text = "Polygon (pravé tlačítko uzavře)";
            // 
            // radioPen
            // 
            this.radioPen.Location = new System.Drawing.Point(10, 92);
            this.radioPen.Name = "radioPen";
            this.radioPen.Size = new System.Drawing.Size(200, 24);
            this.radioPen.Text = "Pero";
            // 
            // radioEraser
            // 
            this.radioEraser.Location = new System.Drawing.Point(10, 116);
            this.radioEraser.Name = "radioEraser";
            this.radioEraser.Size = new System.Drawing.Size(200, 24);
            this.radioEraser.Text = "Guma";
            // 
            // radioStart
            // 
            this.radioStart.Location = new System.Drawing.Point(10, 140);
            this.radioStart.Name = "radioStart";
            this.radioStart.Size = new System.Drawing.Size(200, 24);
            this.radioStart.Text = "Start";
            // 
            // radioGoal
            // 
            this.radioGoal.Location = new System.Drawing.Point(10, 164);
            this.radioGoal.Name = "radioGoal";
            this.radioGoal.Size = new System.Drawing.Size(200, 24);
            this.radioGoal.Text = "Cíl";
            // 
            // btnAStar
            // 
            this.btnAStar.Location = new System.Drawing.Point(724, 224);
            this.btnAStar.Name = "btnAStar";
            this.btnAStar.Size = new System.Drawing.Size(105, 28);
            this.btnAStar.Text = "A*";
            this.btnAStar.Click += new System.EventHandler(this.btnAStar_Click);
            // 
            // btnDStar
            // 
            this.btnDStar.Location = new System.Drawing.Point(839, 224);
            this.btnDStar.Name = "btnDStar";
            this.btnDStar.Size = new System.Drawing.Size(105, 28);
            this.btnDStar.Text = "D*";
            this.btnDStar.Click += new System.EventHandler(this.btnDStar_Click);
            // 
            // btnDLite
            // 
            this.btnDLite.Location = new System.Drawing.Point(724, 258);
            this.btnDLite.Name = "btnDLite";
            this.btnDLite.Size = new System.Drawing.Size(105, 28);
            this.btnDLite.Text = "D*-Lite";
            this.btnDLite.Click += new System.EventHandler(this.btnDLite_Click);
            // 
            // btnLPA
            // 
            this.btnLPA.Location = new System.Drawing.Point(839, 258);
            this.btnLPA.Name = "btnLPA";
            this.btnLPA.Size = new System.Drawing.Size(105, 28);
            this.btnLPA.Text = "LPA*";
            this.btnLPA.Click += new System.EventHandler(this.btnLPA_Click);
            // 
            // btnARA
            // 
            this.btnARA.Location = new System.Drawing.Point(724, 292);
            this.btnARA.Name = "btnARA";
            this.btnARA.Size = new System.Drawing.Size(105, 28);
            this.btnARA.Text = "ARA*";
            this.btnARA.Click += new System.EventHandler(this.btnARA_Click);
            // 
            // btnADA
            // 
            this.btnADA.Location = new System.Drawing.Point(839, 292);
            this.btnADA.Name = "btnADA";
            this.btnADA.Size = new System.Drawing.Size(105, 28);
            this.btnADA.Text = "AD*";
            this.btnADA.Click += new System.EventHandler(this.btnADA_Click);
            // 
            // lblLenghtofPathCaption
            // 
            this.lblLenghtofPathCaption.Location = new System.Drawing.Point(724, 334);
            this.lblLenghtofPathCaption.Name = "lblLenghtofPathCaption";
            this.lblLenghtofPathCaption.Size = new System.Drawing.Size(160, 20);
            this.lblLenghtofPathCaption.Text = "Délka cesty:";
            // 
            // lblLenghtofPath
            // 
            this.lblLenghtofPath.Location = new System.Drawing.Point(884, 334);
            this.lblLenghtofPath.Name = "lblLenghtofPath";
            this.lblLenghtofPath.Size = new System.Drawing.Size(60, 20);
            this.lblLenghtofPath.Text = "0";
            // 
            // lblNumberOfStatesCaption
            // 
            this.lblNumberOfStatesCaption.Location = new System.Drawing.Point(724, 358);
            this.lblNumberOfStatesCaption.Name = "lblNumberOfStatesCaption";
            this.lblNumberOfStatesCaption.Size = new System.Drawing.Size(160, 20);
            this.lblNumberOfStatesCaption.Text = "Počet stavů:";
            // 
            // lblNumberOfStates
            // 
            this.lblNumberOfStates.Location = new System.Drawing.Point(884, 358);
            this.lblNumberOfStates.Name = "lblNumberOfStates";
            this.lblNumberOfStates.Size = new System.Drawing.Size(60, 20);
            this.lblNumberOfStates.Text = "0";
            // 
            // lblNumberOfNewStatesCaption
            // 
            this.lblNumberOfNewStatesCaption.Location = new System.Drawing.Point(724, 382);
            this.lblNumberOfNewStatesCaption.Name = "lblNumberOfNewStatesCaption";
            this.lblNumberOfNewStatesCaption.Size = new System.Drawing.Size(160, 20);
            this.lblNumberOfNewStatesCaption.Text = "Nově prohledané stavy:";
            // 
            // lblNumberOfNewStates
            // 
            this.lblNumberOfNewStates.Location = new System.Drawing.Point(884, 382);
            this.lblNumberOfNewStates.Name = "lblNumberOfNewStates";
            this.lblNumberOfNewStates.Size = new System.Drawing.Size(60, 20);
            this.lblNumberOfNewStates.Text = "0";
            // 
            // checkShowStates
            // 
            this.checkShowStates.Location = new System.Drawing.Point(724, 412);
            this.checkShowStates.Name = "checkShowStates";
            this.checkShowStates.Size = new System.Drawing.Size(220, 24);
            this.checkShowStates.Text = "Zobrazit prohledané stavy";
            this.checkShowStates.CheckedChanged += new System.EventHandler(this.checkShowStates_CheckedChanged);
            // 
            // btnSavePath
            // 
            this.btnSavePath.Location = new System.Drawing.Point(724, 446);
            this.btnSavePath.Name = "btnSavePath";
            this.btnSavePath.Size = new System.Drawing.Size(220, 28);
            this.btnSavePath.Text = "Uložit cestu";
            this.btnSavePath.Click += new System.EventHandler(this.btnSavePath_Click);
            // 
            // btnNewMap
            // 
            this.btnNewMap.Location = new System.Drawing.Point(724, 480);
            this.btnNewMap.Name = "btnNewMap";
            this.btnNewMap.Size = new System.Drawing.Size(220, 28);
            this.btnNewMap.Text = "Nová mapa";
            this.btnNewMap.Click += new System.EventHandler(this.btnNewMap_Click);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(956, 724);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.groupBoxTools);
            this.Controls.Add(this.btnAStar);
            this.Controls.Add(this.btnDStar);
            this.Controls.Add(this.btnDLite);
            this.Controls.Add(this.btnLPA);
            this.Controls.Add(this.btnARA);
            this.Controls.Add(this.btnADA);
            this.Controls.Add(this.lblLenghtofPathCaption);
            this.Controls.Add(this.lblLenghtofPath);
            this.Controls.Add(this.lblNumberOfStatesCaption);
            this.Controls.Add(this.lblNumberOfStates);
            this.Controls.Add(this.lblNumberOfNewStatesCaption);
            this.Controls.Add(this.lblNumberOfNewStates);
            this.Controls.Add(this.checkShowStates);
            this.Controls.Add(this.btnSavePath);
            this.Controls.Add(this.btnNewMap);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Form1";
            this.Text = "Simulační prostředí";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBoxTools.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox groupBoxTools;
        private System.Windows.Forms.RadioButton radioLine;
        private System.Windows.Forms.RadioButton radioRectangle;
        private System.Windows.Forms.RadioButton radioPolygon;
        private System.Windows.Forms.RadioButton radioPen;
        private System.Windows.Forms.RadioButton radioEraser;
        private System.Windows.Forms.RadioButton radioStart;
        private System.Windows.Forms.RadioButton radioGoal;
        private System.Windows.Forms.Button btnAStar;
        private System.Windows.Forms.Button btnDStar;
        private System.Windows.Forms.Button btnDLite;
        private System.Windows.Forms.Button btnLPA;
        private System.Windows.Forms.Button btnARA;
        private System.Windows.Forms.Button btnADA;
        private System.Windows.Forms.Label lblLenghtofPathCaption;
        private System.Windows.Forms.Label lblLenghtofPath;
        private System.Windows.Forms.Label lblNumberOfStatesCaption;
        private System.Windows.Forms.Label lblNumberOfStates;
        private System.Windows.Forms.Label lblNumberOfNewStatesCaption;
        private System.Windows.Forms.Label lblNumberOfNewStates;
        private System.Windows.Forms.CheckBox checkShowStates;
        private System.Windows.Forms.Button btnSavePath;
        private System.Windows.Forms.Button btnNewMap;
    }
}
