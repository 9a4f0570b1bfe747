/*
 * Keeps a set of loaded recording files, each a list of channels ("axes"). It prepares thinned
 * point series for ZedGraph charts and fits coefficients over chosen channels. change reads one
 * rpt file, or a plain file paired with its "Ex" counterpart, and rebuilds the shared per-axis
 * lists. calculateAxis thins the selected file's channels and refills the F lists (maxListF,
 * minListF, filtredArrlistF and the rest), which cutAxisNow, zoom and change copy into their
 * events. Per-file state sits in lists indexed by selectedIndex: saveAxisLists, listOfNumFilter,
 * listOfMinScales, removeIntervals and saveZeroBorders. Each operation ends by invoking an event
 * directly, so attach must subscribe an observer first, or the null event throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using System.Data;
using ZedGraph;
using System.Text;
using System.Windows.Forms;

namespace CoefficientsCalculation
{
    // класс новой модели
    public partial class Model : IModel
    {

        public void GetTextFile(bool fileIsOpen)
        {
            // Settings are reloaded only when fileIsOpen is false; otherwise the stored paths are
            // reported unchanged.
            if (!fileIsOpen)
            {
                // Full paths of the files in the working directory are collected, so the config
                // check below compares against the exact combined path.
                string[] filelist = Directory.GetFiles(Directory.GetCurrentDirectory());
                string directory = Directory.GetCurrentDirectory();
                List<string> listPath = new List<string>();
                List<string> listRead = new List<string>();
                foreach (string path in filelist)
                {
                    listPath.Add(path);
                }
                if (listPath.Exists(config => config == Path.Combine(directory, "config.txt")))
                {
                    // The relative name resolves against the same working directory that was
                    // listed above.
                    StreamReader sr = new StreamReader("config.txt", Encoding.UTF8);
                    while (!sr.EndOfStream)
                    {
                        listRead.Add(sr.ReadLine());
                    }
                    sr.Close();

                    // The list is emptied before refilling so that repeated calls do not append a
                    // second set of colours.
                    colorsList.Clear();

                    // FindIndex gives -1 when a marker is missing. For the colour marker, that +1
                    // makes reading start at the first line of the file. For example, with lines
                    // "[colors]", "Red", … indexColors is 1.
                    int indexColors = listRead.FindIndex(el => el == "[colors]") + 1;
                    // The stored path is the single line directly after each marker (see
                    // indexPathRPT + 1 below).
                    int indexPathRPT = listRead.FindIndex(el => el == "[rptpath]");
                    int indexPathXML = listRead.FindIndex(el => el == "[xmlpath]");
                    if (listRead.Count > 0)
                    {
                        // Exactly one line is read per ColorsGraph name, in order, so the position
                        // of a colour line is the axis number that colorChange later writes into
                        // colorsList.
                        for (int i = 0; i < Enum.GetNames(typeof(ColorsGraph)).Length; i++)
                        {
                            colorsList.Add(listRead.ElementAt(indexColors + i));
                        }
                        LastRPTFilePath = listRead.ElementAt(indexPathRPT + 1);
                        LastXMLFilePath = listRead.ElementAt(indexPathXML + 1);
                    }
                    else
                    {
                        // An empty config file falls back to the enum's member names for values 0
                        // upward and to "c:" for both paths, the same defaults used when the file
                        // is absent.
                        for (int i = 0; i < Enum.GetNames(typeof(ColorsGraph)).Length; i++)
                        {
                            colorsList.Add(Enum.GetName(typeof(ColorsGraph), i));
                        }
                        LastRPTFilePath = @"c:";
                        LastXMLFilePath = @"c:";
                    }
                }
                else
                {
                    for (int i = 0; i < Enum.GetNames(typeof(ColorsGraph)).Length; i++)
                    {
                        colorsList.Add(Enum.GetName(typeof(ColorsGraph), i));
                    }
                    LastRPTFilePath = @"c:";
                    LastXMLFilePath = @"c:";
                }
                // In this mode the density and rate colours kept by colorChange (axes 16 and 17)
                // are appended after the loaded colours.
                if (reCalcGraphCheck) { 
                colorsList.Add(colorDensity);
                colorsList.Add(colorRate);
                }
            }
            // The event is raised on every call, including when fileIsOpen is true and nothing was
            // reloaded.
            getTextFileEvent.Invoke(this, new ModelEventGetTextFile(LastRPTFilePath, LastXMLFilePath));
        }

        /// <summary>
        /// Only the in-memory paths are updated here; the observer receiving saveTextFileEvent
        /// handles what is done with them.
        /// </summary>
        public void SaveTextFile(string RPTFile, string XMLFile)
        {
            LastRPTFilePath = RPTFile;
            LastXMLFilePath = XMLFile;
            saveTextFileEvent.Invoke(this, new ModelEventSaveTextFile());
        }

        /// <summary>
        /// функция выполнения события открытия файла rpt.txt
        /// </summary>
        /// <param name="openFilePath">полный путь к файлу</param>
        /// <param name="openFileName">имя файла</param>
        /// <param name="rpt"> 1 - это rpt.txt файл, 2 - это rpt2.txt файл</param>
        public void change(string openFilePath, string openFileName, int rpt)
        {
            // The per-read lists are reset, so a new open starts from an empty axisList before
            // readRptFile or readRpt2File fills it.
            axisList.Clear();
            stepList.Clear();
            sumList.Clear();
            dtrList.Clear();
            sumOfReadAxis = 0;
            if (rpt == 1)
            {
                // The file name is cut off the end of the full path, leaving the folder with its
                // trailing separator. For example, "dir\Ex01.txt" with name "Ex01.txt" gives
                // "dir\".
                string openFilePathPass = openFilePath.Remove(openFilePath.Length - openFileName.Length, openFileName.Length);
                string prefixFileName = String.Empty;
                string[] filesOfDirectory = Directory.GetFiles(openFilePathPass);
                List<string> arrListFiles = new List<string>();

                for (int i = 0; i < filesOfDirectory.Length; i++)
                {
                    arrListFiles.Add(filesOfDirectory[i]);
                }
                // Keeps the first two characters of the name, so the name needs at least two. For
                // example, "Ex01.txt" gives "Ex".
                prefixFileName = openFileName.Remove(2, openFileName.Length - 2);
                if (prefixFileName == "Ex")
                {
                    // For an "Ex" file the same name without the prefix is looked for in that
                    // folder. If found, the plain file is read first and the Ex file second;
                    // otherwise only the Ex file is read.
                    string openFilePathCutEx = openFilePathPass + openFileName.Remove(0, 2);
                    if (arrListFiles.Exists(path => path == openFilePathCutEx))
                    {
                        int index = arrListFiles.FindIndex(path => path == openFilePathCutEx);
                        openFile1 = arrListFiles[index];
                        openFile2 = openFilePath;
                    }
                    else
                    {
                        openFile1 = openFilePath;
                        openFile2 = null;
                    }
                    readRptFile(openFile1);
                    // The axis count after the first file is recorded before any second file is
                    // read.
                    sumOfReadAxis = axisList.Count;
                    if (openFile2 != null)
                    {
                        readRptFile(openFile2);
                    }
                }
                else
                {
                    // For a plain file the partner is "Ex" plus its name, so in both branches the
                    // plain file is always read before its Ex partner.
                    string openFilePathAddEx = openFilePathPass + "Ex" + openFileName;
                    if (arrListFiles.Exists(path => path == openFilePathAddEx))
                    {
                        int index = arrListFiles.FindIndex(path => path == openFilePathAddEx);
                        openFile1 = openFilePath;
                        openFile2 = arrListFiles[index];
                    }
                    else
                    {
                        openFile1 = openFilePath;
                        openFile2 = null;
                    }
                    readRptFile(openFile1);
                    sumOfReadAxis = axisList.Count;
                    if (openFile2 != null)
                    {
                        readRptFile(openFile2);
                    }
                }
                // The first successfully opened file fixes the axis count that every later rpt
                // open must match.
                if (sumOfOpenGraph == 0)
                {
                    countOfAxisFirstOpenFile = axisList.Count;
                }
                // On a mismatch the error event (code 1, "open") is raised and the method returns.
                // sumOfOpenGraph is not incremented, no per-file slots are added and changed is
                // not raised.
                if (axisList.Count == countOfAxisFirstOpenFile)
                {
                    clearMassives();
                    fillData();
                }
                else
                {
                    errorCountEvent.Invoke(this, new ModelEventErrorCount(1, "open"));
                    return;
                }
                sumOfOpenGraph++;
            }
            else
            {
                // rpt2 files take no partner lookup and no axis-count check; their count is
                // recorded only if they are the first file opened.
                clearMassives();
                readRpt2File(openFilePath);
                if (sumOfOpenGraph == 0)
                {
                    countOfAxisFirstOpenFile = axisList.Count;
                }
                sumOfOpenGraph++;
            }
            // The file label is set to fixed text saying that the cluster and well numbers are
            // undetermined.
            _nameOfFile  = "Номер куста - (не определен). Номер скважины - (не определен).";
            List<PointPairList> filtredArrlistF_temp = new List<PointPairList>();
            List<double> startMaxValueF_temp = new List<double>();
            List<double> startMinValueF_temp = new List<double>();
            List<double> maxListF_temp = new List<double>();
            List<double> minListF_temp = new List<double>();
            // One slot is appended per opened file to the cut stacks, zero borders and newA03.
            // cutAxisNow reads removeIntervals and saveZeroBorders by selectedIndex.
            removeIntervals.Add(new Stack<List<RemoveInterval>>());
            saveZeroBorders.Add(new List<int>());
            newA03.Add(0);
            // Fresh lists are built so that a later Clear on the shared F lists does not empty
            // what the observer got. The PointPairList objects themselves are still shared. The
            // bound is the axis count of file 0.
            for (int i = 0; i < saveAxisLists[0].Count; i++)
            {
                filtredArrlistF_temp.Add(filtredArrlistF.ElementAt(i));
                startMaxValueF_temp.Add(startMaxValueF.ElementAt(i));
                startMinValueF_temp.Add(startMinValueF.ElementAt(i));
                maxListF_temp.Add(maxListF.ElementAt(i));
                minListF_temp.Add(minListF.ElementAt(i));
            }
            // Sends the axis count, series, names, colours, point count and the first timestamp
            // and the one at minScaleOfAxisMassive - 1 of the first axis.
            changed.Invoke(this, new ModelEventArgs(axisList.Count, filtredArrlistF_temp, nameOfColorF, nameOfAxisF, minScaleOfAxisMassive,
                                            axisList[0].visibleOfAxis, dtrList[0].dateTimeStart, _nameOfFile, axisList[0].datetime[0],
                                            axisList[0].datetime[minScaleOfAxisMassive - 1], startMaxValueF_temp, startMinValueF_temp , maxListF_temp,
                                            minListF_temp, filterOfMassives));
        }

        /// <summary>
        /// очищает массивы
        /// </summary>
        public void clearMassives()
        {
            // calculateAxis clears most of these lists itself but only appends to nameOfAxisF and
            // nameOfColorF, so this is the call that keeps those two from growing across refills.
            maxListF.Clear();
            minListF.Clear();
            middleListF.Clear();
            filtredArrlistF.Clear();
            nameOfAxisF.Clear();
            startMaxValueF.Clear();
            startMinValueF.Clear();
            nameOfColorF.Clear();
        }

        /// <summary>
        /// делает видимым или скрывает указанную ось
        /// </summary>
        /// <param name="numberAxis">порядковый номер оси</param>
        /// <param name="visibleAxis">будет ли показываться ось</param>
        public void visibleAxis(int numberAxis, bool visibleAxis)
        {
            // Visibility flags live only on the first axis of each file, indexed by axis number.
            // They are set in every file so all files stay in step, and file 0's flag is reported.
            for (int i = 0; i < saveAxisLists.Count; i++)
            {
                saveAxisLists[i][0].visibleOfAxis[numberAxis] = visibleAxis;
            }
            visibleEvent.Invoke(this, new ModelEventArgsVisible(numberAxis, saveAxisLists[0][0].visibleOfAxis[numberAxis]));
        }

        /// <summary>
        /// подключение интерфейса
        /// </summary>
        /// <param name="imo">интерфейс, обсервер</param>
        public void attach(IModelObserver imo)
        {
            // Each observer method is bound to its matching event. Calling attach twice with the
            // same observer subscribes twice, so every event would then call it twice.
            changed += new ModelHandler<Model>(imo.valueStarted);
            visibleEvent += new ModelHandlerVisible<Model>(imo.axisChangedVisible);

            showedAllEvent += new ModelHandlerShowDelete<Model>(imo.showedAllAxis);
            deletedAllEvent += new ModelHandlerShowDelete<Model>(imo.deletedAllAxis);
            colorChangedEvent += new ModelHandlerColor<Model>(imo.colorGraphChanged);
            zoomEvent += new ModelHandlerZoom<Model>(imo.zoomedGraph);
            aproxEvent_6 += new ModelHandlerAprox_6<Model>(imo.aproximation_Axis_6);
            aproxEvent_3 += new ModelHandlerAprox_3<Model>(imo.aproximation_Axis_3);

            cutAxisEvent += new ModelHandlerCut<Model>(imo.cutedAxis);
            errorCountEvent += new ModelHandlerErrorCount<Model>(imo.error_Count);
            deleteFileEvent += new ModelHandlerDeleteFile<Model>(imo.delete_File);
            reCalculateEvent += new ModelHandlerReCalculate<Model>(imo.reCalculate_Graph);
            getXmlEvent += new ModelHandlerReadXml<Model>(imo.Read_Xml);
            getTextFileEvent += new ModelHandlerGetTextFile<Model>(imo.Get_Text_File);
            saveTextFileEvent += new ModelHandlerSaveTextFile<Model>(imo.Save_Text_File);
            aproxPressureEvent += new ModelHandlerPressureAprox<Model>(imo.aproximation_Pressure);

            aproxDensityEvent += new ModelHandlerDensityTar<Model>(imo.aproximation_Density);
            aproxFlowRateEvent += new ModelHandlerFlowRate<Model>(imo.aproximation_FlowRate);
            aproxRateEvent += new ModelHandlerRate<Model>(imo.aproximation_Rate);
            returnRemoveEvent += new ModelHandlerReturnRemote<Model>(imo.return_Remote);
            saveZeroRateEvent += new ModelHandlerSaveZeroRate<Model>(imo.save_ZeroRate);
            copyDensityEvent += new ModelHandlerCopyDensity<Model>(imo.copy_Density);
            addTarRowEvent += new ModelHandlerAddTarRow<Model>(imo.add_TarRow);
            removeTarRowEvent += new ModelHandlerRemoveTarRow<Model>(imo.remove_TarRow);
        }

        /// <summary>
        /// делает видимыми все оси
        /// </summary>
        public void showAllAxis()
        {
            // The inner bound is the axis count of file i, and each flag is written into that
            // file's first-axis list.
            for (int i = 0; i < saveAxisLists.Count; i++)
            {
                for (int j = 0; j < saveAxisLists[i].Count; j++)
                {
                    saveAxisLists[i][0].visibleOfAxis[j] = true;
                }
            }
            // The flag list of file 0 itself is passed to the observer, not a copy.
            showedAllEvent.Invoke(this, new ModelEventShowDelete(saveAxisLists[0][0].visibleOfAxis));
        }

        /// <summary>
        /// делает невидимыми все оси
        /// </summary>
        public void deleteAllAxis()
        {
            for (int i = 0; i < saveAxisLists.Count; i++)
            {
                for (int j = 0; j < saveAxisLists[i].Count; j++)
                {
                    saveAxisLists[i][0].visibleOfAxis[j] = false;
                }
            }
            deletedAllEvent.Invoke(this, new ModelEventShowDelete(saveAxisLists[0][0].visibleOfAxis));
        }

        /// <summary>
        /// подсчитывает фильтрованные массивы для каждой оси
        /// </summary>
        /// <param name="selectedIndex">индекс выбранного файла</param>
        public void calculateAxis(int selectedIndex)
        {
            // The start index is always 0 here, so every series is used from its first sample.
            int minScalePointsCount = 0;
            // The point count comes from the file's first axis and is used for every axis, so all
            // axes of a file must hold at least that many samples.
            int minScalePointsCountF = saveAxisLists[selectedIndex][0]._value.Count;
            minScaleOfAxisMassive = minScalePointsCountF;
            // The count is stored per file; cutAxisNow and zoom clamp their raw indices to it.
            listOfMinScales[selectedIndex] = minScalePointsCountF;

            List<List<double>> _valueOfAxis = new List<List<double>>();

            for (int k = 0; k < saveAxisLists[selectedIndex].Count; k++)
            {
                _valueOfAxis.Add(new List<double>());
                for (int i = minScalePointsCount; i < minScalePointsCountF; i++)
                {
                    _valueOfAxis[k].Add(saveAxisLists[selectedIndex][k]._value[i]);
                }
            }

            for (int j = 0; j < saveAxisLists[selectedIndex].Count; j++)
            {
                List<double> datetimeTemp = new List<double>();
                List<double> TempList = new List<double>();
                // Above 10000 samples every numOfFilter-th sample is kept, with the step from
                // integer division. For example, 25000 samples give step 2 and 12500 points; 35000
                // give step 3 and 11667 points.
                if (minScalePointsCountF > 10000)
                {
                    numOfFilter = minScalePointsCountF / 10000;
                    for (int i = minScalePointsCount; i < minScalePointsCountF; i += numOfFilter)
                    {
                        datetimeTemp.Add(saveAxisLists[selectedIndex][j].datetime[i]);
                        TempList.Add(_valueOfAxis[j][i]);
                    }
                    // Each kept point pairs the sample's datetime value with its value.
                    saveAxisLists[selectedIndex][j].filtredArrlist = new PointPairList(datetimeTemp.ToArray(), TempList.ToArray());
                }
                else
                {
                    // At 10000 samples or fewer nothing is dropped, and the step is recorded as 1.
                    numOfFilter = 1;
                    for (int i = minScalePointsCount; i < minScalePointsCountF; i += numOfFilter)
                    {
                        datetimeTemp.Add(saveAxisLists[selectedIndex][j].datetime[i]);
                        TempList.Add(_valueOfAxis[j][i]);
                    }
                    saveAxisLists[selectedIndex][j].filtredArrlist = new PointPairList(datetimeTemp.ToArray(), TempList.ToArray());
                }
            }
            for (int i = 0; i < saveAxisLists[selectedIndex].Count; i++)
            {
                // Extremes come from the full, unthinned series. The midpoint is max/2 + min/2,
                // for example 10 and 4 give 7.
                saveAxisLists[selectedIndex][i].maxOfAxis = saveAxisLists[selectedIndex][i]._value.Max();
                saveAxisLists[selectedIndex][i].minOfAxis = saveAxisLists[selectedIndex][i]._value.Min();
                saveAxisLists[selectedIndex][i].middleOfAxis = saveAxisLists[selectedIndex][i]._value.Max() / 2 +
                    saveAxisLists[selectedIndex][i]._value.Min() / 2;
                // A flat series gets max raised by one so the axis range is never zero. For
                // example, constant 5 gives min 5 and max 6. The start range below gets the same
                // treatment.
                if (saveAxisLists[selectedIndex][i].maxOfAxis == saveAxisLists[selectedIndex][i].minOfAxis)
                {
                    saveAxisLists[selectedIndex][i].maxOfAxis = saveAxisLists[selectedIndex][i].minOfAxis + 1;
                }
                saveAxisLists[selectedIndex][i].startMaxValue = saveAxisLists[selectedIndex][i]._value.Max();
                saveAxisLists[selectedIndex][i].startMinValue = saveAxisLists[selectedIndex][i]._value.Min();
                if (saveAxisLists[selectedIndex][i].startMaxValue == saveAxisLists[selectedIndex][i].startMinValue)
                {
                    saveAxisLists[selectedIndex][i].startMaxValue =
                        saveAxisLists[selectedIndex][i].startMinValue + 1;
                }
            }
            // The step is stored per file; cutAxisNow and zoom multiply plotted positions by it to
            // get raw sample indices.
            listOfNumFilter[selectedIndex] = numOfFilter;
            // The F lists are rebuilt from the selected file only, so afterwards they describe
            // that file.
            maxListF.Clear();
            minListF.Clear();
            middleListF.Clear();
            filtredArrlistF.Clear();
            startMaxValueF.Clear();
            startMinValueF.Clear();
            for (int i = 0; i < saveAxisLists[selectedIndex].Count; i++)
            {
                maxListF.Add(saveAxisLists[selectedIndex][i].maxOfAxis);
                minListF.Add(saveAxisLists[selectedIndex][i].minOfAxis);
                middleListF.Add(saveAxisLists[selectedIndex][i].middleOfAxis);
                filtredArrlistF.Add(saveAxisLists[selectedIndex][i].filtredArrlist);
                nameOfAxisF.Add(saveAxisLists[selectedIndex][i].name);
                startMaxValueF.Add(saveAxisLists[selectedIndex][i].startMaxValue);
                startMinValueF.Add(saveAxisLists[selectedIndex][i].startMinValue);
                nameOfColorF.Add(saveAxisLists[selectedIndex][i].nameOfColor);
            }
        }

        /// <summary>
        /// вырезает из осей интервалы
        /// </summary>
        /// <param name="left">левая граница интервала на графике</param>
        /// <param name="right">правая граница интервала на графике</param>
        /// <param name="selectedIndex">индекс выбранного файла</param>
        public void cutAxisNow(double left, double right, int selectedIndex)
        {
            int leftShow = Convert.ToInt32(Math.Floor(left));
            int rightShow = Convert.ToInt32(Math.Ceiling(right));
            // Plotted X values are indices into the thinned series, so they are multiplied by this
            // file's thinning step to get raw sample indices. For example, left 120.6 with step 3
            // gives raw index 361.
            int minScalePointsCountF = Convert.ToInt32(Math.Floor(left * listOfNumFilter[selectedIndex]));
            int maxScalePointsCountF = Convert.ToInt32(Math.Ceiling(right * listOfNumFilter[selectedIndex]));
            // The end index is clamped to the file's sample count.
            if (maxScalePointsCountF > listOfMinScales[selectedIndex])
            {
                maxScalePointsCountF = listOfMinScales[selectedIndex] - 1;
            }
            // An empty range is widened by one so at least one sample is cut.
            if (maxScalePointsCountF == minScalePointsCountF)
            {
                maxScalePointsCountF += 1;
            }

            // For each axis the removed values, their timestamps and the bounds go into one group.
            // The group is pushed on this file's stack, so the most recent cut is on top.
            List<RemoveInterval> innerIntevals = new List<RemoveInterval>();
            for (int i = 0; i < saveAxisLists[selectedIndex].Count; i++)
            {
                RemoveInterval interval = new RemoveInterval();
                for (int j = minScalePointsCountF; j < maxScalePointsCountF; j++)
                {
                    interval._value.Add(saveAxisLists[selectedIndex][i]._value[j]);
                    // Timestamps are taken from the tail of the list. For example, with 1000
                    // samples and a cut of 300..400, j = 300 reads index 900 and j = 399 reads
                    // index 999.
                    interval.datetime.Add(saveAxisLists[selectedIndex][i].datetime[(listOfMinScales[selectedIndex] - (maxScalePointsCountF - j))]);
                }
                interval.leftRemove = minScalePointsCountF;
                interval.rightRemove = maxScalePointsCountF;
                innerIntevals.Add(interval);
            }
            removeIntervals[selectedIndex].Push(innerIntevals);

            for (int i = 0; i < saveAxisLists[selectedIndex].Count; i++)
            {
                saveAxisLists[selectedIndex][i]._value.RemoveRange(minScalePointsCountF, maxScalePointsCountF - minScalePointsCountF);
                // Values are removed from the cut range, but the same number of timestamps is
                // removed from the end. That matches the tail entries saved above, and the
                // remaining timestamps keep their leading order.
                saveAxisLists[selectedIndex][i].datetime.RemoveRange(listOfMinScales[selectedIndex] - (maxScalePointsCountF - minScalePointsCountF), maxScalePointsCountF - minScalePointsCountF);
                // The point total shrinks by the number of samples cut.
                saveAxisLists[selectedIndex][i].sumPoints = saveAxisLists[selectedIndex][i].sumPoints - (maxScalePointsCountF - minScalePointsCountF);
            }
            // Thinning, extremes and listOfMinScales are recomputed for the shorter series before
            // the event reads them.
            calculateAxis(selectedIndex);
            List<PointPairList> filtredArrlistF_temp = new List<PointPairList>();
            List<double> startMaxValueF_temp = new List<double>();
            List<double> startMinValueF_temp = new List<double>();
            List<double> maxListF_temp = new List<double>();
            List<double> minListF_temp = new List<double>();
            for (int i = 0; i < saveAxisLists[selectedIndex].Count; i++)
            {
                filtredArrlistF_temp.Add(filtredArrlistF.ElementAt(i));
                startMaxValueF_temp.Add(startMaxValueF.ElementAt(i));
                startMinValueF_temp.Add(startMinValueF.ElementAt(i));
                maxListF_temp.Add(maxListF.ElementAt(i));
                minListF_temp.Add(minListF.ElementAt(i));
            }
            // After a cut the sample positions after the range have shifted, so the zero borders
            // saved for this file are cleared.
            if (saveZeroBorders[selectedIndex].Count != 0) saveZeroBorders[selectedIndex].Clear();
            // The event carries the new sample count and the new first and last timestamps of the
            // first axis.
            cutAxisEvent.Invoke(this, new ModelEventCut(filtredArrlistF_temp, listOfMinScales[selectedIndex], saveAxisLists[selectedIndex][0].datetime[0],
                                            saveAxisLists[selectedIndex][0].datetime[listOfMinScales[selectedIndex] - 1], startMaxValueF_temp, 
                                            startMinValueF_temp, maxListF_temp, minListF_temp));
        }

        /// <summary>
        /// зумит выделенную область
        /// </summary>
        /// <param name="left">левая граница окна зума</param>
        /// <param name="right">правая граница окна зума</param>
        /// <param name="doubleClickChecked">двойной клик указывает на то, что мастаб не изменился</param>
        /// <param name="selectedIndex">индекс выбранного файла</param>
        public void zoom(double left, double right, bool doubleClickChecked, int selectedIndex)
        {
            int minScalePointsCountF, maxScalePointsCountF, minScalePointsCount, maxScalePointsCount;
            // Floor and ceiling of the plotted bounds are sent to the observer unchanged, while
            // the F indices address raw samples.
            minScalePointsCount = Convert.ToInt32(Math.Floor(left));
            maxScalePointsCount = Convert.ToInt32(Math.Ceiling(right));

            // This is the same plotted-to-raw mapping as in the cut. For example, left 100.4 and
            // right 200.7 with step 3 give raw indices 301 to 603.
            minScalePointsCountF = Convert.ToInt32(Math.Floor(left * listOfNumFilter[selectedIndex]));
            maxScalePointsCountF = Convert.ToInt32(Math.Ceiling(right * listOfNumFilter[selectedIndex]));
            // Here the clamp also applies when the end equals the count. For example, with 1000
            // samples a raw end of 1000 becomes 999.
            if (maxScalePointsCountF >= listOfMinScales[selectedIndex])
            {
                maxScalePointsCountF = listOfMinScales[selectedIndex] - 1;
            }
            if (maxScalePointsCountF == minScalePointsCountF)
            {
                maxScalePointsCountF += 1;
            }

            for (int i = 0; i < saveAxisLists[selectedIndex].Count; i++)
            {
                // The window's extremes overwrite the shared lists in place, replacing what
                // calculateAxis set. A flat window gets max raised by one, as there.
                maxListF[i] = saveAxisLists[selectedIndex][i]._value.Skip(minScalePointsCountF).Take(maxScalePointsCountF - minScalePointsCountF).Max();
                minListF[i] = saveAxisLists[selectedIndex][i]._value.Skip(minScalePointsCountF).Take(maxScalePointsCountF - minScalePointsCountF).Min();
                if (minListF[i] == maxListF[i])
                {
                    maxListF[i] = minListF[i] + 1;
                }
            }
            List<double> maxListF_temp = new List<double>();
            List<double> minListF_temp = new List<double>();
            for (int i = 0; i < saveAxisLists[selectedIndex].Count; i++)
            {
                maxListF_temp.Add(maxListF.ElementAt(i));
                minListF_temp.Add(minListF.ElementAt(i));
            }
            // The timestamps at both raw window ends come from the first axis; the end timestamp
            // is read at maxScalePointsCountF - 1.
            zoomEvent.Invoke(this, new ModelEventZoom(minScalePointsCount, maxScalePointsCount, maxListF_temp, minListF_temp,
                            saveAxisLists[selectedIndex][0].datetime[minScalePointsCountF], saveAxisLists[selectedIndex][0].datetime[maxScalePointsCountF - 1], 
                            filterOfMassives, doubleClickChecked));
        }

        /// <summary>
        /// вызывает смену цвета выбранной оси
        /// </summary>
        /// <param name="numberAxis">порядковый номер оси</param>
        /// <param name="colorNumber">новый номер цвета</param>
        public void colorChange(int numberAxis, int colorNumber)
        {
            // The colour name is set on that axis in every loaded file.
            for (int i = 0; i < saveAxisLists.Count; i++)
            {
                saveAxisLists[i][numberAxis].nameOfColor = Enum.GetName(typeof(ColorsGraph), colorNumber);
            }
            // Axes 16 and 17 are also kept in colorDensity and colorRate, which GetTextFile
            // appends to colorsList in recalculation mode.
            if (numberAxis == 16)
            {
                colorDensity = Enum.GetName(typeof(ColorsGraph), colorNumber);
            }
            else if(numberAxis == 17)
            {
                colorRate = Enum.GetName(typeof(ColorsGraph), colorNumber);
            }

            // colorsList is indexed by axis number, so it must already hold an entry at
            // numberAxis.
            colorsList[numberAxis] = Enum.GetName(typeof(ColorsGraph), colorNumber);
            colorChangedEvent.Invoke(this, new ModelEventColor(numberAxis, saveAxisLists[0][numberAxis].nameOfColor));
        }

        /// <summary>
        /// выполняет аппроксимацию осей
        /// </summary>
        /// <param name="visibleOfGraph">массив видимости осей логический</param>
        public void aproximationAxis_6(List<bool> visibleOfGraph)
        {
            ApproxList approxForCalculed = new ApproxList();
            countOfCoefficients = 6;

            // Here each index of visibleOfGraph is a file index. Channels 2, 10, 4 and 8 of every
            // flagged file are concatenated, so samples from all chosen files are fitted together.
            for (int j = 0; j < visibleOfGraph.Count; j++)
            {
                if (visibleOfGraph.ElementAt(j) == true)
                {
                    approxForCalculed.approxTemp1.AddRange(saveAxisLists[j][2]._value);
                    approxForCalculed.approxTemp2.AddRange(saveAxisLists[j][10]._value);
                    approxForCalculed.approxFreq.AddRange(saveAxisLists[j][4]._value);
                    approxForCalculed.approxTic.AddRange(saveAxisLists[j][8]._value);
                }
            }
            // The size comes from pooled channel 2 and is used for all channels, so the pooled
            // channels are expected to be equal in length.
            int sizeOfAxis = approxForCalculed.approxTemp1.Count;
            A6 = ApproxCoef_6(approxForCalculed.approxTemp1, approxForCalculed.approxTemp2, approxForCalculed.approxFreq, sizeOfAxis);
            // The event is raised before newPoint is rebuilt below.
            aproxEvent_6.Invoke(this, new ModelEventAprox_6(A6, countOfCoefficients));
            newPoint.Clear();
            // The fitted surface a0 + a1·x + a2·y + a3·x² + a4·y² + a5·x·y is evaluated at each
            // pooled sample, with x from channel 2 and y from channel 10. For example, A6 =
            // {1,2,0,0,0,0} at x = 3 gives 7.
            for (int k = approxForCalculed.approxTemp1.Count, j = 0; j < k; j++)
            {
                newPoint.Add(A6[0] + A6[1] * approxForCalculed.approxTemp1[j] + A6[2] * approxForCalculed.approxTemp2[j] +
                    A6[3] * approxForCalculed.approxTemp1[j] * approxForCalculed.approxTemp1[j] +
                    A6[4] * approxForCalculed.approxTemp2[j] * approxForCalculed.approxTemp2[j] +
                    A6[5] * approxForCalculed.approxTemp1[j] * approxForCalculed.approxTemp2[j]);
            }
        }

        /// <summary>
        /// выполняет аппроксимацию осей
        /// </summary>
        /// <param name="visibleOfGraph">массив видимости осей логический</param>
        public void aproximationAxis_3(List<bool> visibleOfGraph)
        {
            ApproxList approxForCalculed = new ApproxList();
            countOfCoefficients = 3;
            // The pooling is the same as in aproximationAxis_6. The fit here gets channel 8
            // instead of channel 4 as its third list.
            for (int j = 0; j < visibleOfGraph.Count; j++)
            {
                if (visibleOfGraph.ElementAt(j) == true)
                {
                    approxForCalculed.approxTemp1.AddRange(saveAxisLists[j][2]._value);
                    approxForCalculed.approxTemp2.AddRange(saveAxisLists[j][10]._value);
                    approxForCalculed.approxFreq.AddRange(saveAxisLists[j][4]._value);
                    approxForCalculed.approxTic.AddRange(saveAxisLists[j][8]._value);
                }
            }
            int sizeOfAxis = approxForCalculed.approxTemp1.Count;
            A3 = ApproxCoef_3(approxForCalculed.approxTemp1, approxForCalculed.approxTemp2, approxForCalculed.approxTic, sizeOfAxis);
            aproxEvent_3.Invoke(this, new ModelEventAprox_3(A3, countOfCoefficients));
            newPoint.Clear();
            // The plane a0 + a1·x + a2·y is evaluated per pooled sample. For example, A3 = {1,2,3}
            // at x = 1, y = 2 gives 9.
            for (int k = approxForCalculed.approxTemp1.Count, j = 0; j < k; j++)
            {
                newPoint.Add(A3[0] + A3[1] * approxForCalculed.approxTemp1[j] + A3[2] * approxForCalculed.approxTemp2[j]);
            }
        }

        public void aproximationPressure(int numberFile)
        {
            // Channel 3 of the chosen file is squared sample by sample.
            List<double> squarePressure = new List<double>();
            foreach (double pr in saveAxisLists[numberFile][3]._value)
            {
                squarePressure.Add(Math.Pow(pr, 2));
            }
            // The squared and raw channel 3 are passed as the two inputs and channel 4 as the
            // third list. Evaluated as in aproximationAxis_3, the coefficients form a0 + a1·p² +
            // a2·p, a quadratic in channel 3.
            PressureCoeff = ApproxCoef_3(squarePressure, saveAxisLists[numberFile][3]._value, saveAxisLists[numberFile][4]._value, saveAxisLists[numberFile][3]._value.Count);
            // проходит по давлению с выхода
            List<List<double>> listSortPressure = SortAlgorithm(saveAxisLists[numberFile][3]._value, saveAxisLists[numberFile][8]._value, "pressure"); //давление выхода
            // проходит по давлению с входа
            List<List<double>> listSortPressureInput = SortAlgorithm(saveAxisLists[numberFile][12]._value, saveAxisLists[numberFile][8]._value, "pressure"); //давление входа

            // The returned index selects the reference value from the sorted channel 8 list, as
            // it was before normalization.
            List<double> ticBeforeNormalization = new List<double>(listSortPressure[1]);
            indexAveragePressure = normalizationTicForPressure(listSortPressure.ElementAt(0), listSortPressure.ElementAt(1));

            sPressureZero = ticBeforeNormalization[indexAveragePressure];
            #region Таблица для Давл-тик

            // Each row pairs a sorted channel 3 value with the channel 8 value from the same sort,
            // both stored as text.
            DataTable pressTicDataTable = TablePressTic();
            DataRow pressTicRow = null;
            for (int i = 0; i < listSortPressure.ElementAt(0).Count; i++)
            {
                pressTicRow = pressTicDataTable.NewRow();
                pressTicRow["press"] = listSortPressure.ElementAt(0).ElementAt(i).ToString();
                pressTicRow["tic"] = listSortPressure.ElementAt(1).ElementAt(i).ToString();
                pressTicDataTable.Rows.Add(pressTicRow);
            }
            #endregion
            #region Таблица для Давл-АЦП
            DataTable pressADCDataTable = TablePressADC();
            DataRow pressADCRow = null;
            // Row i pairs the output-pressure sort with row i of the input-pressure sort. The
            // bound comes from the output list, so the input list must be at least as long.
            for (int i = 0; i < listSortPressure.ElementAt(0).Count; i++)
            {
                pressADCRow = pressADCDataTable.NewRow();
                pressADCRow["press"] = listSortPressure.ElementAt(0).ElementAt(i).ToString();
                pressADCRow["ADC"] = listSortPressureInput.ElementAt(0).ElementAt(i).ToString();
                pressADCDataTable.Rows.Add(pressADCRow);
            }
            #endregion
            #region Таблица для Тарировки
            // Columns are removed before being re-added, because adding a second column named "x"
            // or "y" to a DataTable throws.
            pressureTar.Columns.Clear();
            pressureTar.Rows.Clear();
            pressureTar.Clear();
            DataRow pressureTarRow = null;
            DataColumn pressX = new DataColumn("x", typeof(double));
            DataColumn pressY = new DataColumn("y", typeof(double));
            pressureTar.Columns.Add(pressX);
            pressureTar.Columns.Add(pressY);
            
            for (int i = 0; i < listSortPressure.ElementAt(0).Count; i++)
            {
                pressureTarRow = pressureTar.NewRow();
                // Unlike the text tables, these cells hold doubles: x is the sorted channel 12
                // value and y the sorted channel 3 value.
                pressureTarRow["x"] = listSortPressureInput.ElementAt(0).ElementAt(i);
                pressureTarRow["y"] = listSortPressure.ElementAt(0).ElementAt(i);
                pressureTar.Rows.Add(pressureTarRow);
            }
            #endregion
            #region Таблица для Ротаметров
            rotateTar.Columns.Clear();
            rotateTar.Rows.Clear();
            rotateTar.Clear();
            DataRow rotateRow = null;
            DataColumn rotateX = new DataColumn("x", typeof(double));
            DataColumn rotateY = new DataColumn("y", typeof(double));
            rotateTar.Columns.Add(rotateX);
            rotateTar.Columns.Add(rotateY);
            // The rotameter table takes its x values from sorted channel 3 and its y values from
            // the matching channel 8 values.
            for (int i = 0; i < listSortPressure.ElementAt(0).Count; i++)
            {
                rotateRow = rotateTar.NewRow();
                rotateRow["x"] = listSortPressure.ElementAt(0).ElementAt(i);
                rotateRow["y"] = listSortPressure.ElementAt(1).ElementAt(i);
                rotateTar.Rows.Add(rotateRow);
            }
            #endregion

            // The two text tables and the coefficients go to the observer, while pressureTar and
            // rotateTar stay on the model.
            aproxPressureEvent.Invoke(this, new ModelEventPressureAprox(pressTicDataTable, pressADCDataTable, PressureCoeff));
        }
    }
}
