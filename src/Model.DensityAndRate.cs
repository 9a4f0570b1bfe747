/*
 * Derives two series, density and rate, for every entry of saveAxisLists from its recorded axes,
 * from four sets of surface coefficients and from calibration tables in the report, appends them
 * as two new axes per entry and raises reCalculateEvent with the results. sortTarTables turns each
 * calibration table into one line per segment, and addDensityAndRate picks a segment for each
 * sample and inverts that line to read off the table's y. Model fields carry the shared state:
 * saveAxisLists holds the axes of each entry, maxListF, minListF and colorsList hold one entry per
 * axis of the first entry, listOfNumFilter gives each entry's thinning step and newA03 a per-entry
 * constant for the rate. Calling again with reCalcCheck true first removes the two axes added last
 * time, which keeps those lists in step with the axes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using ZedGraph;

namespace CoefficientsCalculation
{
    public partial class Model : IModel
    {
        /// <summary>
        /// Appends density first and rate second after the existing axes of each entry. When
        /// reCalcCheck is true, the last two axes of each entry are removed first, along with their
        /// scale, color and visibility entries, so a repeat call replaces the earlier result
        /// instead of stacking more axes. Nothing is computed while any saveZeroBorders list is
        /// empty, and every other failure ends in the catch below.
        /// </summary>
        public void addDensityAndRate(bool reCalcCheck)
        {
            try
            {
                // Any empty list in saveZeroBorders skips the whole computation and goes to the
                // error branch at the end.
                if (saveZeroBorders.Exists(el => el.Count == 0) == false)
                {
                    if (reCalcCheck)
                    {
                        // Two passes, one for the rate axis and one for the density axis, which
                        // were appended last in that order.
                        for (int loop = 0; loop < 2; loop++)
                        {
                            // The scale and color lists are trimmed before the axes, so the index
                            // saveAxisLists[0].Count - 1 still points at the last axis of the
                            // first entry.
                            maxListF.RemoveAt(saveAxisLists[0].Count - 1);
                            minListF.RemoveAt(saveAxisLists[0].Count - 1);
                            colorsList.RemoveAt(saveAxisLists[0].Count - 1);
                            for (int i = 0; i < saveAxisLists.Count; i++)
                            {
                                saveAxisLists[i].RemoveAt(saveAxisLists[i].Count - 1);
                                // Visibility flags are kept on each entry's first axis. After an
                                // axis is dropped, a flag left at the old last position is removed
                                // too, so there is still one flag per axis.
                                if (saveAxisLists[i][0].visibleOfAxis.Count != saveAxisLists[i].Count)
                                {
                                    saveAxisLists[i][0].visibleOfAxis.RemoveAt(saveAxisLists[i].Count);
                                }
                            }
                        }
                    }
                    // The first report element that carries surface data supplies all four
                    // coefficient sets. It must hold at least four Surface entries, and each value
                    // is parsed by double.Parse under the current culture.
                    int surfaceIndex = report.File.FindIndex(element => element.Surface != null);                    
                    // Coefficients of a quadratic in axes 2 and 10: the constant, the two linear
                    // terms, the square of axis 2 (A11), the square of axis 10 (A22) and their
                    // product (A12).
                    double[] SurfaceOne = new double[6];
                    SurfaceOne[0] = double.Parse(report.File.ElementAt(surfaceIndex).Surface[0].A0);
                    SurfaceOne[1] = double.Parse(report.File.ElementAt(surfaceIndex).Surface[0].A1);
                    SurfaceOne[2] = double.Parse(report.File.ElementAt(surfaceIndex).Surface[0].A2);
                    SurfaceOne[3] = double.Parse(report.File.ElementAt(surfaceIndex).Surface[0].A11);
                    SurfaceOne[4] = double.Parse(report.File.ElementAt(surfaceIndex).Surface[0].A22);
                    SurfaceOne[5] = double.Parse(report.File.ElementAt(surfaceIndex).Surface[0].A12);
                    // Linear and square coefficients for axis 3 in the density formula, taken from
                    // the A11 and A22 fields of Surface[2].
                    double[] SurfaceTwo = new double[2];
                    SurfaceTwo[0] = double.Parse(report.File.ElementAt(surfaceIndex).Surface[2].A11);
                    SurfaceTwo[1] = double.Parse(report.File.ElementAt(surfaceIndex).Surface[2].A22);                    
                    // Elements 1 and 2 scale axes 2 and 10 in the rate numerator, whose constant
                    // term comes from newA03 for each entry.
                    double[] SurfaceThree = new double[3];
                    SurfaceThree[0] = double.Parse(report.File.ElementAt(surfaceIndex).Surface[1].A0);
                    SurfaceThree[1] = double.Parse(report.File.ElementAt(surfaceIndex).Surface[1].A1);
                    SurfaceThree[2] = double.Parse(report.File.ElementAt(surfaceIndex).Surface[1].A2);
                    // Constant and linear terms, in axes 2 and 10, of the factor that is
                    // multiplied by axis 4 to divide the rate numerator.
                    double[] SurfaceFour = new double[3];
                    SurfaceFour[0] = double.Parse(report.File.ElementAt(surfaceIndex).Surface[3].A0);
                    SurfaceFour[1] = double.Parse(report.File.ElementAt(surfaceIndex).Surface[3].A1);
                    SurfaceFour[2] = double.Parse(report.File.ElementAt(surfaceIndex).Surface[3].A2);

                    // Per-entry thinned curves and value ranges for the two new axes, handed to
                    // reCalculateEvent at the end.
                    List<PointPairList> densityCurves = new List<PointPairList>();
                    List<PointPairList> rateCurves = new List<PointPairList>();
                    List<double> maxList = new List<double>();
                    List<double> minList = new List<double>();
                    List<double> maxList2 = new List<double>();
                    List<double> minList2 = new List<double>();
                    List<List<double>> densityTab;                    
                    List<double> densityx = new List<double>();
                    List<double> density_y = new List<double>();
                    //ОТ ПЛОТНОСТИ                           
                    double Density_0 = 0;
                    // Segment rule, used for every table below: a value under the first x gets
                    // segment 1, a value at or above the last x gets the last segment (both extend
                    // the end lines), and any other value gets the index of the first x greater
                    // than it. With x = [1.0, 1.2, 1.4], 1.3 gives segment 2 and so row 1, the
                    // line from 1.2 to 1.4. A value of 0.9 uses row 0 and 1.5 uses row 1. The
                    // search assumes the x values ascend in file order.
                    int densitySegment = 0;
                    int tarIndex = report.File.FindIndex(element => element.Path == "\\external\\density.tar");
                    foreach (var item in report.File.ElementAt(tarIndex).Point)
                    {
                        densityx.Add(double.Parse(item.X));
                        density_y.Add(double.Parse(item.Y));
                    }
                    // Row k of densityTab is the line through points k and k+1, so n points give n
                    // - 1 rows. With fewer than two points there is no row, and the lookup below
                    // throws.
                    densityTab = sortTarTables(densityx, density_y);
                    // One new axis per entry. lastCount is its index, and it gets one value for
                    // each sample of axis 0.
                    for (int i = 0; i < saveAxisLists.Count; i++)
                    {
                        saveAxisLists[i].Add(new Axis());
                        int lastCount = saveAxisLists[i].Count - 1;
                        List<double> fx = new List<double>();
                        List<double> fy = new List<double>();
                        for (int j = 0; j < saveAxisLists[i][0]._value.Count; j++)
                        {
                            // Density before calibration: the quadratic in axes 2 and 10 plus the
                            // linear and square terms in axis 3, all divided by axis 4, computed
                            // sample by sample. Each entry needs at least 17 axes, because axis 16
                            // is read for the rate below.
                            Density_0 = (SurfaceOne[0] + SurfaceOne[1] * saveAxisLists[i][2]._value[j] + SurfaceOne[2] * saveAxisLists[i][10]._value[j] +
                                    SurfaceOne[3] * saveAxisLists[i][2]._value[j] * saveAxisLists[i][2]._value[j] + SurfaceOne[4] * saveAxisLists[i][10]._value[j] *
                                    saveAxisLists[i][10]._value[j] + SurfaceOne[5] * saveAxisLists[i][2]._value[j] * saveAxisLists[i][10]._value[j] +
                                    SurfaceTwo[0] * saveAxisLists[i][3]._value[j] + SurfaceTwo[1] * saveAxisLists[i][3]._value[j] * saveAxisLists[i][3]._value[j]) /
                                    saveAxisLists[i][4]._value[j];
                            //ПОЛУЧЕННАЯ ПЛОТНОСТЬ В ТАРИРОВОЧНЫЙ
                            if (Density_0 < densityx[0])
                                densitySegment = 1;
                            else if (Density_0 >= densityx[densityx.Count - 1])
                                densitySegment = densityx.Count - 1;
                            else
                                densitySegment = densityx.FindIndex(el => Density_0 < el);
                            // This inverts the segment line to turn the computed value into the
                            // table's y; a flat segment gives its stored y.
                            saveAxisLists[i][lastCount]._value.Add(densityTab[densitySegment - 1][0] == 0 ? density_y[densitySegment - 1] : (Density_0 - densityTab[densitySegment - 1][1]) / densityTab[densitySegment - 1][0]);
                            // Timestamps are copied from axis 2, so the new axis lines up with it
                            // point for point.
                            saveAxisLists[i][lastCount].datetime.Add(saveAxisLists[i][2].datetime[j]);
                        }
                        // The thinned copy for drawing keeps every listOfNumFilter[i]-th point
                        // from index 0. For example, 10 samples with step 3 keep indices 0, 3, 6
                        // and 9.
                        int borderNumber = 0;
                        while (borderNumber < saveAxisLists[i][0]._value.Count)
                        {
                            fx.Add(saveAxisLists[i][lastCount].datetime[borderNumber]);
                            fy.Add(saveAxisLists[i][lastCount]._value[borderNumber]);
                            borderNumber += listOfNumFilter[i];
                        }
                        saveAxisLists[i][lastCount].filtredArrlist = new PointPairList(fx.ToArray(), fy.ToArray());
                        // sumPoints counts all samples, not just the thinned ones.
                        saveAxisLists[i][lastCount].sumPoints = saveAxisLists[i][lastCount]._value.Count;
                        saveAxisLists[i][lastCount].name = "Плотность1";
                        saveAxisLists[i][lastCount].nameOfColor = colorDensity;
                        saveAxisLists[i][lastCount].unitMeasure = "г/см3";
                        // Max and Min throw on an empty series, which lands in the catch.
                        saveAxisLists[i][lastCount].maxOfAxis = saveAxisLists[i][lastCount]._value.Max();
                        saveAxisLists[i][lastCount].minOfAxis = saveAxisLists[i][lastCount]._value.Min();
                        // middleOfAxis is set before the flat-range guard. A series that stays at
                        // 0.8 therefore gets middle 0.8, min 0.8 and max 1.8.
                        saveAxisLists[i][lastCount].middleOfAxis = (saveAxisLists[i][lastCount]._value.Max() / 2) + (saveAxisLists[i][lastCount]._value.Min() / 2);
                        if (saveAxisLists[i][lastCount].maxOfAxis == saveAxisLists[i][lastCount].minOfAxis)
                        {
                            saveAxisLists[i][lastCount].maxOfAxis = saveAxisLists[i][lastCount].minOfAxis + 1;
                        }
                        // The start range repeats the same guard, so the initial scale never has a
                        // zero span.
                        saveAxisLists[i][lastCount].startMaxValue = saveAxisLists[i][lastCount]._value.Max();
                        saveAxisLists[i][lastCount].startMinValue = saveAxisLists[i][lastCount]._value.Min();
                        if (saveAxisLists[i][lastCount].startMaxValue == saveAxisLists[i][lastCount].startMinValue)
                        {
                            saveAxisLists[i][lastCount].startMaxValue = saveAxisLists[i][lastCount].startMinValue + 1;
                        }
                        densityCurves.Add(saveAxisLists[i][lastCount].filtredArrlist);
                        maxList.Add(saveAxisLists[i][lastCount].maxOfAxis);
                        minList.Add(saveAxisLists[i][lastCount].minOfAxis);                        
                    }
                    // The rate uses four tables, pressure, rotate, rgr and coriol, and each is
                    // turned into segment lines by sortTarTables.
                    double Rate_0 = 0;
                    List<List<double>> rotTab, rgrTab, coriolTab, press;
                    List<double> rotx = new List<double>();
                    List<double> roty = new List<double>();
                    List<double> rgrx = new List<double>();
                    List<double> rgry = new List<double>();
                    List<double> coriolx = new List<double>();
                    List<double> coriol_y = new List<double>();
                    List<double> pressx = new List<double>();
                    List<double> press_y = new List<double>();
                    //ОТ РАСХОДА
                    //ТАРИРОВОЧНЫЙ ФАЙЛ ГРР
                    int segment = 0;

                    // Whichever of the two pressure table paths comes first in report.File is
                    // used.
                    tarIndex = report.File.FindIndex(element => element.Path == "\\internal\\pressure.tar" || element.Path == "\\external\\pressure.tar");
                    foreach (var item in report.File.ElementAt(tarIndex).Point)
                    {
                        pressx.Add(double.Parse(item.X));
                        press_y.Add(double.Parse(item.Y));
                    }
                    press = sortTarTables(pressx, press_y);

                    tarIndex = report.File.FindIndex(element => element.Path == "\\external\\rotate.tar");
                    foreach (var item in report.File.ElementAt(tarIndex).Point)
                    {
                        rotx.Add(double.Parse(item.X));
                        roty.Add(double.Parse(item.Y));
                    }
                    // Without an x of 0, the rotate table gets the point (0, 0) at index 0, so its
                    // first segment runs from the origin to the first stored point.
                    if (rotx.Exists(el => el == 0) == false)
                    {
                        rotx.Insert(0, 0);
                        roty.Insert(0, 0);
                    }
                    rotTab = sortTarTables(rotx, roty);

                    tarIndex = report.File.FindIndex(element => element.Path == "\\external\\rgr.tar");
                    foreach (var item in report.File.ElementAt(tarIndex).Point)
                    {
                        rgrx.Add(double.Parse(item.X));
                        rgry.Add(double.Parse(item.Y));
                    }
                    rgrTab = sortTarTables(rgrx, rgry);

                    tarIndex = report.File.FindIndex(element => element.Path == "\\external\\coriol.tar");
                    foreach (var item in report.File.ElementAt(tarIndex).Point)
                    {
                        coriolx.Add(double.Parse(item.X));
                        coriol_y.Add(double.Parse(item.Y));
                    }
                    coriolTab = sortTarTables(coriolx, coriol_y);

                    // Per-sample intermediates: the_press_tic is axis 12 mapped through the
                    // pressure table, the_press is that result mapped through the rotate table,
                    // and the_rgr is axis 16 mapped through the rgr table.
                    double the_press_tic = 0, the_press = 0 , the_rgr = 0 ;
                    for (int numberOfFiltered = 0; numberOfFiltered < saveAxisLists.Count; numberOfFiltered++)
                    {
                        // The second new axis of each entry, placed right after its density axis.
                        saveAxisLists[numberOfFiltered].Add(new Axis());
                        int lastCount = saveAxisLists[numberOfFiltered].Count - 1;
                        List<double> fx = new List<double>();
                        List<double> fy = new List<double>();
                        for (int j = 0; j < saveAxisLists[numberOfFiltered][0]._value.Count; j++)
                        {
                            // Axis 12 is placed among the pressure table's x values with the same
                            // segment rule as the density.
                            if (saveAxisLists[numberOfFiltered][12]._value[j] < pressx[0])
                                segment = 1;
                            else if (saveAxisLists[numberOfFiltered][12]._value[j] >= pressx[pressx.Count - 1])
                                segment = pressx.Count - 1;
                            else
                                segment = pressx.FindIndex(el => saveAxisLists[numberOfFiltered][12]._value[j] < el);
                            // A flat row yields its stored y. Otherwise the row's line x = k*y + b
                            // is inverted as y = (x - b) / k.
                            if (press[segment - 1][0] == 0)
                                the_press_tic = press_y[segment - 1];
                            else
                                the_press_tic = (saveAxisLists[numberOfFiltered][12]._value[j] - press[segment - 1][1]) / press[segment - 1][0];                            
                            // Axis 16 is looked up in the rgr table the same way, giving the_rgr.
                            if (saveAxisLists[numberOfFiltered][16]._value[j] < rgrx[0])
                                segment = 1;
                            else if (saveAxisLists[numberOfFiltered][16]._value[j] >= rgrx[rgrx.Count - 1])
                                segment = rgrx.Count - 1;
                            else
                                segment = rgrx.FindIndex(el => saveAxisLists[numberOfFiltered][16]._value[j] < el);
                            if (rgrTab[segment - 1][0] == 0)
                                the_rgr = rgry[segment - 1];
                            else
                                the_rgr = (saveAxisLists[numberOfFiltered][16]._value[j] - rgrTab[segment - 1][1]) / rgrTab[segment - 1][0];
                            // The rotate lookup takes the pressure result rather than a raw axis,
                            // so it has to follow the pressure step.
                            if (the_press_tic < rotx[0])
                                segment = 1;
                            else if (the_press_tic >= rotx[rotx.Count - 1])
                                segment = rotx.Count - 1;
                            else
                                segment = rotx.FindIndex(el => the_press_tic < el);
                            if (rotTab[segment - 1][0] == 0)
                                the_press = roty[segment - 1];
                            else
                                the_press = (the_press_tic - rotTab[segment - 1][1]) / rotTab[segment - 1][0];
                            // Rate before calibration: axis 8 minus the sum of this entry's
                            // newA03, the axis 2 and axis 10 terms, the_rgr and the_press. That
                            // difference is divided by axis 4 times the linear factor in axes 2
                            // and 10.
                            Rate_0 = (saveAxisLists[numberOfFiltered][8]._value[j] - (newA03[numberOfFiltered] + SurfaceThree[1] * saveAxisLists[numberOfFiltered][2]._value[j] + SurfaceThree[2] * saveAxisLists[numberOfFiltered][10]._value[j] + the_rgr + the_press)) / (saveAxisLists[numberOfFiltered][4]._value[j]
                                * (SurfaceFour[0] + SurfaceFour[1] * saveAxisLists[numberOfFiltered][2]._value[j] + SurfaceFour[2] * saveAxisLists[numberOfFiltered][10]._value[j]));
                            // Rate_0 is then placed among the coriol table's x values with the
                            // same segment rule.
                            if (Rate_0 < coriolx[0])
                                segment = 1;
                            else if (Rate_0 >= coriolx[coriolx.Count - 1])
                                segment = coriolx.Count - 1;
                            else
                                segment = coriolx.FindIndex(el => Rate_0 < el);
                            // The coriol conversion stores the magnitude only, so the sign of the
                            // rate is dropped; a flat segment gives its stored y.
                            saveAxisLists[numberOfFiltered][lastCount]._value.Add(Math.Abs(coriolTab[segment - 1][0] == 0 ? coriol_y[segment - 1] : (Rate_0 - coriolTab[segment - 1][1]) / coriolTab[segment - 1][0]));
                            saveAxisLists[numberOfFiltered][lastCount].datetime.Add(saveAxisLists[numberOfFiltered][2].datetime[j]);
                        }
                        // Same thinning as for the density, using this entry's step.
                        int borderNumber2 = 0;
                        while (borderNumber2 < saveAxisLists[numberOfFiltered][0]._value.Count)
                        {
                            fx.Add(saveAxisLists[numberOfFiltered][lastCount].datetime[borderNumber2]);
                            fy.Add(saveAxisLists[numberOfFiltered][lastCount]._value[borderNumber2]);
                            borderNumber2 += listOfNumFilter[numberOfFiltered];
                        }
                        saveAxisLists[numberOfFiltered][lastCount].filtredArrlist = new PointPairList(fx.ToArray(), fy.ToArray());
                        saveAxisLists[numberOfFiltered][lastCount].sumPoints = saveAxisLists[numberOfFiltered][lastCount]._value.Count;
                        // The event below reads the names and colors of the last two axes of the
                        // first entry, which are set here and above.
                        saveAxisLists[numberOfFiltered][lastCount].name = "Расход1";
                        saveAxisLists[numberOfFiltered][lastCount].nameOfColor = colorRate;
                        saveAxisLists[numberOfFiltered][lastCount].unitMeasure = "л/с";
                        saveAxisLists[numberOfFiltered][lastCount].maxOfAxis = saveAxisLists[numberOfFiltered][lastCount]._value.Max();
                        saveAxisLists[numberOfFiltered][lastCount].minOfAxis = saveAxisLists[numberOfFiltered][lastCount]._value.Min();
                        saveAxisLists[numberOfFiltered][lastCount].middleOfAxis = (saveAxisLists[numberOfFiltered][lastCount]._value.Max() / 2) + (saveAxisLists[numberOfFiltered][lastCount]._value.Min() / 2);
                        if (saveAxisLists[numberOfFiltered][lastCount].maxOfAxis == saveAxisLists[numberOfFiltered][lastCount].minOfAxis)
                        {
                            saveAxisLists[numberOfFiltered][lastCount].maxOfAxis = saveAxisLists[numberOfFiltered][lastCount].minOfAxis + 1;
                        }
                        saveAxisLists[numberOfFiltered][lastCount].startMaxValue = saveAxisLists[numberOfFiltered][lastCount]._value.Max();
                        saveAxisLists[numberOfFiltered][lastCount].startMinValue = saveAxisLists[numberOfFiltered][lastCount]._value.Min();
                        if (saveAxisLists[numberOfFiltered][lastCount].startMaxValue == saveAxisLists[numberOfFiltered][lastCount].startMinValue)
                        {
                            saveAxisLists[numberOfFiltered][lastCount].startMaxValue = saveAxisLists[numberOfFiltered][lastCount].startMinValue + 1;
                        }
                        rateCurves.Add(saveAxisLists[numberOfFiltered][lastCount].filtredArrlist);
                        maxList2.Add(saveAxisLists[numberOfFiltered][lastCount].maxOfAxis);
                        minList2.Add(saveAxisLists[numberOfFiltered][lastCount].minOfAxis);
                    }
                    // For each entry, up to two true flags are added for the new axes, stopping
                    // once there is one flag per axis.
                    for (int i = 0; i < saveAxisLists.Count; i++)
                    {
                        for (int loop2 = 0; loop2 < 2; loop2++)
                        {
                            if (saveAxisLists[i][0].visibleOfAxis.Count != saveAxisLists[i].Count)
                            {
                                saveAxisLists[i][0].visibleOfAxis.Add(true);
                            }
                        }
                    }
                    // The scale lists get a 0 and the color list a color for each new axis, in
                    // axis order. This brings them back to the axis count of the first entry,
                    // which the removal step and the catch rely on.
                    maxListF.Add(0);
                    maxListF.Add(0);
                    minListF.Add(0);
                    minListF.Add(0);
                    colorsList.Add(colorDensity);
                    colorsList.Add(colorRate);
                    // Assigning the parameter only changes the value passed to the event.
                    // reCalcGraphCheck is the model field set alongside it.
                    reCalcCheck = true;
                    reCalcGraphCheck = true;
                    List<double> maxListForMethod = new List<double>();
                    List<double> minListForMethod = new List<double>();
                    List<bool> visibleForMethod = new List<bool>();
                    // Scale values and visibility for every axis of the first entry, in axis
                    // order. The visibility is read from that entry's first axis.
                    for (int maxforindex = 0; maxforindex < saveAxisLists[0].Count; maxforindex++)
                    {
                        maxListForMethod.Add(maxListF.ElementAt(maxforindex));
                        minListForMethod.Add(minListF.ElementAt(maxforindex));
                        visibleForMethod.Add(saveAxisLists[0][0].visibleOfAxis.ElementAt(maxforindex));
                    }
                    // The density and rate names and colors are taken from the second-last and
                    // last axes of the first entry, which are the two just added.
                    reCalculateEvent(this, new ModelEventReCalculate(densityCurves, rateCurves,
                        saveAxisLists[0][saveAxisLists[0].Count - 2].name, saveAxisLists[0][saveAxisLists[0].Count - 2].nameOfColor,
                        saveAxisLists[0][saveAxisLists[0].Count - 1].name, saveAxisLists[0][saveAxisLists[0].Count - 1].nameOfColor,
                        maxList, minList, maxList2, minList2, visibleForMethod, reCalcCheck, maxListForMethod, minListForMethod));                    
                }
                else
                {
                    // Code 5 with the tag "addDR" reports the case where a saveZeroBorders list is
                    // empty.
                    errorCountEvent(this, new ModelEventErrorCount(5, "addDR"));
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing table path (index -1), a bad number or an empty
                // series, ends the run here with only its message shown. Axes it had appended are
                // dropped, so every file keeps as many axes as the scale lists.
                foreach (List<Axis> axes in saveAxisLists)
                {
                    // For example, with 20 scale entries and an entry holding 21 axes after the
                    // density step, RemoveRange(20, 1) drops the one new axis. Once the scale
                    // entries have been added, it removes nothing.
                    axes.RemoveRange(maxListF.Count, axes.Count - maxListF.Count);
                }
                MessageBox.Show(ex.Message);
            }            
        }
        
        /// <summary>
        /// Converts a table given as parallel x and y lists into one row per adjacent pair, [k, b],
        /// so that x = k*y + b on that segment and callers can invert a computed x into y = (x - b)
        /// / k. For example, points (3, 1) and (7, 3) give k = (3 - 7) / (1 - 3) = 2 and b = (1*7 -
        /// 3*3) / (1 - 3) = 1, so x = 5 maps back to y = 2. The points keep the order they were
        /// given in.
        /// </summary>
        public List<List<double>> sortTarTables(List<double> array1, List<double> array2)
        {
            List<List<double>> matrix = new List<List<double>>();
            for (int i = 0; i < array1.Count - 1; i++)
            {
                matrix.Add(new List<double>());
                // Equal neighbouring y values would make both denominators below zero, so such a
                // row holds 0 and that y instead.
                if (array2.ElementAt(i) - array2.ElementAt(i + 1) == 0)
                {
                    matrix.ElementAt(i).Add(0);
                    matrix.ElementAt(i).Add(array2.ElementAt(i));
                }
                else
                {
                    // Slope of x against y on this segment.
                    matrix.ElementAt(i).Add((array1.ElementAt(i) - array1.ElementAt(i + 1)) / (array2.ElementAt(i) - array2.ElementAt(i + 1)));
                    // Intercept b = x_i - k*y_i, written over the common denominator y_i -
                    // y_(i+1).
                    matrix.ElementAt(i).Add((array2.ElementAt(i) * array1.ElementAt(i + 1) - array2.ElementAt(i + 1) * array1.ElementAt(i)) / (array2.ElementAt(i) - array2.ElementAt(i + 1)));
                }
            }
            return matrix;
        }
    }    
}
