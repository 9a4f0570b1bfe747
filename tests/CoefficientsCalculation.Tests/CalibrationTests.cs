/*
 * Checks the calibration fits end to end. Recordings are generated from known polynomial surfaces
 * in two temperatures, written as .rpt pairs and opened through App. The six- and three-term fits,
 * the pressure, density, flow-rate and rate tables, and the density and rate curves are then
 * compared with the values that built them. Fitted gives smooth temperature sweeps for the surface
 * fits, Stepped gives four steady regimes for the tables, and Calibrated runs both through the
 * controller in the same order the buttons would. Shown and Column read results back from the
 * form, and Tolerance compares them with a relative bound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace CoefficientsCalculation.Tests
{
    public class CalibrationTests
    {
        /// <summary>
        /// Coefficients in the order Surface6 uses them (constant, t1, t2, t1², t2², t1·t2); the
        /// six-term fit is expected to print them back in this order.
        /// </summary>
        internal static readonly double[] Six = { 1000, 2, 3, 0.1, 0.05, 0.02 };
        static readonly double[] Three = { 5, 0.5, -0.25 };

        static double Surface6(double t1, double t2)
        {
            // At t1 = 20, t2 = 25: 1000 + 40 + 75 + 40 + 31.25 + 10 = 1196.25.
            return Six[0] + Six[1] * t1 + Six[2] * t2 + Six[3] * t1 * t1 + Six[4] * t2 * t2 + Six[5] * t1 * t2;
        }

        static double Surface3(double t1, double t2)
        {
            // At t1 = 20, t2 = 25: 5 + 10 − 6.25 = 8.75.
            return Three[0] + Three[1] * t1 + Three[2] * t2;
        }

        /// <summary>
        /// Temperatures 2 and 10 vary; frequency 4 and tic 8 follow the two surfaces exactly.
        /// </summary>
        internal static double[][] Fitted(double shift)
        {
            // i is the channel and k the sample; channels not named below cycle through 0, 1, 2.
            return Recordings.Values(16, 100, (i, k) =>
            {
                // t1 swings ±10 around 20 + shift and t2 swings ±8 around 25, on different
                // periods, so the (t1, t2) pairs spread over an area rather than along a line;
                // shift 5 moves file B's t1 to 15–35.
                double t1 = 20 + shift + 10 * Math.Sin(k / 7.0), t2 = 25 + 8 * Math.Cos(k / 11.0);
                // Both surfaces are followed with no noise, so an exact least-squares fit has zero
                // residual and must return Six and Three.
                return i == 2 ? t1 : i == 10 ? t2 : i == 4 ? Surface6(t1, t2) : i == 8 ? Surface3(t1, t2) : k % 3;
            });
        }

        /// <summary>
        /// Four steady regimes of 150 samples: pressures 0, 5, 10, 20, densities 0.5, 1, 1.5, 2
        /// and rates 0 to 3 at four temperature pairs.
        /// </summary>
        internal static double[][] Stepped()
        {
            // Regime r takes element r of each array; t2 is 15 in the first two regimes.
            double[] t1 = { 10, 20, 30, 40 }, t2 = { 15, 15, 25, 30 }, pressure = { 0, 5, 10, 20 }, density = { 0.5, 1, 1.5, 2 };
            return Recordings.Values(16, 600, (i, k) =>
            {
                // Samples 0–149 are regime 0, 150–299 regime 1, and so on, so 600 samples give
                // four regimes.
                int r = k / 150;
                switch (i)
                {
                    case 2: return t1[r];
                    case 10: return t2[r];
                    case 3: return pressure[r];
                    case 12: return 1.1 * pressure[r];
                    // For example, regime 0 (t1 10, t2 15) gives 1089.25 / 0.5 = 2178.5, and
                    // regime 1 (20, 15) gives 1142.25 / 1.
                    case 4: return Surface6(t1[r], t2[r]) / density[r];
                    // The regime index adds an offset of 0 to 3 on top of the linear surface.
                    case 8: return Surface3(t1[r], t2[r]) + r;
                    default: return k % 3;
                }
            });
        }

        static double[] Shown(App app)
        {
            // Drops the first line of the result box and parses the text after '=' on each
            // remaining line; a line without '=' throws here.
            return app.form.textResult.Lines.Skip(1).Select(line => double.Parse(line.Split('=')[1])).ToArray();
        }

        internal static double[] Column(System.Windows.Forms.DataGridView grid, int column)
        {
            return grid.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Select(row => Convert.ToDouble(row.Cells[column].Value)).ToArray();
        }

        [Fact]
        public void FitsOfTwoMarkedFilesGiveTheGeneratingCoefficients()
        {
            using (App app = new App())
            {
                // Both files follow the same surfaces, with B's t1 shifted by 5, and opening them
                // must leave both checked for the fit buttons.
                Recordings.WritePair(app.folder, "A.rpt", Fitted(0));
                Recordings.WritePair(app.folder, "B.rpt", Fitted(5));
                app.Open("A.rpt", 1);
                app.Open("B.rpt", 1);
                Assert.Equal(2, app.form.listFiles.CheckedItems.Count);

                // Each fit button writes its coefficients to textResult, one per line after a
                // header line.
                app.form.buttonAprox6.PerformClick();
                Assert.Equal(Six, Shown(app), new Tolerance());
                app.form.buttonAprox3.PerformClick();
                Assert.Equal(Three, Shown(app), new Tolerance());
            }
        }

        [Fact]
        public void PressureDensityFlowRateAndRateOfSteppedRecording()
        {
            using (App app = new App())
            {
                Recordings.WritePair(app.folder, "A.rpt", Fitted(0));
                Recordings.WritePair(app.folder, "B.rpt", Stepped());
                app.Open("A.rpt", 1);
                app.Open("B.rpt", 1);
                // Unchecks B so the fits use only A, whose channels follow the surfaces exactly.
                app.form.listFiles.SetItemChecked(1, false);
                app.form.buttonAprox6.PerformClick();
                app.form.buttonAprox3.PerformClick();

                app.form.buttonPressure.PerformClick();
                // Three coefficients in the text box, and one grid row for each of the four
                // pressure regimes 0, 5, 10 and 20.
                Assert.Equal(3, Shown(app).Length);
                Assert.Equal(new double[] { 0, 5, 10, 20 }, Column(app.form.gridResult1, 0));
                Assert.Equal(4, app.form.gridResult2.Rows.Count);

                // The lowest density regime is dropped, the others are the measured densities.
                app.form.buttonDensity.PerformClick();
                Assert.Equal(new[] { 1, 1.5, 2 }, Column(app.form.gridResult1, 1), new Tolerance());
                Assert.Equal(3, app.form.gridResult2.Rows.Count);

                app.form.buttonFlowRate.PerformClick();
                Assert.Equal(3, Shown(app).Length);

                // The lowest rate regime (rate 0) is dropped too.
                app.form.buttonRate.PerformClick();
                Assert.Equal(3, Column(app.form.gridResult1, 1).Distinct().Count());
            }
        }

        [Fact]
        public void RecordingWithoutSteadyRegimesGivesErrorTwo()
        {
            using (App app = new App())
            {
                // Fitted has no flat stretches, so no steady regime is found.
                Recordings.WritePair(app.folder, "A.rpt", Fitted(0));
                app.Open("A.rpt", 1);

                // The pressure button is expected to raise the same error caption twice.
                Assert.Equal(new[] { "Ошибка 2", "Ошибка 2" }, app.Answer(() => app.form.buttonPressure.PerformClick()));
            }
        }

        /// <summary>
        /// A fitted recording and a stepped one; the fits come from the first, the tables from the second.
        /// </summary>
        internal static App Calibrated()
        {
            // The caller owns the returned App and must dispose it.
            App app = new App();
            Recordings.WritePair(app.folder, "A.rpt", Fitted(0));
            Recordings.WritePair(app.folder, "B.rpt", Stepped());
            app.Open("A.rpt", 1);
            app.Open("B.rpt", 1);
            // The list marks which files take part: A only, the same as unchecking B in the form.
            app.controller.aproximation_6(new List<bool> { true, false });
            app.controller.aproximation_3(new List<bool> { true, false });
            // The table steps are given index 1, the stepped file B.
            app.controller.aproximationPressure(1);
            app.controller.aproximationDensity(1);
            app.controller.aproximationFlowRate(1);
            app.controller.aproximationRate(1);
            return app;
        }

        [Fact]
        public void DensityAndRateCurvesNeedAReportAndAZeroRateInEveryFile()
        {
            using (App app = Calibrated())
            {
                // Saving a zero-rate span before any report has been added gives error 7.
                Assert.Equal(new[] { "Ошибка 7" }, app.Answer(() => app.controller.saveZeroRate(10, 30, 0)));
                app.controller.addXMLFile();
                // 10.2 and 30.6 seconds show as 0:00:10 and 0:00:31, so the label rounds to whole
                // seconds.
                app.controller.saveZeroRate(10.2, 30.6, 0);
                Assert.Contains("0:00:10 - ", app.form.labelZeroRate.Text);
                Assert.EndsWith(" 0:00:31", app.form.labelZeroRate.Text);
                // Only file 0 has a zero rate at this point, so the density/rate button gives
                // error 5.
                Assert.Equal(new[] { "Ошибка 5" }, app.Answer(() => app.form.buttonDensityRate.PerformClick()));

                // Gives file 1 its zero rate as well.
                app.controller.saveZeroRate(10, 30, 1);
                // A run that fails on an emptied rgr table leaves no channels behind, so the runs
                // after rows are added back show density and rate once.
                app.form.comboTar.SelectedIndex = 4;
                // Removing the current first row three times leaves the table empty.
                for (int row = 0; row < 3; row++)
                {
                    app.form.gridTar.CurrentCell = app.form.gridTar[0, 0];
                    app.form.buttonRemoveTarRow.PerformClick();
                }
                // Exactly one message box is expected, whatever its caption.
                Assert.Single(app.Answer(() => app.form.buttonDensityRate.PerformClick()));
                app.form.buttonAddTarRow.PerformClick();
                app.form.buttonAddTarRow.PerformClick();
                // The second run checks that a repeated run does not add the channels again.
                for (int run = 0; run < 2; run++)
                {
                    app.form.buttonDensityRate.PerformClick();
                    // The first 16 curves are the recorded channels; after them come exactly these
                    // two.
                    Assert.All(app.form.graphFiles, file => Assert.Equal(new[] { "Плотность1", "Расход1" },
                        file.pane.CurveList.Skip(16).Select(curve => curve.Label.Text)));
                    // The new report's density and coriol tables are flat: the curves take their y.
                    Assert.All(app.form.graphFiles, file => Assert.Equal(new[] { 0.0 },
                        file.pane.CurveList.Skip(16).SelectMany(App.Ys).Distinct()));
                    // 16 recorded channels plus density and rate.
                    Assert.Equal(18, app.form.listChannels.Items.Count);
                }
            }
        }

        internal class Tolerance : IEqualityComparer<double>
        {
            /// <summary>
            /// The bound is relative for |x| above 1 and absolute below that: for x = 1000, y may
            /// differ by up to 0.01.
            /// </summary>
            public bool Equals(double x, double y) { return Math.Abs(x - y) < 1e-5 * Math.Max(1, Math.Abs(x)); }
            /// <summary>
            /// A constant hash sends every comparison to Equals, since values that are close but
            /// unequal would hash differently.
            /// </summary>
            public int GetHashCode(double value) { return 0; }
        }
    }
}
