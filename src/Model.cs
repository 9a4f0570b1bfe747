/*
 * Loads two binary recording formats into the shared static channel list axisList and prepares
 * them for plotting with ZedGraph. readRptFile parses three things in order: 80-byte step records,
 * a start/stop time pair with 320-byte channel records, and blocks of 16-byte time/value pairs.
 * readRpt2File parses a fixed header and 69-byte channel records, then a stream of time-stamped
 * records whose bitmask says which channels carry a value. Both readers trim channels to the
 * common length from minScaleOfMassive, thin any channel above 10000 samples into filtredArrlist,
 * and set the shared numOfFilter, filterOfMassives, zoomFilter and doubleClickCheck fields.
 * fillData then equalises lengths, appends each channel's bounds, name, colour and thinned points
 * to the parallel ...F lists, and stores a snapshot in saveAxisLists, optionally with two zero
 * channels.
 */
using ZedGraph;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;

namespace CoefficientsCalculation
{
    public partial class Model : IModel
    {
        /// <summary>
        /// Чтение .rpt файлов
        /// </summary>
        public void readRptFile(string fileName)
        {
            // Channels from this file are appended after the sumOfReadAxis entries already in
            // axisList, and every index into them below is offset by sumOfReadAxis, so the code
            // relies on axisList holding exactly that many entries on entry. The stopwatch only
            // feeds a console message.
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            ReadFile readFile = new ReadFile(fileName);
            try
            {
                // The Int32 at offset 0 is the number of 80-byte step records, which follow from
                // offset 4.
                int stepMassive = BitConverter.ToInt32(readFile.byteArray, 0);
                int startPoint = 0;

                if (stepMassive > 0)
                {
                    int startPointStart = 13;
                    int startPointDate = 4;
                    int[] lenghtName = new int[stepMassive];
                    for (int i = 0; i < stepMassive; i++)
                    {
                        Step step = new Step();
                        // Step record i starts at 4 + 80*i, with an 8-byte date first, a one-byte
                        // name length at +8 and the windows-1251 name from +9. For i = 2 the date
                        // is at 164, the length byte at 172 and the name starts at 173.
                        startPointStart = 13 + (80 * i);
                        startPointDate = 4 + (80 * i);
                        lenghtName[i] = readFile.byteArray[12 + i * 80];                        
                        // sumStep gets the record count from offset 0, so every step in the file
                        // carries the same total.
                        step.sumStep = BitConverter.ToInt32(readFile.byteArray, 0);
                        step.dateTimeStep = BitConverter.ToDouble(readFile.byteArray, startPointDate);
                        step.nameStep = System.Text.Encoding.GetEncoding("windows-1251").GetString(readFile.byteArray, startPointStart, lenghtName[i]);
                        stepList.Add(step);
                    }
                    // The block after the steps begins right after the last step record, e.g. 3
                    // steps give 3*80 + 4 = 244.
                    startPoint = stepMassive * 80 + 4;
                    Console.WriteLine("X = {0}", startPoint);
                }
                else
                {
                    // With a step count of 0 this gives 4, the same offset the formula above would
                    // give.
                    startPoint = stepMassive + 4;
                    Console.WriteLine("X = {0}", startPoint);
                }

                DataTimeRecord dtr = new DataTimeRecord();
                // The block holds a start double, a stop double and, at +16, the Int32 channel
                // count.
                dtr.dateTimeStart = BitConverter.ToDouble(readFile.byteArray, startPoint);
                dtr.dateTimeStop = BitConverter.ToDouble(readFile.byteArray, startPoint + 8);
                dtrList.Add(dtr);

                int sumAxisTest = BitConverter.ToInt32(readFile.byteArray, startPoint + 16);                                
                int[] lenghtName1 = new int[sumAxisTest];
                int[] lenghtName2 = new int[sumAxisTest];
                int[] sumPoints = new int[sumAxisTest];
                int startPointInt = 0;
                int startPointBy = 0;
                int startPointColor = 0;
                int startPointMin = 0;
                int startPointMax = 0;
                int startPointSum = 0;
                int startPointPointer = 0;
                int q;
                for (q = 0; q < sumAxisTest; q++)
                {
                    Axis axis = new Axis();
                    // Every channel gets the same channel count read at startPoint + 16.
                    axis.sumAxis = BitConverter.ToInt32(readFile.byteArray, startPoint + 16);

                    // Channel record q is 320 bytes and starts at startPoint + 20 + q*320.
                    // Relative to that start, the name length byte is at 0 and the name at 1, and
                    // the unit length byte at 256 and the unit at 257. The colour Int32 is at 292,
                    // the min and max doubles at 296 and 304, the point count at 312 and the
                    // pointer at 316, so the record ends exactly at 320.
                    startPointInt = startPoint + 21 + q * 320;
                    lenghtName1[q] = readFile.byteArray[startPoint + 20 + q * 320];

                    startPointBy = startPoint + 277 + q * 320;
                    lenghtName2[q] = readFile.byteArray[startPoint + 276 + q * 320];

                    startPointColor = startPoint + 312 + q * 320;
                    startPointMin = startPoint + 316 + q * 320;
                    startPointMax = startPoint + 324 + q * 320;
                    startPointSum = startPoint + 332 + q * 320;
                    startPointPointer = startPoint + 336 + q * 320;

                    axis.name = System.Text.Encoding.GetEncoding("windows-1251").GetString(readFile.byteArray, startPointInt, lenghtName1[q]);
                    axis.unitMeasure = System.Text.Encoding.GetEncoding("windows-1251").GetString(readFile.byteArray, startPointBy, lenghtName2[q]);
                    axis.color = BitConverter.ToInt32(readFile.byteArray, startPointColor);
                    axis.min = BitConverter.ToDouble(readFile.byteArray, startPointMin);
                    axis.max = BitConverter.ToDouble(readFile.byteArray, startPointMax);
                    axis.pointer = BitConverter.ToInt32(readFile.byteArray, startPointPointer);
                    axis.sumPoints = BitConverter.ToInt32(readFile.byteArray, startPointSum);
                    // sumPoints keeps each channel's count apart from the Axis objects because the
                    // sample offsets below are laid out from it.
                    sumPoints[q] = BitConverter.ToInt32(readFile.byteArray, startPointSum);

                    axisList.Add(axis);
                }

                // The sample area starts right after the last channel record's pointer field.
                int msitPoint = startPointPointer + 4;

                List<List<int>> initialMassive = new List<List<int>>();
                List<List<int>> maxIndex = new List<List<int>>();
                int longestSizeMassive = 0;
                int nextInitialStep = msitPoint;
                int nextMaxStep = msitPoint + 8;
                int p;
                // longestSizeMassive ends as the index of the last channel with a nonzero count,
                // not the one with most points; empty channels borrow its timestamps below.
                for (p = 0; p < sumAxisTest; p++)
                {
                    if (sumPoints[p] != 0)
                    {
                        longestSizeMassive = p;
                    }
                }
                int s;
                // Samples are 16-byte pairs of a time double followed by a value double, with each
                // non-empty channel's pairs stored back to back in channel order. Example: with
                // the sample area at M, a channel with 3 points has times at M, M+16, M+32 and
                // values at M+8, M+24, M+40, and the next non-empty channel starts at M+48.
                for (s = 0; s < sumAxisTest; s++)
                {
                    if (sumPoints[s] != 0)
                    {
                        initialMassive.Add(new List<int>());
                        maxIndex.Add(new List<int>());

                        initialMassive[s].Add(nextInitialStep);
                        maxIndex[s].Add(nextMaxStep);
                        int w;
                        for (w = 1; w < sumPoints[s]; w++)
                        {
                            initialMassive[s].Add(initialMassive[s][w - 1] + 16);
                            maxIndex[s].Add(maxIndex[s][w - 1] + 16);
                        }
                        nextInitialStep = initialMassive[s][sumPoints[s] - 1] + 16;
                        nextMaxStep = maxIndex[s][sumPoints[s] - 1] + 16;
                    }
                    else
                    {
                        // Empty channels still get empty offset lists so list index s stays
                        // aligned with channel s.
                        initialMassive.Add(new List<int>());
                        maxIndex.Add(new List<int>());
                    }
                }
                int j;
                // Non-empty channels are filled from their own offsets. Empty channels get channel
                // longestSizeMassive's timestamps with zero values, so every channel of the file
                // has points unless all of them are empty.
                for (j = sumOfReadAxis; j < sumAxisTest + sumOfReadAxis; j++)
                {
                    if (sumPoints[j - sumOfReadAxis] != 0)
                    {
                        int i;
                        for (i = 0; i < sumPoints[j - sumOfReadAxis]; i++)
                        {
                            axisList.ElementAt(j).datetime.Add(BitConverter.ToDouble(readFile.byteArray, initialMassive[j - sumOfReadAxis][i]));
                            axisList.ElementAt(j)._value.Add(BitConverter.ToDouble(readFile.byteArray, maxIndex[j - sumOfReadAxis][i]));
                        }
                    }
                    else
                    {
                        int i;
                        for (i = 0; i < sumPoints[longestSizeMassive]; i++)
                        {
                            axisList.ElementAt(j).datetime.Add(BitConverter.ToDouble(readFile.byteArray, initialMassive[longestSizeMassive][i]));
                            axisList.ElementAt(j)._value.Add(0);
                        }
                    }
                }
                int f;
                for (f = sumOfReadAxis; f < sumAxisTest + sumOfReadAxis; f++)
                {
                    // Max and Min throw on an empty list, and that exception ends the read through
                    // the catch below. The middle halves each bound before adding so that max +
                    // min cannot overflow the double range.
                    axisList.ElementAt(f).maxOfAxis = axisList[f]._value.Max();
                    axisList.ElementAt(f).minOfAxis = axisList[f]._value.Min();
                    axisList.ElementAt(f).middleOfAxis = axisList[f]._value.Max() / 2 + axisList[f]._value.Min() / 2;
                    // A flat channel would give a zero-height range. Its max is set one unit above
                    // its min so that scaling never divides by zero.
                    if (axisList[f].maxOfAxis == axisList[f].minOfAxis)
                        axisList[f].maxOfAxis = axisList[f].minOfAxis + 1;
                    // The start bounds keep the initial range and get the same one-unit bump for a
                    // flat channel.
                    axisList[f].startMaxValue = axisList[f]._value.Max();
                    axisList[f].startMinValue = axisList[f]._value.Min();
                    if (axisList[f].startMaxValue == axisList[f].startMinValue)
                        axisList[f].startMaxValue = axisList[f].startMinValue + 1;
                }

                Console.WriteLine("Конец файла  = {0}", readFile.byteArray.Length);
                stopWatch.Stop();
                Console.WriteLine("Время исполнения кода: {0} миллисекунд", stopWatch.ElapsedMilliseconds);
                List<List<double>> listOfDouble = new List<List<double>>();
                int startScaleMassive = 0;
                // The common length is the smallest nonzero sumPoints over all of axisList,
                // including channels from earlier reads. It is kept in minScaleOfAxisMassive for
                // fillData.
                int endScaleMassive = minScaleOfMassive();
                minScaleOfAxisMassive = endScaleMassive;
                int u;
                // Longer channels lose entries from the front, so the last endScaleMassive samples
                // remain. For example, 12000 points with a length of 10000 drop the first 2000.
                // sumPoints is not changed.
                for (u = sumOfReadAxis; u < axisList.Count; u++) {
                    if (axisList[u].datetime.Count > endScaleMassive)
                    {
                        axisList[u]._value.RemoveRange(0, axisList[u]._value.Count - endScaleMassive);
                        axisList[u].datetime.RemoveRange(0, axisList[u].datetime.Count - endScaleMassive);
                    }
                }
                int t;
                // listOfDouble[t] copies the first endScaleMassive values of this file's channel
                // t.
                for (t = 0; t < axisList.Count - sumOfReadAxis; t++) {
                    listOfDouble.Add(new List<double>());
                    int c;
                    for (c = startScaleMassive; c < endScaleMassive; c++) {
                        listOfDouble[t].Add(axisList[t + sumOfReadAxis]._value[c]);
                    }
                }
                int k;
                // Visibility flags are kept on axisList[0], one true per channel of this file.
                for (k = sumOfReadAxis; k < axisList.Count; k++) {
                    axisList.ElementAt(0).visibleOfAxis.Add(true);
                }
                int o;
                for (o = sumOfReadAxis; o < axisList.Count; o++) {
                    List<double> startArray = new List<double>();
                    List<double> valueArray = new List<double>();
                    // These shared flags are reset for every channel, so only their last values
                    // remain.
                    filterOfMassives = true;
                    zoomFilter = false;
                    doubleClickCheck = false;
                    // Above 10000 samples every numOfFilter-th sample is kept, where numOfFilter =
                    // endScaleMassive / 10000 in integer division. Example: 25000 samples give a
                    // stride of 2 and 12500 points (indices 0, 2, …, 24998), while 19999 samples
                    // give a stride of 1 and keep all. Only filtredArrlist is built by this
                    // reader.
                    if (endScaleMassive > 10000) {
                        numOfFilter = endScaleMassive / 10000;
                        int n;
                        for (n = startScaleMassive; n < endScaleMassive; n += numOfFilter) {
                            startArray.Add(axisList[o].datetime[n]);
                            valueArray.Add(listOfDouble[o - sumOfReadAxis][n]);
                        }
                        axisList[o].filtredArrlist = new PointPairList(startArray.ToArray(), valueArray.ToArray());
                    }
                    else {
                        // At 10000 samples or fewer, every sample is kept with a stride of 1.
                        numOfFilter = 1;
                        int m;
                        for (m = startScaleMassive; m < endScaleMassive; m++) {
                            startArray.Add(axisList[o].datetime[m]);
                            valueArray.Add(listOfDouble[o - sumOfReadAxis][m]);
                        }
                        axisList[o].filtredArrlist = new PointPairList(startArray.ToArray(), valueArray.ToArray());
                    }
                }
            }
            catch (IOException e)
            {
                // Errors are only printed; steps, the time record and channels added before the
                // failure stay in stepList, dtrList and axisList.
                Console.WriteLine(e.Message);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Чтение .rpt2 файлов
        /// </summary>
        public void readRpt2File(string fileName)
        {
            // The whole file is read into memory, then the header is parsed and the body records
            // are decoded. New channels are appended to axisList, but several later loops here run
            // over all of axisList from index 0.
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            try
            {
                System.IO.FileStream fileStreamRpt2 = new System.IO.FileStream(fileName, FileMode.Open, FileAccess.Read);
                BinaryReader binaryReaderRpt2 = new BinaryReader(fileStreamRpt2, System.Text.Encoding.GetEncoding("windows-1251"));
                byte[] bytearray = new byte[fileStreamRpt2.Length];
                int numBytesToRead = (int)fileStreamRpt2.Length;
                int numBytesRead = 0;
                // Read may return fewer bytes than asked, so the loop keeps reading until the
                // buffer is full or a read returns 0 at end of stream.
                while (numBytesToRead > 0)
                {
                    int n = binaryReaderRpt2.Read(bytearray, numBytesRead, numBytesToRead);
                    if (n == 0)
                    {
                        break;
                    }
                    numBytesRead += n;
                    numBytesToRead -= n;
                }
                fileStreamRpt2.Close();

                string filename;
                // Each header string is a length byte followed by that many windows-1251 bytes:
                // the file name at 0/1, the path at 16/17 and the statement at 36/37.
                int byteFilename = bytearray[0];
                filename = System.Text.Encoding.GetEncoding("windows-1251").GetString(bytearray, 1, byteFilename);
                Console.WriteLine(filename);

                int bytePath = bytearray[16];

                string path;
                path = System.Text.Encoding.GetEncoding("windows-1251").GetString(bytearray, 17, bytePath);
                Console.WriteLine(path);

                string statement;
                int byteStatement = bytearray[36];
                statement = System.Text.Encoding.GetEncoding("windows-1251").GetString(bytearray, 37, byteStatement);
                Console.WriteLine(statement);

                // The double at 292 is an OLE Automation date, as FromOADate shows, and later
                // becomes the record's start time.
                double dateTime = BitConverter.ToDouble(bytearray, 292);
                DateTime df = DateTime.FromOADate(BitConverter.ToDouble(bytearray, 292));
                Console.WriteLine(dateTime);
                Console.WriteLine(df);

                // The channel count is a single byte, so a file holds 0 to 255 channels.
                byte sumAxis = bytearray[300];
                Console.WriteLine(sumAxis);

                string[] nameOfAxis = new string[sumAxis];
                uint[] colorOfAxis = new uint[sumAxis];
                int[] lenghtOfAxis = new int[sumAxis];
                int[] endPointaxis = new int[sumAxis];
                int[] startPointaxis = new int[sumAxis];
                int i;
                for (i = 0; i < sumAxis; i++)
                {
                    // Channel record i is 69 bytes starting at 301 + 69*i: a length byte, the name
                    // from 302 + 69*i and a UInt32 colour at 366 + 69*i. For i = 1 these are 370,
                    // 371 and 435.
                    endPointaxis[i] = 366 + i * 69;
                    startPointaxis[i] = 302 + i * 69;
                    lenghtOfAxis[i] = bytearray[301 + i * 69];
                    nameOfAxis[i] = System.Text.Encoding.GetEncoding("windows-1251").GetString(bytearray, startPointaxis[i], lenghtOfAxis[i]);
                    colorOfAxis[i] = BitConverter.ToUInt32(bytearray, endPointaxis[i]);
                    Console.WriteLine(nameOfAxis[i]);
                    Console.WriteLine(colorOfAxis[i]);
                }
                int j;
                for (j = 0; j < sumAxis; j++)
                {
                    Axis axis = new Axis();
                    axisList.Add(axis);
                }


                // The body starts after the last colour, at 366 + 69*(n−1) + 4 = 301 + 69*n, which
                // also equals u; 2 channels give 439 for both. With 0 channels, index −1 throws
                // and the catch ends the read.
                int startPointBody = endPointaxis[sumAxis - 1] + 4;
                int u = 301 + sumAxis * 69;
                Console.WriteLine("X = {0} Y = {1}", startPointBody, u);
                List<string> list = new List<string>();

                int currentIndex = startPointBody;
                // Each body record has a time double and a UInt32 mask. Mask 0 marks a 256-byte
                // text record, which is collected in list. Otherwise each set bit j, lowest first,
                // means an Int32 sample for channel j follows; it is converted by eDataToFloat and
                // stored with the record's time. Example: with 3 channels, mask 5 (binary 101)
                // feeds channels 0 and 2, and the record takes 8 + 4 + 2*4 = 20 bytes. Bits at or
                // above sumAxis are never read.
                while (currentIndex < bytearray.Length)
                {
                    double time = BitConverter.ToDouble(bytearray, currentIndex);
                    currentIndex += 8;
                    UInt32 z = BitConverter.ToUInt32(bytearray, currentIndex);
                    currentIndex += 4;
                    if (z == 0x00000000)
                    {
                        list.Add(System.Text.Encoding.GetEncoding("windows-1251").GetString(bytearray, currentIndex, 256));
                        currentIndex += 256;
                    }
                    else if (z != 0x00000000)
                    {
                        List<int> values = new List<int>();
                        int d = 0;
                        for (j = 0; j < sumAxis; j++)
                        {
                            if ((z & 1) == 1)
                            {
                                values.Add(BitConverter.ToInt32(bytearray, currentIndex));
                                axisList.ElementAt(j)._value.Add(eDataToFloat(values[d]));
                                axisList.ElementAt(j).datetime.Add(time);
                                currentIndex += 4;
                                d++;
                            }
                            z >>= 1;
                        }
                        values.Clear();
                    }
                }
                int y;
                for (y = 0; y < sumAxis; y++)
                {
                    // sumPoints comes from the decoded count, and the bounds and flat-channel bump
                    // follow the same rule as readRptFile. The start bounds copy the already
                    // bumped values.
                    axisList.ElementAt(y).sumPoints = axisList[y]._value.Count;
                    axisList.ElementAt(y).name = nameOfAxis[y];
                    axisList.ElementAt(y).color = Convert.ToInt32(colorOfAxis[y]);
                    axisList[y].maxOfAxis = axisList[y]._value.Max();
                    axisList[y].minOfAxis = axisList[y]._value.Min();
                    axisList[y].middleOfAxis = axisList[y]._value.Max() / 2 + axisList[y]._value.Min() / 2;
                    if (axisList[y].maxOfAxis == axisList[y].minOfAxis)
                    {
                        axisList[y].maxOfAxis = axisList[y].minOfAxis + 1;
                    }
                    axisList[y].startMaxValue = axisList[y].maxOfAxis;
                    axisList[y].startMinValue = axisList[y].minOfAxis;
                }
                int x;
                // The first sumAxis/2 channels in integer division (2 of 5, for example) lose
                // their first sample and one from sumPoints. Their bounds were computed earlier
                // and still include that sample.
                for (x = 0; x < sumAxis / 2; x++)
                {
                    axisList[x]._value.RemoveAt(0);
                    axisList[x].datetime.RemoveAt(0);
                    axisList[x].sumPoints = axisList[x].sumPoints - 1;
                }
                int r;
                for (r = 0; r < sumAxis; r++)
                {
                    Console.WriteLine(axisList[r].datetime[axisList[r].sumPoints - 1]);
                }
                DataTimeRecord dtr = new DataTimeRecord();
                // The start time comes from the header date and the stop time is channel 0's last
                // timestamp.
                dtr.dateTimeStart = dateTime;
                dtr.dateTimeStop = axisList[0].datetime[axisList[0].sumPoints - 1];
                dtrList.Add(dtr);

                List<List<double>> listOfDouble = new List<List<double>>();
                int startScaleMassive = 0;
                // The common length is taken over all of axisList, and listOfDouble copies the
                // first endScaleMassive values of every channel from index 0.
                int endScaleMassive = minScaleOfMassive();
                minScaleOfAxisMassive = endScaleMassive;
                int q;
                for (q = 0; q < axisList.Count; q++) {
                    listOfDouble.Add(new List<double>());
                    int l;
                    for (l = startScaleMassive; l < endScaleMassive; l++) {
                        listOfDouble[q].Add(axisList[q]._value[l]);
                    }
                }
                int k;
                // This trim cuts from the end, keeping the first endScaleMassive samples, whereas
                // readRptFile keeps the last ones. sumPoints is not changed.
                for (k = 0; k < axisList.Count; k++) {
                    if (axisList[k].datetime.Count > endScaleMassive)
                    {
                        axisList[k]._value.RemoveRange(endScaleMassive, axisList[k]._value.Count - endScaleMassive);
                        axisList[k].datetime.RemoveRange(endScaleMassive, axisList[k].datetime.Count - endScaleMassive);
                    }
                }
                int w;
                // For each channel, Arrlist pairs the trimmed timestamps with all copied values.
                // filtredArrlist gets the thinned points under the same stride rule as
                // readRptFile, where 25000 samples give a stride of 2 and 12500 points.
                for (w = 0; w < axisList.Count; w++) {
                    List<double> axisMassive = new List<double>();
                    List<double> valueMassive = new List<double>();
                    List<double> filtredAxisMassive = new List<double>();
                    List<double> filtretValueMassive = new List<double>();
                    int t;
                    for (t = startScaleMassive; t < endScaleMassive; t++)
                    {
                        axisMassive.Add(t);
                        valueMassive.Add(listOfDouble[w][t]);
                    }
                    filterOfMassives = true;
                    zoomFilter = false;
                    doubleClickCheck = false;
                    if (endScaleMassive > 10000)
                    {
                        numOfFilter = endScaleMassive / 10000;
                        int n;
                        for (n = startScaleMassive; n < endScaleMassive; n += numOfFilter)
                        {
                            filtredAxisMassive.Add(axisList[w].datetime[n]);
                            filtretValueMassive.Add(listOfDouble[w][n]);
                        }
                        axisList[w].Arrlist = new PointPairList(axisList[w].datetime.ToArray(), valueMassive.ToArray());
                        axisList[w].filtredArrlist = new PointPairList(filtredAxisMassive.ToArray(), filtretValueMassive.ToArray());
                    }
                    else
                    {
                        numOfFilter = 1;
                        int m;
                        for (m = startScaleMassive; m < endScaleMassive; m++)
                        {
                            filtredAxisMassive.Add(axisList[w].datetime[m]);
                            filtretValueMassive.Add(listOfDouble[w][m]);
                        }
                        axisList[w].Arrlist = new PointPairList(axisList[w].datetime.ToArray(), valueMassive.ToArray());
                        axisList[w].filtredArrlist = new PointPairList(filtredAxisMassive.ToArray(), filtretValueMassive.ToArray());
                    }
                }
                int b;
                // One visibility flag per entry of axisList is added on axisList[0], counting
                // channels from earlier reads as well.
                for (b = 0; b < axisList.Count; b++)
                {
                    axisList.ElementAt(0).visibleOfAxis.Add(true);
                }
                // colorsOfAxis needs colorsList to be at least as long as axisList. After it, the
                // ...F lists get entries only for channels from sumOfReadAxis onward.
                colorsOfAxis();
                int v;
                for (v = sumOfReadAxis; v < axisList.Count; v++) {
                    maxListF.Add(axisList[v].maxOfAxis);
                    minListF.Add(axisList[v].minOfAxis);
                    middleListF.Add(axisList[v].middleOfAxis);
                    filtredArrlistF.Add(axisList[v].filtredArrlist);
                    nameOfAxisF.Add(axisList[v].name);
                    startMaxValueF.Add(axisList[v].startMaxValue);
                    startMinValueF.Add(axisList[v].startMinValue);
                    nameOfColorF.Add(axisList[v].nameOfColor);
                }
                // With more than 8 channels a snapshot of the current channels is saved with the
                // file's filter and scale entries.
                if (axisList.Count > 8)
                {
                    // Axis fields are assigned through the list indexer, so Axis is a reference
                    // type and the snapshot holds the same objects; later changes made through
                    // axisList show in it.
                    List<Axis> axisListSave = new List<Axis>();
                    for (i = 0; i < axisList.Count; i++) {
                        axisListSave.Add(axisList[i]);
                    }
                    saveAxisLists.Add(axisListSave);
                    listOfNumFilter.Add(numOfFilter);
                    listOfMinScales.Add(endScaleMassive);
                }
                else
                {
                    listOfNumFilter.Add(numOfFilter);
                    listOfMinScales.Add(endScaleMassive);
                }
                stopWatch.Stop();
                Console.WriteLine("Время исполнения кода: {0} миллисекунд", stopWatch.ElapsedMilliseconds);
            }
            catch (IOException e)
            {
                Console.WriteLine(e.Message);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Вычисления коэффициентов
        /// </summary>
        public void fillData()
        {
            // Colours are applied first, then lengths are equalised and one entry per channel of
            // axisList is appended to each ...F list. A snapshot is stored, and reCalcGraphCheck
            // can add two zero channels to it.
            colorsOfAxis();
            List<int> minListsSizeDateTime = new List<int>();
            List<int> minListsSizePointPair = new List<int>();
            for (int i = 0; i < axisList.Count; i++)
            {
                minListsSizeDateTime.Add(axisList.ElementAt(i)._value.Count);
                minListsSizePointPair.Add(axisList.ElementAt(i).filtredArrlist.Count);
            }

            // If any channel has more samples than minScaleOfAxisMassive, every channel is cut to
            // that length and gets it as sumPoints. Thinned lists are cut to the shortest thinned
            // count: counts of 10000 and 10500 both become 10000.
            if (minListsSizeDateTime.Exists(minScale => minScale > minScaleOfAxisMassive))
            {
                int minscale = minListsSizePointPair.Min();

                int i;
                for (i = 0; i < axisList.Count; i++)
                {
                    int beforeChanged = axisList.ElementAt(i)._value.Count;
                    axisList.ElementAt(i)._value.RemoveRange(minScaleOfAxisMassive, beforeChanged - minScaleOfAxisMassive);
                    axisList.ElementAt(i).datetime.RemoveRange(minScaleOfAxisMassive, beforeChanged - minScaleOfAxisMassive);
                    axisList.ElementAt(i).sumPoints = minScaleOfAxisMassive;
                    if (axisList.ElementAt(i).filtredArrlist.Count != minscale)
                    {
                        axisList.ElementAt(i).filtredArrlist.RemoveRange(minscale, axisList.ElementAt(i).filtredArrlist.Count - minscale);
                    }
                }
            }
            int j;
            for (j = 0; j < axisList.Count; j++)
            {
                // The ...F lists are parallel, so an index added in this loop refers to the same
                // channel in each of them.
                maxListF.Add(axisList[j].maxOfAxis);
                minListF.Add(axisList[j].minOfAxis);
                middleListF.Add(axisList[j].middleOfAxis);
                filtredArrlistF.Add(axisList[j].filtredArrlist);
                nameOfAxisF.Add(axisList[j].name);
                startMaxValueF.Add(axisList[j].startMaxValue);
                startMinValueF.Add(axisList[j].startMinValue);
                nameOfColorF.Add(axisList[j].nameOfColor);
            }
            // Both branches do the same thing, so saveAxisLists, listOfNumFilter and
            // listOfMinScales each gain one entry here.
            if (axisList.Count > 8)
            {
                List<Axis> axisListSave = new List<Axis>();
                int s;
                for (s = 0; s < axisList.Count; s++)
                {
                    axisListSave.Add(axisList[s]);
                }
                saveAxisLists.Add(axisListSave);
                listOfNumFilter.Add(numOfFilter);
                listOfMinScales.Add(minScaleOfAxisMassive);
            }
            else
            {
                List<Axis> axisListSave = new List<Axis>();
                int b;
                for (b = 0; b < axisList.Count; b++)
                {
                    axisListSave.Add(axisList[b]);
                }
                saveAxisLists.Add(axisListSave);
                listOfNumFilter.Add(numOfFilter);
                listOfMinScales.Add(minScaleOfAxisMassive);
            }
            // A zero-valued channel is appended to the latest snapshot with timestamps copied from
            // its channel 0, thinned with the stride at listOfNumFilter[saveAxisCount]. Its name
            // and unit come from the same index in the first snapshot, saveAxisLists[0], and it
            // gets colorDensity and a fixed 0..1 range. axisList only gains a blank Axis, which
            // keeps its count in step with colorsList for later colorsOfAxis calls.
            if (reCalcGraphCheck == true)
            {
                int saveAxisCount = saveAxisLists.Count() - 1;
                saveAxisLists[saveAxisCount].Add(new Axis());
                int index = saveAxisLists[saveAxisCount].Count() - 1;
                List<double> listStart = new List<double>();
                List<double> listValue = new List<double>();
                int q;
                for (q = 0; q < saveAxisLists[saveAxisCount][0]._value.Count; q++)
                {
                    saveAxisLists[saveAxisCount][index]._value.Add(0);
                    saveAxisLists[saveAxisCount][index].datetime.Add(saveAxisLists[saveAxisCount][0].datetime[q]);
                }
                // Example: 25000 samples with a stored stride of 2 give 12500 thinned points, all
                // with value 0.
                for(int i = 0; i < saveAxisLists[saveAxisCount][0]._value.Count; i+= listOfNumFilter[saveAxisCount])
                {
                    listStart.Add(saveAxisLists[saveAxisCount][index].datetime[i]);
                    listValue.Add(saveAxisLists[saveAxisCount][index]._value[i]);
                }
                saveAxisLists[saveAxisCount][index].filtredArrlist = new PointPairList(listStart.ToArray(), listValue.ToArray());
                saveAxisLists[saveAxisCount][index].sumPoints = saveAxisLists[saveAxisCount][0]._value.Count;
                saveAxisLists[saveAxisCount][index].name = saveAxisLists[0][index].name;
                saveAxisLists[saveAxisCount][index].nameOfColor = colorDensity;
                saveAxisLists[saveAxisCount][index].unitMeasure = saveAxisLists[0][index].unitMeasure;
                saveAxisLists[saveAxisCount][0].visibleOfAxis.Add(true);
                saveAxisLists[saveAxisCount][index].maxOfAxis = 1;
                saveAxisLists[saveAxisCount][index].minOfAxis = 0;
                saveAxisLists[saveAxisCount][index].middleOfAxis = 0;
                saveAxisLists[saveAxisCount][index].startMaxValue = 1;
                saveAxisLists[saveAxisCount][index].startMinValue = 0;
                axisList.Add(new Axis());
                // The ...F lists get 0 for all three bounds but 1 and 0 as start values, matching
                // the snapshot channel's start range.
                maxListF.Add(0);
                minListF.Add(0);
                middleListF.Add(0);
                colorsList.Add(colorDensity);
                filtredArrlistF.Add(saveAxisLists[saveAxisCount][index].filtredArrlist);
                nameOfColorF.Add(saveAxisLists[saveAxisCount][index].nameOfColor);
                nameOfAxisF.Add(saveAxisLists[saveAxisCount][index].name);
                startMaxValueF.Add(saveAxisLists[saveAxisCount][index].startMaxValue);
                startMinValueF.Add(saveAxisLists[saveAxisCount][index].startMinValue);
            }
            // A second zero channel follows the same steps with colorRate. Its index is one past
            // the density channel's, so its name and unit come from the next slot of
            // saveAxisLists[0].
            if (reCalcGraphCheck == true)
            {
                int saveAxisCount = saveAxisLists.Count() - 1;
                saveAxisLists[saveAxisCount].Add(new Axis());
                int index = saveAxisLists[saveAxisCount].Count() - 1;
                List<double> listStart = new List<double>();
                List<double> listValue = new List<double>();
                int q;
                for (q = 0; q < saveAxisLists[saveAxisCount][0]._value.Count; q++)
                {
                    saveAxisLists[saveAxisCount][index]._value.Add(0);
                    saveAxisLists[saveAxisCount][index].datetime.Add(saveAxisLists[saveAxisCount][0].datetime[q]);
                }
                for (int i = 0; i < saveAxisLists[saveAxisCount][0]._value.Count; i += listOfNumFilter[saveAxisCount])
                {
                    listStart.Add(saveAxisLists[saveAxisCount][index].datetime[i]);
                    listValue.Add(saveAxisLists[saveAxisCount][index]._value[i]);
                }
                saveAxisLists[saveAxisCount][index].filtredArrlist = new PointPairList(listStart.ToArray(), listValue.ToArray());
                saveAxisLists[saveAxisCount][index].sumPoints = saveAxisLists[saveAxisCount][0]._value.Count;
                saveAxisLists[saveAxisCount][index].name = saveAxisLists[0][index].name;
                saveAxisLists[saveAxisCount][index].nameOfColor = colorRate;
                saveAxisLists[saveAxisCount][index].unitMeasure = saveAxisLists[0][index].unitMeasure;
                saveAxisLists[saveAxisCount][0].visibleOfAxis.Add(true);
                saveAxisLists[saveAxisCount][index].maxOfAxis = 1;
                saveAxisLists[saveAxisCount][index].minOfAxis = 0;
                saveAxisLists[saveAxisCount][index].middleOfAxis = 0;
                saveAxisLists[saveAxisCount][index].startMaxValue = 1;
                saveAxisLists[saveAxisCount][index].startMinValue = 0;
                axisList.Add(new Axis());
                maxListF.Add(0);
                minListF.Add(0);
                middleListF.Add(0);
                colorsList.Add(colorRate);
                filtredArrlistF.Add(saveAxisLists[saveAxisCount][index].filtredArrlist);
                nameOfColorF.Add(saveAxisLists[saveAxisCount][index].nameOfColor);
                nameOfAxisF.Add(saveAxisLists[saveAxisCount][index].name);
                startMaxValueF.Add(saveAxisLists[saveAxisCount][index].startMaxValue);
                startMinValueF.Add(saveAxisLists[saveAxisCount][index].startMinValue);
            }
        }

        /// <summary>
        /// Минимальный размер осей
        /// </summary>
        public static int minScaleOfMassive()
        {
            // Starts from channel 0's count. A later channel replaces it if its count is nonzero
            // and smaller, or if the count so far is 0, so empty channels never set the common
            // length to 0 unless every channel is empty.
            int min = axisList[0].sumPoints;
            // Example: counts [0, 500, 300] move min from 0 to 500 and then to 300, so 300 is
            // returned, and all-zero counts return 0. An empty axisList throws at axisList[0].
            int i;
            for (i = 1; i < axisList.Count; i++)
            {
                if ((axisList[i].sumPoints < min || min == 0) && axisList[i].sumPoints != 0)
                    min = axisList[i].sumPoints;
            }
            return min;
        }

        /// <summary>
        /// Цвета осей
        /// </summary>
        public void colorsOfAxis()
        {
            // Channel i takes entry i of colorsList, so colorsList needs at least axisList.Count
            // entries or ElementAt throws.
            int i;
            for (i = 0; i < axisList.Count; i++)
                axisList[i].nameOfColor = colorsList.ElementAt(i);
        }
    }
}
