/*
 * Connects the window to a controller and a model. User actions go to the controller, with file
 * and channel indices read from the lists, and model callbacks redraw the graphs, result grids and
 * XML tables. Each opened recording gets a GraphFile with its own ZedGraph pane, and picking it in
 * listFiles puts that pane into the control. Visibility and colour changes are applied at the same
 * channel index in every file's pane, so all files must share one channel order. The tar paths and
 * tables come from one XML read and are indexed in parallel by comboTar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;

namespace CoefficientsCalculation
{
    /// <summary>
    /// Main window: every control calls one IController method, and every model event comes back
    /// to one IModelObserver method here. One GraphFile is kept per opened recording, in the
    /// model's file order, which is also the order of listFiles.
    /// </summary>
    public partial class Form1 : Form, IView, IModelObserver
    {
        /// <summary>
        /// Assigned by setController after construction; Form1_Load already calls through it, so it
        /// must be set before the form is shown.
        /// </summary>
        private IController controller;
        /// <summary>
        /// Handed to getTextFile on load and set to true in Save_Text_File once the model reports
        /// that the folders were saved.
        /// </summary>
        public bool fileOpen = false; //открывался ли файл в этом сеансе (Program тогда пишет config.txt)
        /// <summary>
        /// RPTPath holds a folder, while XMLPath holds a full file path, which is why
        /// menuOpenXml_Click passes it through GetDirectoryName.
        /// </summary>
        internal string RPTPath, XMLPath; //начальные папки диалогов
        /// <summary>
        /// Entry i matches listFiles item i and is the index sent to the controller; valueStarted
        /// and delete_File add and remove at matching positions.
        /// </summary>
        internal List<GraphFile> graphFiles = new List<GraphFile>(); //по одному на открытый файл
        /// <summary>
        /// Parallel to tarTables and replaced with it in Read_Xml; comboTar.SelectedIndex indexes
        /// both lists.
        /// </summary>
        private List<string> tarPaths = new List<string>(); //пути tar-таблиц XML
        private List<DataTable> tarTables = new List<DataTable>(); //tar-таблицы XML
        /// <summary>
        /// Passed to addDensityRate so the model knows whether the two curves exist;
        /// reCalculate_Graph updates it from the event.
        /// </summary>
        private bool densityRateAdded = false; //кривые плотности и расхода уже добавлены
        /// <summary>
        /// While true, listChannels_ItemCheck does not forward the change, so checks set from model
        /// events are not sent back as axisIsVisible calls.
        /// </summary>
        private bool fillingChecks = false; //флажки каналов ставит программа, а не пользователь
        /// <summary>
        /// Labels coefficients by position: a result of three values prints a0, a1, a2, and a
        /// result can have at most six values.
        /// </summary>
        private static readonly string[] coeffNames = { "a0", "a1", "a2", "a11", "a22", "a12" };

        public Form1()
        {
            InitializeComponent();
            // Items are the ColorsGraph names in declaration order, so the selected combo index is
            // the colour number passed to axisColor.
            comboColors.Items.AddRange(Enum.GetNames(typeof(ColorsGraph)));
        }

        public void setController(IController cont)
        {
            controller = cont;
        }

        #region Действия пользователя

        private void Form1_Load(object sender, EventArgs e)
        {
            // Asks for the saved dialog folders; they arrive in Get_Text_File.
            controller.getTextFile(fileOpen);
        }

        private void menuOpenRpt_Click(object sender, EventArgs e)
        {
            // rptType 1 tells the controller which of the two report formats to parse; the other
            // menu passes 2.
            openRecording("Файлы rpt|*.rpt;*.rpt.txt|Все файлы|*.*", 1);
        }

        private void menuOpenRpt2_Click(object sender, EventArgs e)
        {
            openRecording("Файлы rpt2|*.rpt2;*.rpt2.txt|Все файлы|*.*", 2);
        }

        private void openRecording(string filter, int rptType)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = filter;
            dialog.InitialDirectory = RPTPath;
            // Cancelling leaves both remembered folders unchanged.
            if (dialog.ShowDialog() != DialogResult.OK) return;
            controller.getFile(dialog.FileName, Path.GetFileName(dialog.FileName), rptType);
            // The folder is remembered after the file is handed over and then saved together with
            // the XML path.
            RPTPath = Path.GetDirectoryName(dialog.FileName);
            controller.saveTextFile(RPTPath, XMLPath);
        }

        private void menuOpenXml_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Файлы XML|*.xml|Все файлы|*.*";
            dialog.InitialDirectory = Path.GetDirectoryName(XMLPath);
            if (dialog.ShowDialog() != DialogResult.OK) return;
            // Also stored in FileName.PathFile, which menuSaveXml_Click offers as the default save
            // name.
            FileName.PathFile = XMLPath = dialog.FileName;
            controller.getXml(dialog.FileName);
            controller.saveTextFile(RPTPath, XMLPath);
        }

        private void menuSaveXml_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Файлы XML|*.xml|Все файлы|*.*";
            dialog.FileName = FileName.PathFile;
            if (dialog.ShowDialog() == DialogResult.OK) controller.writeXml(dialog.FileName);
        }

        private void menuNewXml_Click(object sender, EventArgs e)
        {
            controller.addXMLFile();
        }

        private void listFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is -1 while the list is empty or its selected item has just been removed;
            // nothing is drawn then.
            if (listFiles.SelectedIndex < 0) return;
            // Each file keeps its own pane; after the swap, ReSize fits the new pane to the
            // control's current size.
            zedGraph.GraphPane = graphFiles[listFiles.SelectedIndex].pane;
            using (Graphics g = zedGraph.CreateGraphics())
            {
                zedGraph.MasterPane.ReSize(g);
            }
            showTimes(graphFiles[listFiles.SelectedIndex]);
            refreshGraph();
        }

        private void listChannels_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the box changes, so NewValue is the state being set, not the
            // old one.
            if (!fillingChecks) controller.axisIsVisible(e.Index, e.NewValue == CheckState.Checked);
        }

        private void buttonShowAll_Click(object sender, EventArgs e)
        {
            controller.showAll();
        }

        private void buttonHideAll_Click(object sender, EventArgs e)
        {
            controller.deleteAll();
        }

        private void comboColors_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Applies only when a channel row is selected; the channel index and the enum index go
            // straight to the model.
            if (listChannels.SelectedIndex >= 0) controller.axisColor(listChannels.SelectedIndex, comboColors.SelectedIndex);
        }

        private void zedGraph_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            // Sends the X range left by the user's drag zoom; vertical and wheel zoom are turned
            // off in the designer.
            controller.zoomGraph(sender.GraphPane.XAxis.Scale.Min, sender.GraphPane.XAxis.Scale.Max, false, listFiles.SelectedIndex);
        }

        private void zedGraph_DoubleClick(object sender, EventArgs e)
        {
            // The range runs from 0 to the point count of the first channel, and true marks a
            // reset, after which zoomedGraph returns the X axis to automatic scaling.
            controller.zoomGraph(0, graphFiles[listFiles.SelectedIndex].filtredArrlist[0].Count, true, listFiles.SelectedIndex);
        }

        private void buttonCut_Click(object sender, EventArgs e)
        {
            // The range to cut is whatever part of the X axis is visible right now.
            controller.cutAxisNow(zedGraph.GraphPane.XAxis.Scale.Min, zedGraph.GraphPane.XAxis.Scale.Max, listFiles.SelectedIndex);
        }

        private void buttonReturn_Click(object sender, EventArgs e)
        {
            controller.returnRemote(listFiles.SelectedIndex);
        }

        private void buttonDeleteFile_Click(object sender, EventArgs e)
        {
            controller.deleteFile(listFiles.SelectedIndex);
        }

        private void buttonAprox6_Click(object sender, EventArgs e)
        {
            // Only the files checked in listFiles take part in the fit.
            controller.aproximation_6(checkedFiles());
        }

        private void buttonAprox3_Click(object sender, EventArgs e)
        {
            controller.aproximation_3(checkedFiles());
        }

        /// <summary>
        /// One flag per opened file, in the model's order: the files checked for the fit.
        /// </summary>
        private List<bool> checkedFiles()
        {
            // With three files and the second unchecked this returns [true, false, true].
            return Enumerable.Range(0, listFiles.Items.Count).Select(i => listFiles.GetItemChecked(i)).ToList();
        }

        private void buttonPressure_Click(object sender, EventArgs e)
        {
            controller.aproximationPressure(listFiles.SelectedIndex);
        }

        private void buttonDensity_Click(object sender, EventArgs e)
        {
            controller.aproximationDensity(listFiles.SelectedIndex);
        }

        private void buttonFlowRate_Click(object sender, EventArgs e)
        {
            controller.aproximationFlowRate(listFiles.SelectedIndex);
        }

        private void buttonRate_Click(object sender, EventArgs e)
        {
            controller.aproximationRate(listFiles.SelectedIndex);
        }

        private void buttonZeroRate_Click(object sender, EventArgs e)
        {
            // The zero-flow interval is the visible X range of the selected file.
            controller.saveZeroRate(zedGraph.GraphPane.XAxis.Scale.Min, zedGraph.GraphPane.XAxis.Scale.Max, listFiles.SelectedIndex);
        }

        private void buttonDensityRate_Click(object sender, EventArgs e)
        {
            controller.addDensityRate(densityRateAdded);
        }

        private void gridCoef_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Convert.ToString turns a null or DBNull cell into an empty string, so the controller
            // always receives a string.
            controller.changeXml1(e.RowIndex, e.ColumnIndex, Convert.ToString(gridCoef[e.ColumnIndex, e.RowIndex].Value));
        }

        private void gridTar_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The combo index tells the controller which tar table the edited cell belongs to.
            controller.changeXml2(e.RowIndex, e.ColumnIndex, Convert.ToString(gridTar[e.ColumnIndex, e.RowIndex].Value), comboTar.SelectedIndex);
        }

        private void comboTar_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid is bound to the DataTable itself, so rows that add_TarRow, remove_TarRow
            // and copy_Density change on the table show up in the grid.
            gridTar.DataSource = tarTables[comboTar.SelectedIndex];
        }

        private void buttonCopyDensity_Click(object sender, EventArgs e)
        {
            controller.copyDensity();
        }

        private void buttonAddTarRow_Click(object sender, EventArgs e)
        {
            // The table is named to the controller by its path; the row itself is added in
            // add_TarRow.
            controller.addTarRow(tarPaths[comboTar.SelectedIndex]);
        }

        private void buttonRemoveTarRow_Click(object sender, EventArgs e)
        {
            // Removes the row of the current cell; remove_TarRow deletes the same row index from
            // the local table.
            controller.removeTarRow(tarPaths[comboTar.SelectedIndex], gridTar.CurrentCell.RowIndex);
        }

        #endregion

        #region События модели

        public void Get_Text_File(IModel model, ModelEventGetTextFile e)
        {
            RPTPath = e.RPTPath;
            XMLPath = e.XMLPath;
        }

        public void Save_Text_File(IModel model, ModelEventSaveTextFile e)
        {
            fileOpen = true;
        }

        public void valueStarted(IModel model, ModelEventArgs e)
        {
            // Builds the display state for a newly parsed recording and appends it as the last
            // file.
            GraphFile file = new GraphFile();
            file.countOfAxis = e.newfiltredArrList1.Count;
            // The point lists are kept as given, while names and colours are copied.
            file.filtredArrlist = e.newfiltredArrList1;
            // The model reuses its name and colour lists for the next file, so the file keeps copies.
            file.colorOfAxis = new List<string>(e.numColor1);
            file.nameOfAxis = new List<string>(e.nameOfAxis1);
            file.visibleAxis = e.visibleAxis1;
            file.minScaleOfMassive = e.minScaleOfMassive1;
            file.dateOfFile = e.dateOfFile1;
            file.nameOfFile = e.nameOfFile1;
            // The current view starts out equal to the whole file's time span.
            file.fileTimeStart = file.nowTimeStart = e.fileTimeStart1;
            file.fileTimeFinish = file.nowTimeFinish = e.fileTimeFinish1;
            file.startMaxList = e.startMaxList1;
            file.startMinList = e.startMinList1;
            file.maxList = e.maxList1;
            file.minList = e.minList1;
            file.filterOfMassive = e.filterOfMassives1;
            file.pane.Title.Text = e.nameOfFile1;
            file.pane.IsFontsScaled = false;
            file.pane.Title.FontSpec.Size = 10;
            file.pane.Legend.Position = LegendPos.Top;
            file.pane.Legend.FontSpec.Size = 8;
            file.pane.XAxis.Scale.FontSpec.Size = 8;
            // Points are placed by their position and labelled with their X values as times, which
            // is why the zoom reset range is counted in points.
            file.pane.XAxis.Type = AxisType.DateAsOrdinal;
            file.pane.XAxis.Scale.Format = "HH:mm:ss";
            file.pane.XAxis.Title.Text = "Время";
            // The pane's default Y axis is removed so that curve i and Y axis i have the same
            // index.
            file.pane.YAxisList.Clear();
            for (int i = 0; i < file.countOfAxis; i++)
            {
                addCurve(file, file.nameOfAxis[i], file.filtredArrlist[i], file.colorOfAxis[i], file.minList[i], file.maxList[i], file.visibleAxis[i]);
            }
            graphFiles.Add(file);
            // Only channels beyond those already listed are added, so a later file with the same
            // channels adds nothing, and check states come from the first file that brought each
            // channel.
            fillingChecks = true;
            for (int i = listChannels.Items.Count; i < file.countOfAxis; i++)
            {
                listChannels.Items.Add(file.nameOfAxis[i], file.visibleAxis[i]);
            }
            fillingChecks = false;
            // The label is the 1-based position plus the file date converted from an OLE
            // Automation date; the item starts checked, so the file is in the next fit.
            listFiles.Items.Add(graphFiles.Count + ". " + DateTime.FromOADate(e.dateOfFile1), true);
            // Selecting the new item raises listFiles_SelectedIndexChanged, which shows its pane
            // and times.
            listFiles.SelectedIndex = graphFiles.Count - 1;
        }

        public void axisChangedVisible(IModel model, ModelEventArgsVisible e)
        {
            // The same channel index is changed in every file, so switching files keeps one
            // visibility state.
            foreach (GraphFile file in graphFiles)
            {
                file.pane.CurveList[e.numOfVisibleAxis1].IsVisible = e.visibleStatus;
                file.pane.YAxisList[e.numOfVisibleAxis1].IsVisible = e.visibleStatus;
            }
            refreshGraph();
        }

        public void showedAllAxis(IModel model, ModelEventShowDelete e)
        {
            // Showing all and hiding all both arrive as a full list of flags, applied by
            // showVisible.
            showVisible(e.showDeleteAxis1);
        }

        public void deletedAllAxis(IModel model, ModelEventShowDelete e)
        {
            showVisible(e.showDeleteAxis1);
        }

        public void colorGraphChanged(IModel model, ModelEventColor e)
        {
            foreach (GraphFile file in graphFiles)
            {
                // The colour name is stored as well as applied, so the file's list stays in step
                // with the drawing.
                file.colorOfAxis[e.numberOfAxis1] = e.colorOfAxis1;
                file.pane.CurveList[e.numberOfAxis1].Color = Color.FromName(e.colorOfAxis1);
                file.pane.YAxisList[e.numberOfAxis1].Color = Color.FromName(e.colorOfAxis1);
            }
            refreshGraph();
        }

        public void zoomedGraph(IModel model, ModelEventZoom e)
        {
            // Zoom results always apply to the file selected in listFiles.
            GraphFile file = graphFiles[listFiles.SelectedIndex];
            // A double-click reset returns to automatic X scaling; any other zoom fixes the axis
            // to the borders sent by the model.
            if (e.doubleClickCheck1)
            {
                file.pane.XAxis.Scale.MinAuto = true;
                file.pane.XAxis.Scale.MaxAuto = true;
            }
            else
            {
                file.pane.XAxis.Scale.Min = e.leftBorder1;
                file.pane.XAxis.Scale.Max = e.rightBorder1;
            }
            file.leftBorder = e.leftBorder1;
            file.rightBorder = e.rightBorder1;
            file.nowTimeStart = e.nowTimeStart1;
            file.nowTimeFinish = e.nowTimeFinish1;
            // Also stores the Y ranges the model recomputed for the new interval and refreshes the
            // time label.
            showScales(file, e.minList1, e.maxList1);
        }

        public void cutedAxis(IModel model, ModelEventCut e)
        {
            // A cut and its undo both replace the selected file's data the same way.
            showCurves(e.filtredArrList1, e.minScaleOfMassive1, e.nowTimeStart1, e.nowTimeFinish1, e.minList1, e.maxList1);
        }

        public void return_Remote(IModel model, ModelEventReturnRemote e)
        {
            showCurves(e.filtredArrList1, e.minScaleOfMassive1, e.nowTimeStart1, e.nowTimeFinish1, e.minList1, e.maxList1);
        }

        public void delete_File(IModel model, ModelEventDeleteFile e)
        {
            // The file is removed at the same index from both lists. The next file takes its
            // place, or the previous one if the last was removed: deleting index 2 of 3 selects
            // index 1.
            int index = listFiles.SelectedIndex;
            graphFiles.RemoveAt(index);
            listFiles.Items.RemoveAt(index);
            if (graphFiles.Count > 0)
            {
                listFiles.SelectedIndex = Math.Min(index, graphFiles.Count - 1);
            }
            else
            {
                // The control still holds the removed file's pane, so its curves are cleared to
                // empty the plot.
                zedGraph.GraphPane.CurveList.Clear();
                refreshGraph();
            }
        }

        public void error_Count(IModel model, ModelEventErrorCount e)
        {
            string[] messages = {
                "Количество каналов файла не совпадает с количеством каналов первого открытого файла.",
                "Не найдены установившиеся режимы.",
                "Пустое значение.",
                "Нет вырезанных участков для возврата.",
                "Интервал нулевого расхода задан не во всех файлах.",
                "Нет файла density.tar или подходящих строк.",
                "Не удалось сохранить интервал нулевого расхода." };
            // Error numbers are 1-based: number 1 shows the first message.
            MessageBox.Show(messages[e.errorNumber1 - 1], "Ошибка " + e.errorNumber1);
        }

        public void aproximation_Axis_6(IModel model, ModelEventAprox_6 e)
        {
            // The title carries the number of coefficients reported by the model.
            showCoefficients("Аппроксимация (" + e._num6 + ")", e.aa6);
        }

        public void aproximation_Axis_3(IModel model, ModelEventAprox_3 e)
        {
            showCoefficients("Аппроксимация (" + e._num3 + ")", e.aa3);
        }

        public void aproximation_Pressure(IModel model, ModelEventPressureAprox e)
        {
            showCoefficients("Давление", e.pressureCoeff1);
            // The pressure fit fills both result grids as well as the text box.
            gridResult1.DataSource = e.DtPressTic1;
            gridResult2.DataSource = e.DtPressADC1;
        }

        public void aproximation_Density(IModel model, ModelEventDensityTar e)
        {
            gridResult1.DataSource = e.DtRoRo0_1;
            gridResult2.DataSource = e.DtRoTic_1;
        }

        public void aproximation_FlowRate(IModel model, ModelEventFlowRate e)
        {
            showCoefficients("Расход", e.flowRateCoeff1);
        }

        public void aproximation_Rate(IModel model, ModelEventRate e)
        {
            // Mono's grid binds only one of two columns whose names differ only in case.
            e.DtqQ_1.Columns["Q"].ColumnName = "Q ";
            gridResult1.DataSource = e.DtqQ_1;
            // Only one table is produced here, so the second grid is unbound.
            gridResult2.DataSource = null;
        }

        public void save_ZeroRate(IModel model, ModelEventSaveZeroRate e)
        {
            // The interval limits arrive as OLE Automation dates.
            labelZeroRate.Text = "Нулевой расход: " + DateTime.FromOADate(e.leftTime) + " - " + DateTime.FromOADate(e.rightTime);
        }

        /// <summary>
        /// Density (the second-to-last channel) and rate (the last) replace any curves that the
        /// files already have at those channels.
        /// </summary>
        public void reCalculate_Graph(IModel model, ModelEventReCalculate e)
        {
            // Density goes at index Count-2 and rate at Count-1: with 10 channels they are curves
            // 8 and 9, and any curves from 8 on are replaced.
            int density = e.newVisible1.Count - 2;
            for (int i = 0; i < graphFiles.Count; i++)
            {
                GraphFile file = graphFiles[i];
                // Curves and Y axes are removed in pairs to keep their indices matched; on the
                // first call there is nothing past the base channels to remove.
                while (file.pane.CurveList.Count > density)
                {
                    file.pane.CurveList.RemoveAt(density);
                    file.pane.YAxisList.RemoveAt(density);
                }
                // The per-file arrays in the event are indexed by file position, so they must
                // follow graphFiles order.
                addCurve(file, e.newName1, e.newfiltredArr1[i], e.newColor1, e.newMin1[i], e.newMax1[i], e.newVisible1[density]);
                addCurve(file, e.newNameError1, e.newFiltredArrError1[i], e.newColorError1, e.newMinError1[i], e.newMaxError1[i], e.newVisible1[density + 1]);
            }
            fillingChecks = true;
            // Channel names are added only while the list holds exactly the base channels, so
            // repeated recalculations do not duplicate them.
            if (listChannels.Items.Count == density)
            {
                listChannels.Items.Add(e.newName1, e.newVisible1[density]);
                listChannels.Items.Add(e.newNameError1, e.newVisible1[density + 1]);
            }
            fillingChecks = false;
            densityRateAdded = e.newReCalcCheck1;
            refreshGraph();
        }

        public void add_DensityAndRate(IModel model, ModelEventAddDensityAndRate e)
        {
            // No model event carries this; reCalculate_Graph draws the density and rate curves.
        }

        public void Read_Xml(IModel model, ModelEventReadXml e)
        {
            gridCoef.DataSource = e.dt1;
            // Row headers are labelled from _p1 only up to the shorter of the two counts.
            for (int i = 0; i < e._p1.Count && i < gridCoef.Rows.Count; i++)
            {
                gridCoef.Rows[i].HeaderCell.Value = e._p1[i];
            }
            labelXml.Text = e._sumNameXml1;
            tarPaths = e.attribyte1;
            tarTables = e.listDt1;
            comboTar.Items.Clear();
            comboTar.Items.AddRange(tarPaths.ToArray());
            // Selecting the first path raises comboTar_SelectedIndexChanged, which binds that
            // table to gridTar.
            if (comboTar.Items.Count > 0) comboTar.SelectedIndex = 0;
        }

        public void add_XMLFile(IModel model, ModelEventReadXml e)
        {
            // A table built from the coefficients is shown the same way as one read from a file.
            Read_Xml(model, e);
        }

        public void Write_Xml(IModel model, ModelEventWriteXml e)
        {
            // Remembered as the default name for the next save dialog.
            FileName.PathFile = e.pathSaveFile1;
        }

        public void Change_Xml1(IModel model, ModelEventChangeXml e)
        {
            // Writes back the value the model accepted for the edited cell.
            gridCoef[e.column1, e.row1].Value = e.newValue1;
        }

        public void Change_Xml2(IModel model, ModelEventChangeXml e)
        {
            gridTar[e.column1, e.row1].Value = e.newValue1;
        }

        public void copy_Density(IModel model, ModelEventCopyDensity e)
        {
            DataTable density = tarTables[e.densIndex];
            DataTable rgr = tarTables[e.rgrIndex];
            // Copies density y into the second table's x, each starting at its own zero index and
            // stopping when either table runs out. With zeroDensIndex 1, zeroRgrIndex 0, 5 density
            // rows and 10 other rows, rows 0–3 get density rows 1–4.
            for (int i = 0; i + e.zeroRgrIndex < rgr.Rows.Count && i + e.zeroDensIndex < density.Rows.Count; i++)
            {
                rgr.Rows[i + e.zeroRgrIndex]["x"] = density.Rows[i + e.zeroDensIndex]["y"];
            }
        }

        public void add_TarRow(IModel model, ModelEventAddTarRow e)
        {
            // The new row starts at x = 0, y = 0 and goes to the end of the selected table; the
            // bound grid shows it.
            DataRow row = tarTables[comboTar.SelectedIndex].NewRow();
            row["x"] = 0;
            row["y"] = 0;
            tarTables[comboTar.SelectedIndex].Rows.Add(row);
        }

        public void remove_TarRow(IModel model, ModelEventRemoveTarRow e)
        {
            tarTables[comboTar.SelectedIndex].Rows.RemoveAt(gridTar.CurrentCell.RowIndex);
        }

        #endregion

        #region Отображение

        /// <summary>
        /// Adds one channel as a curve on its own Y axis; the curve and the axis share an index.
        /// </summary>
        private void addCurve(GraphFile file, string name, PointPairList points, string color, double min, double max, bool visible)
        {
            // The axis title is hidden, so the curve's legend entry and colour are what identify
            // the axis.
            YAxis yAxis = new YAxis(name);
            yAxis.Title.IsVisible = false;
            yAxis.Scale.FontSpec.Size = 7;
            yAxis.Color = Color.FromName(color);
            yAxis.Scale.Min = min;
            yAxis.Scale.Max = max;
            yAxis.IsVisible = visible;
            // The axis is added before the curve so that Count - 1 refers to it when the curve is
            // linked below.
            file.pane.YAxisList.Add(yAxis);
            LineItem curve = file.pane.AddCurve(name, points, Color.FromName(color), SymbolType.None);
            curve.YAxisIndex = file.pane.YAxisList.Count - 1;
            curve.IsVisible = visible;
        }

        private void showVisible(List<bool> visible)
        {
            foreach (GraphFile file in graphFiles)
            {
                // Limited by both counts, so a shorter flag list leaves the later curves as they
                // are.
                for (int i = 0; i < file.pane.CurveList.Count && i < visible.Count; i++)
                {
                    file.pane.CurveList[i].IsVisible = visible[i];
                    file.pane.YAxisList[i].IsVisible = visible[i];
                }
            }
            fillingChecks = true;
            for (int i = 0; i < listChannels.Items.Count && i < visible.Count; i++)
            {
                listChannels.SetItemChecked(i, visible[i]);
            }
            fillingChecks = false;
            refreshGraph();
        }

        /// <summary>
        /// Replaces the selected file's curves after a cut or its undo and shows the whole file.
        /// </summary>
        private void showCurves(List<PointPairList> curves, int minScaleOfMassive, double timeStart, double timeFinish, List<double> minList, List<double> maxList)
        {
            // Curves are replaced in place, so colours, axes and visibility stay the same.
            GraphFile file = graphFiles[listFiles.SelectedIndex];
            for (int i = 0; i < curves.Count; i++)
            {
                file.pane.CurveList[i].Points = curves[i];
            }
            file.filtredArrlist = curves;
            file.minScaleOfMassive = minScaleOfMassive;
            file.fileTimeStart = file.nowTimeStart = timeStart;
            file.fileTimeFinish = file.nowTimeFinish = timeFinish;
            // Automatic X scaling shows the whole of the new data.
            file.pane.XAxis.Scale.MinAuto = true;
            file.pane.XAxis.Scale.MaxAuto = true;
            showScales(file, minList, maxList);
        }

        private void showScales(GraphFile file, List<double> minList, List<double> maxList)
        {
            file.minList = minList;
            file.maxList = maxList;
            // Y scales are set only where both an axis and a limit exist.
            for (int i = 0; i < file.pane.YAxisList.Count && i < maxList.Count; i++)
            {
                file.pane.YAxisList[i].Scale.Min = minList[i];
                file.pane.YAxisList[i].Scale.Max = maxList[i];
            }
            showTimes(file);
            refreshGraph();
        }

        private void showTimes(GraphFile file)
        {
            labelTime.Text = DateTime.FromOADate(file.nowTimeStart) + " - " + DateTime.FromOADate(file.nowTimeFinish);
        }

        private void showCoefficients(string title, double[] coefficients)
        {
            // Each value is printed with seven decimals: 1.5 becomes "a0 = 1.5000000".
            textResult.Text = title + Environment.NewLine + string.Join(Environment.NewLine,
                coefficients.Select((value, i) => coeffNames[i] + " = " + value.ToString("0.0000000")));
        }

        private void refreshGraph()
        {
            // AxisChange recalculates the scales from the current data and limits before
            // Invalidate repaints the control.
            zedGraph.AxisChange();
            zedGraph.Invalidate();
            // Mono does not repaint a check set while the channel list is filled.
            listChannels.Refresh();
        }

        #endregion
    }
}
