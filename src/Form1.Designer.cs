namespace CoefficientsCalculation
{
    partial class Form1
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpenRpt = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpenRpt2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpenXml = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveXml = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNewXml = new System.Windows.Forms.ToolStripMenuItem();
            this.zedGraph = new ZedGraph.ZedGraphControl();
            this.panelBottom = new System.Windows.Forms.FlowLayoutPanel();
            this.listFiles = new System.Windows.Forms.CheckedListBox();
            this.listChannels = new System.Windows.Forms.CheckedListBox();
            this.panelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.comboColors = new System.Windows.Forms.ComboBox();
            this.buttonShowAll = new System.Windows.Forms.Button();
            this.buttonHideAll = new System.Windows.Forms.Button();
            this.buttonCut = new System.Windows.Forms.Button();
            this.buttonReturn = new System.Windows.Forms.Button();
            this.buttonDeleteFile = new System.Windows.Forms.Button();
            this.buttonAprox6 = new System.Windows.Forms.Button();
            this.buttonAprox3 = new System.Windows.Forms.Button();
            this.buttonPressure = new System.Windows.Forms.Button();
            this.buttonDensity = new System.Windows.Forms.Button();
            this.buttonFlowRate = new System.Windows.Forms.Button();
            this.buttonRate = new System.Windows.Forms.Button();
            this.buttonZeroRate = new System.Windows.Forms.Button();
            this.buttonDensityRate = new System.Windows.Forms.Button();
            this.labelTime = new System.Windows.Forms.Label();
            this.labelZeroRate = new System.Windows.Forms.Label();
            this.textResult = new System.Windows.Forms.TextBox();
            this.gridResult1 = new System.Windows.Forms.DataGridView();
            this.gridResult2 = new System.Windows.Forms.DataGridView();
            this.panelXml = new System.Windows.Forms.FlowLayoutPanel();
            this.labelXml = new System.Windows.Forms.Label();
            this.gridCoef = new System.Windows.Forms.DataGridView();
            this.comboTar = new System.Windows.Forms.ComboBox();
            this.buttonAddTarRow = new System.Windows.Forms.Button();
            this.buttonRemoveTarRow = new System.Windows.Forms.Button();
            this.buttonCopyDensity = new System.Windows.Forms.Button();
            this.gridTar = new System.Windows.Forms.DataGridView();
            this.menuStrip1.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.panelXml.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridResult1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridResult2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCoef)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTar)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuFile });
            this.menuStrip1.Name = "menuStrip1";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOpenRpt,
            this.menuOpenRpt2,
            this.menuOpenXml,
            this.menuSaveXml,
            this.menuNewXml});
            this.menuFile.Name = "menuFile";
            this.menuFile.Text = "Файл";
            this.menuOpenRpt.Name = "menuOpenRpt";
            this.menuOpenRpt.Text = "Открыть .rpt...";
            this.menuOpenRpt.Click += new System.EventHandler(this.menuOpenRpt_Click);
            this.menuOpenRpt2.Name = "menuOpenRpt2";
            this.menuOpenRpt2.Text = "Открыть .rpt2...";
            this.menuOpenRpt2.Click += new System.EventHandler(this.menuOpenRpt2_Click);
            this.menuOpenXml.Name = "menuOpenXml";
            this.menuOpenXml.Text = "Открыть XML...";
            this.menuOpenXml.Click += new System.EventHandler(this.menuOpenXml_Click);
            this.menuSaveXml.Name = "menuSaveXml";
            this.menuSaveXml.Text = "Сохранить XML...";
            this.menuSaveXml.Click += new System.EventHandler(this.menuSaveXml_Click);
            this.menuNewXml.Name = "menuNewXml";
            this.menuNewXml.Text = "Создать XML по коэффициентам";
            this.menuNewXml.Click += new System.EventHandler(this.menuNewXml_Click);
            // 
            // zedGraph
            // 
            this.zedGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraph.IsEnableVZoom = false;
            this.zedGraph.IsEnableWheelZoom = false;
            this.zedGraph.Name = "zedGraph";
            this.zedGraph.ZoomEvent += new ZedGraph.ZedGraphControl.ZoomEventHandler(this.zedGraph_ZoomEvent);
            this.zedGraph.DoubleClick += new System.EventHandler(this.zedGraph_DoubleClick);
            // 
            // panelBottom
            // 
            this.panelBottom.AutoScroll = true;
            this.panelBottom.Controls.Add(this.listFiles);
            this.panelBottom.Controls.Add(this.listChannels);
            this.panelBottom.Controls.Add(this.panelButtons);
            this.panelBottom.Controls.Add(this.textResult);
            this.panelBottom.Controls.Add(this.gridResult1);
            this.panelBottom.Controls.Add(this.gridResult2);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Height = 320;
            this.panelBottom.Name = "panelBottom";
            // 
            // listFiles: выбранный файл показывается, отмеченные участвуют в аппроксимации
            // 
            this.listFiles.Name = "listFiles";
            this.listFiles.Size = new System.Drawing.Size(160, 300);
            this.listFiles.SelectedIndexChanged += new System.EventHandler(this.listFiles_SelectedIndexChanged);
            // 
            // listChannels
            // 
            this.listChannels.Name = "listChannels";
            this.listChannels.Size = new System.Drawing.Size(160, 300);
            this.listChannels.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listChannels_ItemCheck);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.comboColors);
            this.panelButtons.Controls.Add(this.buttonShowAll);
            this.panelButtons.Controls.Add(this.buttonHideAll);
            this.panelButtons.Controls.Add(this.buttonCut);
            this.panelButtons.Controls.Add(this.buttonReturn);
            this.panelButtons.Controls.Add(this.buttonDeleteFile);
            this.panelButtons.Controls.Add(this.buttonAprox6);
            this.panelButtons.Controls.Add(this.buttonAprox3);
            this.panelButtons.Controls.Add(this.buttonPressure);
            this.panelButtons.Controls.Add(this.buttonDensity);
            this.panelButtons.Controls.Add(this.buttonFlowRate);
            this.panelButtons.Controls.Add(this.buttonRate);
            this.panelButtons.Controls.Add(this.buttonZeroRate);
            this.panelButtons.Controls.Add(this.buttonDensityRate);
            this.panelButtons.Controls.Add(this.labelTime);
            this.panelButtons.Controls.Add(this.labelZeroRate);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(330, 300);
            // 
            // comboColors
            // 
            this.comboColors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboColors.Name = "comboColors";
            this.comboColors.Size = new System.Drawing.Size(320, 23);
            this.comboColors.SelectionChangeCommitted += new System.EventHandler(this.comboColors_SelectionChangeCommitted);
            // 
            // кнопки
            // 
            this.buttonShowAll.Name = "buttonShowAll";
            this.buttonShowAll.Size = new System.Drawing.Size(155, 25);
            this.buttonShowAll.Text = "Показать все";
            this.buttonShowAll.Click += new System.EventHandler(this.buttonShowAll_Click);
            this.buttonHideAll.Name = "buttonHideAll";
            this.buttonHideAll.Size = new System.Drawing.Size(155, 25);
            this.buttonHideAll.Text = "Скрыть все";
            this.buttonHideAll.Click += new System.EventHandler(this.buttonHideAll_Click);
            this.buttonCut.Name = "buttonCut";
            this.buttonCut.Size = new System.Drawing.Size(155, 25);
            this.buttonCut.Text = "Вырезать";
            this.buttonCut.Click += new System.EventHandler(this.buttonCut_Click);
            this.buttonReturn.Name = "buttonReturn";
            this.buttonReturn.Size = new System.Drawing.Size(155, 25);
            this.buttonReturn.Text = "Вернуть вырезанное";
            this.buttonReturn.Click += new System.EventHandler(this.buttonReturn_Click);
            this.buttonDeleteFile.Name = "buttonDeleteFile";
            this.buttonDeleteFile.Size = new System.Drawing.Size(155, 25);
            this.buttonDeleteFile.Text = "Удалить файл";
            this.buttonDeleteFile.Click += new System.EventHandler(this.buttonDeleteFile_Click);
            this.buttonAprox6.Name = "buttonAprox6";
            this.buttonAprox6.Size = new System.Drawing.Size(155, 25);
            this.buttonAprox6.Text = "Аппроксимация (6)";
            this.buttonAprox6.Click += new System.EventHandler(this.buttonAprox6_Click);
            this.buttonAprox3.Name = "buttonAprox3";
            this.buttonAprox3.Size = new System.Drawing.Size(155, 25);
            this.buttonAprox3.Text = "Аппроксимация (3)";
            this.buttonAprox3.Click += new System.EventHandler(this.buttonAprox3_Click);
            this.buttonPressure.Name = "buttonPressure";
            this.buttonPressure.Size = new System.Drawing.Size(155, 25);
            this.buttonPressure.Text = "Давление";
            this.buttonPressure.Click += new System.EventHandler(this.buttonPressure_Click);
            this.buttonDensity.Name = "buttonDensity";
            this.buttonDensity.Size = new System.Drawing.Size(155, 25);
            this.buttonDensity.Text = "Плотность";
            this.buttonDensity.Click += new System.EventHandler(this.buttonDensity_Click);
            this.buttonFlowRate.Name = "buttonFlowRate";
            this.buttonFlowRate.Size = new System.Drawing.Size(155, 25);
            this.buttonFlowRate.Text = "Расход";
            this.buttonFlowRate.Click += new System.EventHandler(this.buttonFlowRate_Click);
            this.buttonRate.Name = "buttonRate";
            this.buttonRate.Size = new System.Drawing.Size(155, 25);
            this.buttonRate.Text = "ВНО";
            this.buttonRate.Click += new System.EventHandler(this.buttonRate_Click);
            this.buttonZeroRate.Name = "buttonZeroRate";
            this.buttonZeroRate.Size = new System.Drawing.Size(155, 25);
            this.buttonZeroRate.Text = "Нулевой расход";
            this.buttonZeroRate.Click += new System.EventHandler(this.buttonZeroRate_Click);
            this.buttonDensityRate.Name = "buttonDensityRate";
            this.buttonDensityRate.Size = new System.Drawing.Size(155, 25);
            this.buttonDensityRate.Text = "Плотность и расход";
            this.buttonDensityRate.Click += new System.EventHandler(this.buttonDensityRate_Click);
            // 
            // labelTime, labelZeroRate
            // 
            this.labelTime.AutoSize = true;
            this.labelTime.Name = "labelTime";
            this.labelZeroRate.AutoSize = true;
            this.labelZeroRate.Name = "labelZeroRate";
            // 
            // textResult
            // 
            this.textResult.Multiline = true;
            this.textResult.Name = "textResult";
            this.textResult.ReadOnly = true;
            this.textResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textResult.Size = new System.Drawing.Size(200, 300);
            // 
            // gridResult1, gridResult2
            // 
            this.gridResult1.AllowUserToAddRows = false;
            this.gridResult1.Name = "gridResult1";
            this.gridResult1.Size = new System.Drawing.Size(230, 300);
            this.gridResult2.AllowUserToAddRows = false;
            this.gridResult2.Name = "gridResult2";
            this.gridResult2.Size = new System.Drawing.Size(230, 300);
            // 
            // panelXml
            // 
            this.panelXml.Controls.Add(this.labelXml);
            this.panelXml.Controls.Add(this.gridCoef);
            this.panelXml.Controls.Add(this.comboTar);
            this.panelXml.Controls.Add(this.buttonAddTarRow);
            this.panelXml.Controls.Add(this.buttonRemoveTarRow);
            this.panelXml.Controls.Add(this.buttonCopyDensity);
            this.panelXml.Controls.Add(this.gridTar);
            this.panelXml.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelXml.Name = "panelXml";
            this.panelXml.Width = 440;
            // 
            // labelXml
            // 
            this.labelXml.Name = "labelXml";
            this.labelXml.Size = new System.Drawing.Size(430, 20);
            // 
            // gridCoef
            // 
            this.gridCoef.AllowUserToAddRows = false;
            this.gridCoef.Name = "gridCoef";
            this.gridCoef.RowHeadersWidth = 50;
            this.gridCoef.Size = new System.Drawing.Size(430, 170);
            this.gridCoef.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridCoef_CellEndEdit);
            // 
            // comboTar
            // 
            this.comboTar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTar.Name = "comboTar";
            this.comboTar.Size = new System.Drawing.Size(430, 23);
            this.comboTar.SelectedIndexChanged += new System.EventHandler(this.comboTar_SelectedIndexChanged);
            // 
            // buttonAddTarRow, buttonRemoveTarRow, buttonCopyDensity
            // 
            this.buttonAddTarRow.Name = "buttonAddTarRow";
            this.buttonAddTarRow.Size = new System.Drawing.Size(135, 25);
            this.buttonAddTarRow.Text = "Добавить строку";
            this.buttonAddTarRow.Click += new System.EventHandler(this.buttonAddTarRow_Click);
            this.buttonRemoveTarRow.Name = "buttonRemoveTarRow";
            this.buttonRemoveTarRow.Size = new System.Drawing.Size(135, 25);
            this.buttonRemoveTarRow.Text = "Удалить строку";
            this.buttonRemoveTarRow.Click += new System.EventHandler(this.buttonRemoveTarRow_Click);
            this.buttonCopyDensity.Name = "buttonCopyDensity";
            this.buttonCopyDensity.Size = new System.Drawing.Size(150, 25);
            this.buttonCopyDensity.Text = "Копировать плотность";
            this.buttonCopyDensity.Click += new System.EventHandler(this.buttonCopyDensity_Click);
            // 
            // gridTar
            // 
            this.gridTar.AllowUserToAddRows = false;
            this.gridTar.Name = "gridTar";
            this.gridTar.Size = new System.Drawing.Size(430, 300);
            this.gridTar.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridTar_CellEndEdit);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(1400, 900);
            this.Controls.Add(this.zedGraph);
            this.Controls.Add(this.panelXml);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "Расчёт коэффициентов";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.panelXml.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridResult1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridResult2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCoef)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuOpenRpt;
        private System.Windows.Forms.ToolStripMenuItem menuOpenRpt2;
        private System.Windows.Forms.ToolStripMenuItem menuOpenXml;
        private System.Windows.Forms.ToolStripMenuItem menuSaveXml;
        internal System.Windows.Forms.ToolStripMenuItem menuNewXml;
        internal ZedGraph.ZedGraphControl zedGraph;
        private System.Windows.Forms.FlowLayoutPanel panelBottom;
        internal System.Windows.Forms.CheckedListBox listFiles;
        internal System.Windows.Forms.CheckedListBox listChannels;
        private System.Windows.Forms.FlowLayoutPanel panelButtons;
        internal System.Windows.Forms.ComboBox comboColors;
        internal System.Windows.Forms.Button buttonShowAll;
        internal System.Windows.Forms.Button buttonHideAll;
        internal System.Windows.Forms.Button buttonCut;
        internal System.Windows.Forms.Button buttonReturn;
        internal System.Windows.Forms.Button buttonDeleteFile;
        internal System.Windows.Forms.Button buttonAprox6;
        internal System.Windows.Forms.Button buttonAprox3;
        internal System.Windows.Forms.Button buttonPressure;
        internal System.Windows.Forms.Button buttonDensity;
        internal System.Windows.Forms.Button buttonFlowRate;
        internal System.Windows.Forms.Button buttonRate;
        internal System.Windows.Forms.Button buttonZeroRate;
        internal System.Windows.Forms.Button buttonDensityRate;
        internal System.Windows.Forms.Label labelTime;
        internal System.Windows.Forms.Label labelZeroRate;
        internal System.Windows.Forms.TextBox textResult;
        internal System.Windows.Forms.DataGridView gridResult1;
        internal System.Windows.Forms.DataGridView gridResult2;
        private System.Windows.Forms.FlowLayoutPanel panelXml;
        internal System.Windows.Forms.Label labelXml;
        internal System.Windows.Forms.DataGridView gridCoef;
        internal System.Windows.Forms.ComboBox comboTar;
        internal System.Windows.Forms.Button buttonAddTarRow;
        internal System.Windows.Forms.Button buttonRemoveTarRow;
        internal System.Windows.Forms.Button buttonCopyDensity;
        internal System.Windows.Forms.DataGridView gridTar;
    }
}
