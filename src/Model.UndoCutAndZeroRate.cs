/*
 * Undoes the latest removal of data intervals from a loaded file and records a zero-rate interval
 * used to recompute the a03 coefficient. Both methods work on per-file state indexed by the file
 * number: the axis lists, the stack of removed intervals, the zero-rate borders and the minimal
 * scale length. Undoing a removal restores the stored values, recomputes the axes and clears any
 * zero-rate borders, so the borders must be chosen again afterwards. Results leave through events,
 * and failures raise the error event with code 4 or 7.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using ZedGraph;

namespace CoefficientsCalculation
{
    public partial class Model : IModel
    {
        /// <summary>
        /// Pops the most recent removal for the file, reinserts its values into every axis and
        /// recomputes the axes. It then raises the return event with the filtered lists and the
        /// time range of the data. An empty stack raises error code 4 instead.
        /// </summary>
        public void returnRemote(int numberFile)
        {
            if (removeIntervals[numberFile].Count != 0)
            {
                // Removals are undone in reverse order, the latest first.
                var returnRemote = removeIntervals[numberFile].Pop();
                // последние 2 оси добавляются, только если есть удаления
                // это связано с тем, что функция CreateXml работает с одинаковой длиной списков осей
                if (saveAxisLists[numberFile].Count != returnRemote.Count)
                {
                    // Each added entry holds zeros, copies the datetimes of the first entry and
                    // has the same left and right borders. Every axis then receives the same
                    // number of points at the same position.
                    for (int i = 0; i < 2; i++)
                    {
                        returnRemote.Add(new RemoveInterval());
                        for (int j = 0; j < returnRemote[0]._value.Count; j++)
                        {
                            returnRemote[returnRemote.Count-1]._value.Add(0);
                            returnRemote[returnRemote.Count - 1].datetime.Add(returnRemote[0].datetime[j]);
                        }
                        returnRemote[returnRemote.Count - 1].leftRemove = returnRemote[0].leftRemove;
                        returnRemote[returnRemote.Count - 1].rightRemove = returnRemote[0].rightRemove;
                    }
                }

                // возвращение удаленных значений
                for(int i=0; i< saveAxisLists[numberFile].Count; i++)
                {
                    // Values go back at the index where they were cut, which keeps them in their
                    // place in the series.
                    saveAxisLists[numberFile][i]._value.InsertRange(returnRemote[i].leftRemove,
                        returnRemote[i]._value);
                    // Datetimes are appended at the end of the list, not at the left border.
                    saveAxisLists[numberFile][i].datetime.InsertRange(saveAxisLists[numberFile][i].datetime.Count,
                        returnRemote[i].datetime);
                }

                // вычисление осей после возвращения удаленных данных   
                calculateAxis(numberFile);

                // фильтрация списков
                var filtredArrlistForMessage = new List<PointPairList>();
                var startMaxValueFor = new List<double>();
                var startMinValueFor = new List<double>();
                var maxListFor = new List<double>();
                var minListFor = new List<double>();
                for (int i=0; i< saveAxisLists[numberFile].Count; i++)
                {
                    // Only as many entries as this file has axes are taken from the recomputed
                    // lists, starting from the first.
                    filtredArrlistForMessage.Add(filtredArrlistF.ElementAt(i));
                    startMaxValueFor.Add(startMaxValueF.ElementAt(i));
                    startMinValueFor.Add(startMinValueF.ElementAt(i));
                    maxListFor.Add(maxListF.ElementAt(i));
                    minListFor.Add(minListF.ElementAt(i));
                }

                // удаление границ нулевой скорости, если к этому моменту они уже заданы  
                if (saveZeroBorders[numberFile].Count != 0)
                {
                    // The borders were indexes into the data before the values came back, so they
                    // no longer match and are dropped.
                    saveZeroBorders[numberFile].Clear();
                }

                // The time range sent runs from the first point to the point at index
                // listOfMinScales minus one of the first axis.
                returnRemoveEvent(this, new ModelEventReturnRemote(filtredArrlistForMessage, 
                    listOfMinScales[numberFile], saveAxisLists[numberFile][0].datetime[0],
                    saveAxisLists[numberFile][0].datetime[listOfMinScales[numberFile]-1], startMaxValueFor,
                    startMinValueFor, maxListFor, minListFor));
            }
            else
            {
                errorCountEvent(this, new ModelEventErrorCount(4, "returnRemote"));
            }
        } // вернуть удаление

        /// <summary>
        /// Turns a selected range into index borders and stores them. It then computes newA03 from
        /// the averages of axes 8, 2 and 10 over that range. Any exception while parsing or
        /// indexing raises error code 7.
        /// </summary>
        public void saveZeroRate(double left, double right, int numberFile)
        {
            try
            {
                // The borders are scaled by the filter factor, then the left one is floored and
                // the right one raised. For example, left 3.7 with factor 10 gives index 37, and
                // right 5.2 gives index 52.
                int x = Convert.ToInt32(Math.Floor(left * listOfNumFilter[numberFile]));
                int y = Convert.ToInt32(Math.Ceiling(right * listOfNumFilter[numberFile]));
                // The right border is clamped to the last valid index.
                if (y >= listOfMinScales[numberFile])
                {
                    y = listOfMinScales[numberFile] - 1;
                }

                // Equal borders would give an empty range, and averaging it throws, so the range
                // is widened by one point.
                if (y == x)
                {
                    y++;
                }

                // Each file keeps only one pair of borders, so a new selection replaces the old
                // one.
                saveZeroBorders[numberFile].Clear();
                saveZeroBorders[numberFile].Add(x);
                saveZeroBorders[numberFile].Add(y);

                // расчет новой а03 на основе нулевой скорости
                var indexSurface = report.File.FindIndex(el => el.Surface != null);
                // Uses A1 and A2 of the second surface of the first report entry that has
                // surfaces. GetRange leaves out the right border: with borders 37 and 52 it
                // averages the 15 points at indices 37 to 51.
                newA03[numberFile] = saveAxisLists[numberFile][8]._value.
                                        GetRange(saveZeroBorders[numberFile][0], saveZeroBorders[numberFile][1] -
                                                                            saveZeroBorders[numberFile][0])
                            .Average() -
                       double.Parse(report.File[indexSurface].Surface[1].A1) *
                       saveAxisLists[numberFile][2]._value.
                                                GetRange(saveZeroBorders[numberFile][0], saveZeroBorders[numberFile][1] -
                                                                                saveZeroBorders[numberFile][0])
                           .Average() -
                       double.Parse(report.File[indexSurface].Surface[1].A2) *
                       saveAxisLists[numberFile][10]._value.
                                                GetRange(saveZeroBorders[numberFile][0], saveZeroBorders[numberFile][1] -
                                                                                saveZeroBorders[numberFile][0])
                           .Average();
                // The event carries the datetimes at both borders, including the right one that
                // the averages left out.
                saveZeroRateEvent(this, new ModelEventSaveZeroRate(saveAxisLists[numberFile][0].datetime[saveZeroBorders[numberFile][0]],
                    saveAxisLists[numberFile][0].datetime[saveZeroBorders[numberFile][1]]));
            }
            catch
            {
                errorCountEvent(this, new ModelEventErrorCount(7));
            }
        } // метод сохранения границ о нулевой скорости в выбранном файле
    }
}
