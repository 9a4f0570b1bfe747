/*
 * Lets the user edit coefficient and point values in the loaded XML calibration report and save it
 * to disk, and derives calibration values from a loaded file's axis data. ChangeXml1 and
 * ChangeXml2 format the typed value and write it into report, and WriteXml serializes report to
 * the chosen path. aproximationDensity, aproximationFlowRate and aproximationRate build per-sample
 * values from columns of saveAxisLists[numberFile] and coefficient arrays. SortAlgorithm reduces
 * each series to per-regime averages, which fill result tables and the shared densityTar, rgrTar
 * and coriolTar tables before an event is raised. aproximationRate reads FlowRateCoeff as last
 * stored by aproximationFlowRate. deleteFile keeps the per-file lists index-aligned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
namespace CoefficientsCalculation
{
    public partial class Model : IModel
    {
        #region Реализация xml
        #region Изменение xml

        /// <summary>
        /// Edits one cell of the surface coefficient grid. Only the last entry in report.File that
        /// has a non-null Surface is edited; if none has one, surfaceCount stays 0 and surfaceValues
        /// is empty, so any edit throws and is reported in the message box.
        /// </summary>
        public void ChangeXml1(int _row, int _column, string _newValue)
        {
            // Any exception is caught and shown in a message box, so the caller gets no exception.
            // This covers a bad number, an out-of-range row or column, or a report with no surface
            // entry.
            try
            {
                // A negative index or an empty value skips the edit entirely.
                if (_row >= 0 && _column >= 0 && _newValue != "")
                {
                    int surfaceCount = 0;
                    int surfaceFileIndex = 0;
                    for (int i = 0; i < report.File.Count; i++)
                    {
                        if (report.File.ElementAt(i).Surface != null)
                        {
                            surfaceFileIndex = i;
                            surfaceCount = report.File.ElementAt(surfaceFileIndex).Surface.Count;
                        }
                    }
                    // The grid has one row per surface entry and six string cells in the order A0,
                    // A1, A2, A11, A22, A12. _column follows that order, so for example _column 3
                    // edits A11.
                    List<List<string>> surfaceValues = new List<List<string>>();
                    for (int i = 0; i < surfaceCount; i++)
                    {
                        surfaceValues.Add(new List<string>());
                        surfaceValues[i].Add(report.File.ElementAt(surfaceFileIndex).Surface.ElementAt(i).A0);
                        surfaceValues[i].Add(report.File.ElementAt(surfaceFileIndex).Surface.ElementAt(i).A1);
                        surfaceValues[i].Add(report.File.ElementAt(surfaceFileIndex).Surface.ElementAt(i).A2);
                        surfaceValues[i].Add(report.File.ElementAt(surfaceFileIndex).Surface.ElementAt(i).A11);
                        surfaceValues[i].Add(report.File.ElementAt(surfaceFileIndex).Surface.ElementAt(i).A22);
                        surfaceValues[i].Add(report.File.ElementAt(surfaceFileIndex).Surface.ElementAt(i).A12);
                    }
                    // The point becomes a comma before parsing, so "1.5" and "1,5" both reach
                    // double.Parse as "1,5".
                    string formatStr = _newValue.Replace('.', ',');
                    // The stored text has exactly seven decimal places; for example, an input of 2
                    // is stored as 2 followed by seven zero decimals.
                    string NewValueDoubleToStr = String.Format("{0:0.0000000}", double.Parse(formatStr));
                    // A _row beyond the surface count or a _column above 5 throws here, before the
                    // write-back loop, so no entry is changed.
                    surfaceValues[_row][_column] = NewValueDoubleToStr;
                    // Every cell is written back, and the cells that were not edited get their own
                    // unchanged strings.
                    for (int i = 0; i < surfaceCount; i++)
                    {
                        report.File.ElementAt(surfaceFileIndex).Surface.ElementAt(i).A0 = surfaceValues[i][0];
                        report.File.ElementAt(surfaceFileIndex).Surface.ElementAt(i).A1 = surfaceValues[i][1];
                        report.File.ElementAt(surfaceFileIndex).Surface.ElementAt(i).A2 = surfaceValues[i][2];
                        report.File.ElementAt(surfaceFileIndex).Surface.ElementAt(i).A11 = surfaceValues[i][3];
                        report.File.ElementAt(surfaceFileIndex).Surface.ElementAt(i).A22 = surfaceValues[i][4];
                        report.File.ElementAt(surfaceFileIndex).Surface.ElementAt(i).A12 = surfaceValues[i][5];
                    }
                }
                // An empty value raises error code 3 tagged "changeXML", whatever the row and
                // column are.
                if (_newValue == "")
                {
                    errorCountEvent(this, new ModelEventErrorCount(3, "changeXML"));
                }

                // Row 1, column 0 also shifts every newA03 entry by the change from the previous
                // value, read with the same point-to-comma conversion. For example, with oldA03 = 2
                // and a new value of 2.5, each entry gains 0.5 and oldA03 becomes 2.5.
                if (_row == 1 && _column == 0)
                {
                    // An empty value reaching this block makes double.Parse throw, and the catch
                    // shows the message; newA03 then stays unchanged.
                    for (int i = 0; i < newA03.Count; i++)
                    {
                        newA03[i] = newA03[i] + double.Parse(_newValue.Replace('.', ',')) - oldA03;
                    }
                    // The new value becomes the baseline, so the next edit of this cell shifts
                    // newA03 only by the difference from it.
                    oldA03 = double.Parse(_newValue.Replace('.', ','));
                }
            }
            catch (Exception et) { MessageBox.Show(et.Message); }
        }

        /// <summary>
        /// Edits a point of table numTable. Table n lives in report.File entry n, or n + 1 when it
        /// comes after the surface file. Column 0 sets X and column 1 sets Y; any other column
        /// changes nothing.
        /// </summary>
        public void ChangeXml2(int _row, int _column, string _newValue, int numTable)
        {
            try
            {
                if (_row >= 0 && _column >= 0 && _newValue != "")
                {
                    // FindIndex gives -1 when no entry has a Surface, and then every non-negative
                    // numTable maps to numTable + 1. With the surface at entry 2, tables 0 and 1
                    // map to entries 0 and 1, and table 2 maps to entry 3.
                    int fileIndex = numTable < report.File.FindIndex(el => el.Surface != null) ? numTable : numTable + 1;
                    // Parsing and formatting match ChangeXml1: the point becomes a comma and the
                    // result has seven decimals.
                    string formatStr = _newValue.Replace('.', ',');
                    string NewValueDoubleToStr = String.Format("{0:0.0000000}", double.Parse(formatStr));
                    // An out-of-range _row or fileIndex throws here and is reported by the catch
                    // below.
                    if (_column == 0) { report.File.ElementAt(fileIndex).Point.ElementAt(_row).X = NewValueDoubleToStr; }
                    else if (_column == 1) { report.File.ElementAt(fileIndex).Point.ElementAt(_row).Y = NewValueDoubleToStr; }
                } if (_newValue == "")
                {
                   // An empty value raises the same error code 3 with "changeXML" as ChangeXml1,
                   // independent of the index checks.
                   errorCountEvent(this, new ModelEventErrorCount(3, "changeXML"));
                }
            }
            catch (Exception et) { MessageBox.Show(et.Message); }
        }


        #endregion
        #region Запись xml
        /// <summary>
        /// Serializes the whole report to _pathSaveFile. When declaration holds an encoding name,
        /// the output is indented and written with that encoding and an XML declaration. Otherwise
        /// the serializer's own defaults are used. The confirmation box appears only if no
        /// exception occurred; otherwise the exception message is shown instead.
        /// </summary>
        public void WriteXml(string _pathSaveFile)
        {
            try
            {
                // удаляем только тогда, когда имя файла одно и тоже для записи
                if (declaration != "")
                {
                    if (_pathSaveFile == pathXmlFileWrite)
                    {
                        File.Delete(pathXmlFileWrite);
                    }
                    // Both branches build the same serializer and namespace set and differ only in
                    // how the stream is written.
                    XmlSerializer formatter = new XmlSerializer(typeof(Report));

                    XmlSerializerNamespaces _namespaces = new XmlSerializerNamespaces();
                    // An empty prefix bound to an empty namespace stops XmlSerializer from adding
                    // the default xsi and xsd namespace declarations to the root element.
                    _namespaces.Add("", "");
                    using (FileStream fs = new FileStream(_pathSaveFile, FileMode.Create))
                    {
                        var xwSettings = new XmlWriterSettings();
                        xwSettings.OmitXmlDeclaration = false;
                        xwSettings.Indent = true;
                        // Encoding.GetEncoding throws for an unrecognised name, and that exception
                        // is shown by the catch below.
                        xwSettings.Encoding = Encoding.GetEncoding(declaration);
                        XmlWriter dest = XmlWriter.Create(fs, xwSettings);
                        formatter.Serialize(dest, report, _namespaces);
                    }

                }
                else
                {
                    if (_pathSaveFile == pathXmlFileWrite)
                    {
                        File.Delete(pathXmlFileWrite);
                    }
                    XmlSerializer formatter = new XmlSerializer(typeof(Report));

                    XmlSerializerNamespaces _namespaces = new XmlSerializerNamespaces();
                    _namespaces.Add("", "");
                    using (FileStream fs = new FileStream(_pathSaveFile, FileMode.Create))
                    {

                        // Writing straight to the stream ignores declaration, so the output uses
                        // the serializer's default encoding.
                        formatter.Serialize(fs, report, _namespaces);
                    }
                }
                MessageBox.Show("Файл сохранен!");

            }
            catch (Exception gt)
            {
                MessageBox.Show(gt.Message);
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Builds an empty table of six double columns, in the same order as the surface grid that
        /// ChangeXml1 edits.
        /// </summary>
        private DataTable TableXML()
        {
            DataTable table = new DataTable();
            DataColumn column = new DataColumn("a0", typeof(double));
            table.Columns.Add(column);
            column = new DataColumn("a1", typeof(double));
            table.Columns.Add(column);
            column = new DataColumn("a2", typeof(double));
            table.Columns.Add(column);
            column = new DataColumn("a11", typeof(double));
            table.Columns.Add(column);
            column = new DataColumn("a22", typeof(double));
            table.Columns.Add(column);
            column = new DataColumn("a12", typeof(double));
            table.Columns.Add(column);
            return table;
        }
        /// <summary>
        /// Builds an empty two-column table of doubles; it has no rows until a caller adds them.
        /// </summary>
        private DataTable TablePress_A()
        {
            DataTable table = new DataTable();
            DataColumn column = new DataColumn("A1", typeof(double));
            table.Columns.Add(column);
            column = new DataColumn("A2", typeof(double));
            table.Columns.Add(column);
            return table;
        }
        private DataTable TablePressTic()
        {
            DataTable table = new DataTable();
            DataColumn column = new DataColumn("press", typeof(double));
            table.Columns.Add(column);
            column = new DataColumn("tic", typeof(double));
            table.Columns.Add(column);
            return table;
        }
        /// <summary>
        /// Both columns are strings. aproximationDensity leaves rho blank and puts each regime
        /// average density into rho0.
        /// </summary>
        private DataTable TableRoRo0()
        {
            DataTable table = new DataTable();
            DataColumn column = new DataColumn("rho", typeof(string));
            table.Columns.Add(column);
            column = new DataColumn("rho0", typeof(string));
            table.Columns.Add(column);
            return table;
        }
        /// <summary>
        /// aproximationDensity pairs each average density with its normalized tic value in this
        /// table.
        /// </summary>
        private DataTable TableRoTic()
        {
            DataTable table = new DataTable();
            DataColumn column = new DataColumn("rho0", typeof(string));
            table.Columns.Add(column);
            column = new DataColumn("tic", typeof(string));
            table.Columns.Add(column);
            return table;
        }
        private DataTable TablePressADC()
        {
            DataTable table = new DataTable();
            DataColumn column = new DataColumn("press", typeof(string));
            table.Columns.Add(column);
            column = new DataColumn("ADC", typeof(string));
            table.Columns.Add(column);
            return table;
        }
        /// <summary>
        /// aproximationRate leaves Q blank and puts each regime average rate into q.
        /// </summary>
        private DataTable TableqQ()
        {
            DataTable table = new DataTable();
            DataColumn column = new DataColumn("Q", typeof(string));
            table.Columns.Add(column);
            column = new DataColumn("q", typeof(string));
            table.Columns.Add(column);
            return table;
        }
        #region Удаление файла
        /// <summary>
        /// Removes every per-file entry at numFile from the parallel lists so that their indexes
        /// stay aligned. Nothing here catches errors, so an out-of-range numFile, or an empty
        /// saveAxisLists at the first line, throws to the caller.
        /// </summary>
        public void deleteFile(int numFile)
        {
            int lenghtOfAxisList = saveAxisLists[0].Count;
            // The first axis of file 0 passes its visibility to the first axis of every other file
            // before removal. After file 0 is deleted, the new first file therefore keeps the same
            // visibility.
            for (int i = 1; i < saveAxisLists.Count; i++)
            {
                saveAxisLists[i][0].visibleOfAxis = saveAxisLists[0][0].visibleOfAxis;
            }
            saveAxisLists.RemoveAt(numFile);
            listOfMinScales.RemoveAt(numFile);
            listOfNumFilter.RemoveAt(numFile);
            removeIntervals.RemoveAt(numFile);
            saveZeroBorders.RemoveAt(numFile);
            newA03.RemoveAt(numFile);
            // Only deleting the file at index 0 clears reCalcGraphCheck.
            if (numFile == 0)
            {
                reCalcGraphCheck = false;
            }
            // Listeners are notified only after all lists have shrunk.
            deleteFileEvent(this, new ModelEventDeleteFile());
        }
        #endregion
        #region Сортировка
        /// <summary>
        /// определение режима идеального значения для дальнейшего использования с целью исключения выбросов 
        /// </summary>
        /// <param name="array1"></param>
        /// <param name="array2"></param>
        /// <returns></returns>
        public List<List<double>> SortAlgorithm(List<double> array1, List<double> array2, string sortType)
        {
            // The queue is a window over the last 50 samples of array1, and saveHundreds2 mirrors
            // it over array2. Values leaving the window while the signal is steady collect into
            // iterInterval, one regime at a time.
            Queue<double> saveHundreds = new Queue<double>();
            List<double> iterInterval = new List<double>();
            List<double> maxHundreds = new List<double>();
            List<double> minHundreds = new List<double>();
            List<double> aveHundreds = new List<double>();
            bool saveMaxIn = false;

            Queue<double> saveHundreds2 = new Queue<double>();
            List<double> iterInterval2 = new List<double>();
            List<double> maxHundreds2 = new List<double>();
            List<double> minHundreds2 = new List<double>();
            List<double> aveHundreds2 = new List<double>();

            // Max and Min throw on an empty array1, and the 5% tolerance below comes from this
            // range.
            double max = array1.Max();
            double min = array1.Min();
            //определяем ограничения по значению, максимум максимального и минимум минимального умножаются на 5%
            double limitTar = 5.00 * (max - min) / 100;
            //с каждым проходом в этой переменной будет сохраняться соответствующее кол-во итераций, в течении которых нет прохода через переход между режимами. Если кол-во итераций будет превышать несколько десятиков, это определится как смена режима 0 на 1 и будет каждый раз продлеваться до перехода к нулевому режиму. Для каждого такого перехода будет формироваться отдельный массив, куда будут входить части последовательностей режима 0 и режима 1 для точного определения этого интервала. Более детально сортировка происходит на 2-ом этапе
            int countIncrease = 0;
            double averageDensity1 = 0;
            double averageDensity2 = 0;
            // Priming the windows needs at least 50 samples. Later array2[i] is read for every
            // index of array1, so array2 must be at least as long as array1.
            for (int i = 0; i < 50; i++)
            {
                saveHundreds.Enqueue(array1[i]);
                saveHundreds2.Enqueue(array2[i]);
            }

            for (int i = 50; i < array1.Count; i++)
            {
                // Each new sample is compared with the sample 50 positions earlier. For example,
                // with min 0 and max 100, limitTar is 5, so a sample of 42 against a window head
                // of 40 differs by 2. The head 40 then joins the current regime.
                if (Math.Abs(array1[i] - saveHundreds.Peek()) < limitTar)
                {
                    iterInterval.Add(saveHundreds.Peek());
                    saveHundreds.Dequeue();
                    saveHundreds.Enqueue(array1[i]);

                    iterInterval2.Add(saveHundreds2.Peek());
                    saveHundreds2.Dequeue();
                    saveHundreds2.Enqueue(array2[i]);
                    saveMaxIn = false;
                    countIncrease = 0;
                }
                else
                {
                    // The first out-of-tolerance sample only sets the flag; it is not enqueued, so
                    // the window keeps its contents for that step.
                    if (!saveMaxIn)
                    {
                        saveMaxIn = true;
                        countIncrease++;
                    }
                    else
                    {
                        // After more than 40 further out-of-tolerance samples, the current regime
                        // is closed and its max, min and average are stored. An interval of one
                        // sample is not stored or cleared, so it carries on into the next regime.
                        if (countIncrease > 40)
                        {
                            if (iterInterval.Count > 1)
                            {
                                maxHundreds.Add(iterInterval.Max());
                                minHundreds.Add(iterInterval.Min());
                                aveHundreds.Add(iterInterval.Average());
                                iterInterval.Clear();
                                maxHundreds2.Add(iterInterval2.Max());
                                minHundreds2.Add(iterInterval2.Min());
                                aveHundreds2.Add(iterInterval2.Average());
                                iterInterval2.Clear();
                            }
                            countIncrease = 0;
                            saveMaxIn = false;
                        }
                        else { countIncrease++; }
                        // During a jump the window still advances, so old steady values leave it
                        // without joining any regime.
                        saveHundreds.Dequeue();
                        saveHundreds.Enqueue(array1[i]);
                        saveHundreds2.Dequeue();
                        saveHundreds2.Enqueue(array2[i]);

                    }
                }
            }
            //если браковали по какой-то причине все полученные итерации попадания на режим 0, отправляем дальше нулавый фиктивный перечень
            if (aveHundreds.Count == 0)
            {
                // Error code 2 carries sortType, and the caller receives two one-element lists
                // holding 0.
                errorCountEvent(this, new ModelEventErrorCount(2, sortType));
                return new List<List<double>> { new List<double> { 0.00 }, new List<double> { 0.00 } };
            }
            // The last regime is still open when the loop ends, so it is stored here. aveHundreds
            // and aveHundreds2 stay index-aligned because their intervals fill and close together.
            if (iterInterval.Count != 0)
            {
                maxHundreds.Add(iterInterval.Max());
                minHundreds.Add(iterInterval.Min());
                aveHundreds.Add(iterInterval.Average());
            }
            if (iterInterval2.Count != 0)
            {
                maxHundreds2.Add(iterInterval2.Max());
                minHundreds2.Add(iterInterval2.Min());
                aveHundreds2.Add(iterInterval2.Average());
            }

            // For pressure, the first regime whose average is near the minimum (below min +
            // limitTar) is moved to the front, and all other near-minimum regimes are dropped.
            // If none is near the minimum, regime 0 stays first, once.
            if (sortType == "pressure")
            {
                int indexFirst;
                int index;
                indexFirst = aveHundreds.FindIndex(element => element < limitTar + min);
                if (indexFirst == -1)
                {
                    indexFirst = 0;
                }
                averageDensity1 = aveHundreds[indexFirst];
                averageDensity2 = aveHundreds2[indexFirst];
                aveHundreds.RemoveAt(indexFirst);
                aveHundreds2.RemoveAt(indexFirst);
                while (aveHundreds.Exists(element => element < limitTar + min))
                {
                    index = aveHundreds.FindIndex(element => element < limitTar + min);
                    aveHundreds.RemoveAt(index);
                    aveHundreds2.RemoveAt(index);
                }
                aveHundreds.Insert(0, averageDensity1);
                aveHundreds2.Insert(0, averageDensity2);
            }
            else if (sortType == "density")
            {
                int index;
                // Density drops every regime whose average lies below min + 5% of the range. For
                // example, with min 0 and max 2, averages under 0.1 are removed from both lists.
                while (aveHundreds.Exists(element => element < limitTar + min))
                {
                    index = aveHundreds.FindIndex(element => element < limitTar + min);
                    aveHundreds.RemoveAt(index);
                    aveHundreds2.RemoveAt(index);
                }
            }
            else if (sortType == "rate")
            {
                // Rate uses a wider 10% threshold. For example, with min 0 and max 2, averages
                // under 0.2 are removed.
                limitTar = 10.00 * (max - min) / 100;
                int index;
                while (aveHundreds.Exists(element => element < limitTar + min))
                {
                    index = aveHundreds.FindIndex(element => element < limitTar + min);
                    aveHundreds.RemoveAt(index);
                    aveHundreds2.RemoveAt(index);
                }
            }
            // Any other sortType returns the averages unfiltered, and after filtering both lists
            // may be empty.
            return new List<List<double>> { aveHundreds, aveHundreds2 };
        }
        /// <summary>
        /// Вычисление значения нолевого ТИК и нормализация ТИК из расчета того, что нулевому значению плотности было равно 1
        /// </summary>
        /// <param name="densityArray"></param>
        /// <param name="ticArray"></param>
        public int normalizationTicForDensity(List<double> densityArray, List<double> ticArray)
        {
            // Returns the position of the first density strictly between 0.99 and 1.01 and shifts
            // ticArray so that the tic at that position becomes 0.
            double normalTic = 0;
            int index = 0;
            try
            {
                // With no match, FindIndex gives -1 and the indexer throws. The catch then leaves
                // normalTic at 0 and index at 0, because index is assigned only after a successful
                // read.
                normalTic = ticArray[densityArray.FindIndex(element => element > 0.99 && element < 1.01)];
                index = densityArray.FindIndex(element => element > 0.99 && element < 1.01);
            }
            catch
            {
                normalTic = 0;
            }
            //проходим по каждому элементу массива ТИКа и, используя нолевое значение, нормализуем ТИК
            for (int i = 0; i < ticArray.Count; i++)
            {
                // The caller's list is changed in place. For example, a tic of 12 at density 1.0
                // turns entries 12 and 15 into 0 and 3.
                ticArray[i] = ticArray[i] - normalTic;
            }
            // With no match this is 0, the same value a match at the first position gives.
            return index;
        }
        /// <summary>
        /// Works like normalizationTicForDensity, but the reference point is the first pressure in
        /// the range from 0 inclusive to 2 exclusive, and a failed lookup again leaves the offset
        /// and index at 0.
        /// </summary>
        public int normalizationTicForPressure(List<double> pressureArray, List<double> ticArray)
        {
            double normalTic = 0;
            int index = 0;
            try
            {
                normalTic = ticArray[pressureArray.FindIndex(element => element >= 0 && element < 2)];
                index = pressureArray.FindIndex(element => element >= 0 && element < 2);
            }
            catch
            {
                normalTic = 0;
            }
            //проходим по каждому элементу массива ТИКа и, используя нолевое значение, нормализуем ТИК
            for (int i = 0; i < ticArray.Count; i++)
            {
                ticArray[i] = ticArray[i] - normalTic;
            }
            return index;
        }

        /// <summary>
        /// вычисление плотности в момент измерения, а также сортировка её по алгоритму и вывод значения нормализованного ТИК
        /// </summary>
        public void aproximationDensity(int numberFile)
        {
            List<double> allDensity = new List<double>();
            List<double> P1 = new List<double>();
            // The loop runs over the length of column 4, so columns 2 and 10 must have at least as
            // many values.
            for (int i = 0; i < saveAxisLists[numberFile][4]._value.Count; i++)
            {
                // A second-order polynomial in x = column 2 and y = column 10 with A6 weights:
                // A6[0] + A6[1]x + A6[2]y + A6[3]x² + A6[4]y² + A6[5]xy. For example, A6 =
                // {1,1,0,0,0,0} with x = 3 gives 4.
                P1.Add(A6[0] + A6[1] * saveAxisLists[numberFile][2]._value.ElementAt(i) + A6[2] * saveAxisLists[numberFile][10]._value.ElementAt(i) + A6[3] * saveAxisLists[numberFile][2]._value.ElementAt(i) * saveAxisLists[numberFile][2]._value.ElementAt(i) + A6[4] * saveAxisLists[numberFile][10]._value.ElementAt(i) * saveAxisLists[numberFile][10]._value.ElementAt(i) + A6[5] * saveAxisLists[numberFile][2]._value.ElementAt(i) * saveAxisLists[numberFile][10]._value.ElementAt(i));
                // For example, P1 = 4 over a column 4 value of 8 gives a density of 0.5. A zero
                // divisor gives an infinite or NaN double rather than an exception.
                allDensity.Add(P1[i] / saveAxisLists[numberFile][4]._value.ElementAt(i));
            }
            // вид списка: ось х - плотности, ось у - ТИК
            List<List<double>> arrayAfterSort = SortAlgorithm(allDensity, saveAxisLists[numberFile][8]._value, "density");
            // The tic list is normalized in place here, so sDensityZero is read from a copy made
            // before normalization.
            List<double> ticBeforeNormalization = new List<double>(arrayAfterSort[1]);
            // After this call arrayAfterSort[1] holds tics relative to the one at density near 1.
            indexAverageDensity = normalizationTicForDensity(arrayAfterSort.ElementAt(0), arrayAfterSort.ElementAt(1));
            // If the density filter left no averages, this index throws, and nothing in this
            // method catches it.
            sDensityZero = ticBeforeNormalization[indexAverageDensity];

            // One row per regime, with rho left blank and rho0 holding the average density as
            // text.
            DataTable info1Array = TableRoRo0();
            DataRow dr1 = null;
            for (int i = 0; i < arrayAfterSort.ElementAt(0).Count; i++)
            {
                dr1 = info1Array.NewRow();
                dr1["rho"] = "";
                dr1["rho0"] = arrayAfterSort.ElementAt(0).ElementAt(i).ToString();
                info1Array.Rows.Add(dr1);
            }

            // Each row pairs a regime's average density with its normalized tic, both as text.
            DataTable info2Array = TableRoTic();
            DataRow dr = null;
            for (int i = 0; i < arrayAfterSort.ElementAt(0).Count; i++)
            {
                dr = info2Array.NewRow();
                dr["rho0"] = arrayAfterSort.ElementAt(0).ElementAt(i).ToString();
                dr["tic"] = arrayAfterSort.ElementAt(1).ElementAt(i).ToString();
                info2Array.Rows.Add(dr);
            }


            // densityTar is cleared of columns as well as rows, so it is rebuilt from scratch on
            // each call. It ends with x holding each average density and y set to 0.
            densityTar.Columns.Clear();
            densityTar.Rows.Clear();
            densityTar.Clear();
            DataRow row = null;
            DataColumn column = new DataColumn("x", typeof(double));
            densityTar.Columns.Add(column);
            column = new DataColumn("y", typeof(double));
            densityTar.Columns.Add(column);
            for (int i = 0; i < arrayAfterSort.ElementAt(0).Count; i++)
            {
                row = densityTar.NewRow();
                row["x"] = arrayAfterSort.ElementAt(0).ElementAt(i);
                row["y"] = 0;
                densityTar.Rows.Add(row);
            }
            //----------------------------------------
            rgrTar.Columns.Clear();
            rgrTar.Rows.Clear();
            rgrTar.Clear();
            DataRow row2 = null;
            DataColumn column2 = new DataColumn("x", typeof(double));
            rgrTar.Columns.Add(column2);
            column2 = new DataColumn("y", typeof(double));
            rgrTar.Columns.Add(column2);
            for (int i = 0; i < arrayAfterSort.ElementAt(0).Count; i++)
            {
                row2 = rgrTar.NewRow();
                row2["x"] = 0;
                row2["y"] = arrayAfterSort.ElementAt(1).ElementAt(i);
                rgrTar.Rows.Add(row2);
            }

            // The event carries only the two text tables; densityTar, rgrTar, sDensityZero and
            // indexAverageDensity stay on the model for other code to read.
            aproxDensityEvent(this, new ModelEventDensityTar(info1Array, info2Array));
        }

        /// <summary>
        /// расчет коэффициентов механизма значения расхода от ADC
        /// </summary>
        public void aproximationFlowRate(int numberFile)
        {

            List<double> P2 = new List<double>();


            // Each sample gives (column 8 + A3[0] + A3[1]·column 2 + A3[2]·column 10) / column 4.
            // For example, a column 8 value of 3, an A3 sum of 1 and a column 4 value of 2 give 2.
            for (int i = 0; i < saveAxisLists[numberFile][8]._value.Count; i++)
            {
                P2.Add((saveAxisLists[numberFile][8]._value[i] + (A3[0] + saveAxisLists[numberFile][2]._value[i] * A3[1] + saveAxisLists[numberFile][10]._value[i] * A3[2])) / saveAxisLists[numberFile][4]._value[i]);
            }
            // The count passed is the length of column 2, while P2 has the length of column 8. The
            // result replaces FlowRateCoeff, which aproximationRate uses next.
            FlowRateCoeff = ApproxCoef_3(saveAxisLists[numberFile][2]._value, saveAxisLists[numberFile][10]._value, P2, saveAxisLists[numberFile][2]._value.Count);
            aproxFlowRateEvent(this, new ModelEventFlowRate(FlowRateCoeff));
        }
        /// <summary>
        /// расчет коэффициентов механизма значения ВНО и сортировка переменнх
        /// </summary>
        public void aproximationRate(int numberFile)
        {
            List<double> FlowRate = new List<double>();
            List<double> sPress = new List<double>();
            List<double> allRate = new List<double>();
            // FlowRate is FlowRateCoeff[0..2] applied linearly to columns 2 and 10, and sPress is
            // the same linear form with A3. For example, a column 8 value of 5, sPress 1, a column
            // 4 value of 2 and FlowRate 4 give |4 / 8| = 0.5. A zero product in the divisor yields
            // an infinite or NaN double.
            for (int i = 0; i < saveAxisLists[numberFile][2]._value.Count; i++)
            {
                FlowRate.Add(FlowRateCoeff[0] + FlowRateCoeff[1] * saveAxisLists[numberFile][2]._value.ElementAt(i) + FlowRateCoeff[2] * saveAxisLists[numberFile][10]._value.ElementAt(i));
                sPress.Add(A3[0] + A3[1] * saveAxisLists[numberFile][2]._value.ElementAt(i) + A3[2] * saveAxisLists[numberFile][10]._value.ElementAt(i));
                allRate.Add(Math.Abs((saveAxisLists[numberFile][8]._value.ElementAt(i) - sPress[i]) / (saveAxisLists[numberFile][4]._value.ElementAt(i) * FlowRate[i])));
            }
            // Averages below min + 10% of the rate range are dropped, and column 8 is the parallel
            // series.
            List<List<double>> arrayAfterSort = SortAlgorithm(allRate, saveAxisLists[numberFile][8]._value, "rate");

            // One row per regime, with Q left blank and q holding the average rate as text.
            DataTable info1Array = TableqQ();
            DataRow dr = null;
            for (int i = 0; i < arrayAfterSort.ElementAt(0).Count; i++)
            {
                dr = info1Array.NewRow();
                dr["Q"] = "";
                dr["q"] = arrayAfterSort.ElementAt(0).ElementAt(i).ToString();
                info1Array.Rows.Add(dr);
            }

            // coriolTar starts with a (0, 0) row and then holds one row per average rate with y
            // set to 0, so it has one more row than there are averages.
            coriolTar.Columns.Clear();
            coriolTar.Rows.Clear();
            coriolTar.Clear();
            DataRow row = null;
            DataColumn column = new DataColumn("x", typeof(double));
            coriolTar.Columns.Add(column);
            column = new DataColumn("y", typeof(double));
            coriolTar.Columns.Add(column);
            row = coriolTar.NewRow();
            row["x"] = 0;
            row["y"] = 0;
            coriolTar.Rows.Add(row);
            for (int i = 0; i < arrayAfterSort.ElementAt(0).Count; i++)
            {
                row = coriolTar.NewRow();
                row["x"] = arrayAfterSort.ElementAt(0).ElementAt(i);
                row["y"] = 0;
                coriolTar.Rows.Add(row);
            }
            // Only the text table travels with the event; coriolTar stays on the model.
            aproxRateEvent(this, new ModelEventRate(info1Array));
        }
        #endregion
    }
}
