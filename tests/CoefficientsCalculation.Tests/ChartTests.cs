/*
 * Checks the chart side of the program on recordings whose sample values can be written down in
 * advance, mostly i * 100 + k for channel i and sample k. The tests check that a channel's
 * visibility and colour apply to the pane of every opened file. They check that zooming sets the
 * x-axis and a channel's y-axis to the chosen range, and that a cut drops samples from one file
 * only until it is undone. Finally, they check that opening a .rpt2 file or removing a file leaves
 * the expected pane on the zedGraph control.
 */
using System.Drawing;
using System.Linq;
using Xunit;
using ZedGraph;

namespace CoefficientsCalculation.Tests
{
    public class ChartTests
    {
        /// <summary>
        /// Two .rpt pairs whose sample k of channel i is i * 100 + k.
        /// </summary>
        static App OpenTwoFiles()
        {
            App app = new App();
            Recordings.WritePair(app.folder, "A.rpt", Recordings.Values(16, 100, (i, k) => i * 100 + k));
            Recordings.WritePair(app.folder, "B.rpt", Recordings.Values(16, 100, (i, k) => i * 100 + k));
            app.Open("A.rpt", 1);
            app.Open("B.rpt", 1);
            return app;
        }

        [Fact]
        public void ChannelVisibilityChangesEveryFile()
        {
            using (App app = OpenTwoFiles())
            {
                // The index in the channel list is the curve index in each file's pane.
                app.form.listChannels.SetItemChecked(3, false);
                Assert.All(app.form.graphFiles, file => Assert.False(file.pane.CurveList[3].IsVisible));
                Assert.All(app.form.graphFiles, file => Assert.True(file.pane.CurveList[4].IsVisible));

                // Show all makes every curve visible and checks the list items again.
                app.form.buttonShowAll.PerformClick();
                Assert.All(app.form.graphFiles, file => Assert.True(file.pane.CurveList.All(curve => curve.IsVisible)));
                Assert.True(app.form.listChannels.GetItemChecked(3));

                app.form.buttonHideAll.PerformClick();
                Assert.All(app.form.graphFiles, file => Assert.True(file.pane.CurveList.All(curve => !curve.IsVisible)));
                Assert.Empty(app.form.listChannels.CheckedIndices);
            }
        }

        [Fact]
        public void ColourChangeRecoloursEveryFile()
        {
            using (App app = OpenTwoFiles())
            {
                // The colour is passed as a ColorsGraph value; the model stores its name.
                app.controller.axisColor(5, (int)ColorsGraph.Teal);

                Assert.All(app.form.graphFiles, file => Assert.Equal(Color.Teal.ToArgb(), file.pane.CurveList[5].Color.ToArgb()));
                Assert.Equal("Teal", app.model.colorsList[5]);
            }
        }

        [Fact]
        public void ZoomShowsTheRangeAndDoubleClickShowsAll()
        {
            using (App app = OpenTwoFiles())
            {
                app.form.listFiles.SelectedIndex = 0;
                // The asserts expect x to widen to whole numbers, 10 to 21, and channel 7's axis
                // to span 710 to 720, that is 700 + k for k from 10 to 20.
                app.controller.zoomGraph(10.3, 20.6, false, 0);

                GraphPane pane = app.form.zedGraph.GraphPane;
                Assert.Equal(10, pane.XAxis.Scale.Min);
                Assert.Equal(21, pane.XAxis.Scale.Max);
                Assert.Equal(710, pane.YAxisList[7].Scale.Min);
                Assert.Equal(720, pane.YAxisList[7].Scale.Max);

                // With the flag set to true, both x bounds go back to automatic scaling.
                app.controller.zoomGraph(0, 100, true, 0);
                Assert.True(pane.XAxis.Scale.MinAuto && pane.XAxis.Scale.MaxAuto);
            }
        }

        [Fact]
        public void CutRemovesTheRangeAndUndoBringsItBack()
        {
            using (App app = OpenTwoFiles())
            {
                app.form.listFiles.SelectedIndex = 1;
                // The cut from 10.2 to 20.7 on file 1 removes samples 10 to 20 and keeps 0–9 and
                // 21–99, 89 points in all; file 0 keeps all 100.
                app.controller.cutAxisNow(10.2, 20.7, 1);
                double[] cut = App.Ys(app.form.graphFiles[1].pane.CurveList[2]);
                Assert.Equal(Enumerable.Range(0, 10).Concat(Enumerable.Range(21, 79)).Select(k => 200.0 + k), cut);
                Assert.Equal(100, app.form.graphFiles[0].pane.CurveList[2].Points.Count);

                app.form.buttonReturn.PerformClick();
                Assert.Equal(Enumerable.Range(200, 100).Select(k => (double)k), App.Ys(app.form.graphFiles[1].pane.CurveList[2]));

                // A second Return with nothing left to undo gives error 4.
                Assert.Equal(new[] { "Ошибка 4" }, app.Answer(() => app.form.buttonReturn.PerformClick()));
            }
        }

        [Fact]
        public void RptPairThenRpt2OpenAsTwoFilesAndTheSecondZooms()
        {
            using (App app = new App())
            {
                Recordings.WritePair(app.folder, "A.rpt", Recordings.Values(16, 100, (i, k) => k));
                // In the .rpt2 file, channel 10 holds 1000 + k.
                Recordings.WriteRpt2(app.PathOf("C.rpt2"), Recordings.Names(0, 16), Recordings.Values(16, 100, (i, k) => i * 100 + k));
                app.Open("A.rpt", 1);
                app.Open("C.rpt2", 2);

                Assert.Equal(2, app.form.listFiles.Items.Count);
                GraphPane pane = app.form.zedGraph.GraphPane;
                // Opening the second file makes its pane the one shown.
                Assert.Same(app.form.graphFiles[1].pane, pane);
                Assert.Equal(16, pane.CurveList.Count);
                // Channel 10 is in the half that keeps sample 0, so its first y is 1000.
                Assert.Equal(1000, pane.CurveList[10].Points[0].Y);

                app.controller.zoomGraph(10.3, 20.6, false, 1);
                // Zooming file 1 over samples 10 to 20 puts channel 10's axis at 1010 to 1020.
                Assert.Equal(1010, pane.YAxisList[10].Scale.Min);
                Assert.Equal(1020, pane.YAxisList[10].Scale.Max);
            }
        }

        [Fact]
        public void RemovingTheFirstFileLeavesTheSecondShown()
        {
            using (App app = new App())
            {
                Recordings.WritePair(app.folder, "A.rpt", Recordings.Values(16, 100, (i, k) => k));
                Recordings.WritePair(app.folder, "B.rpt", Recordings.Values(16, 100, (i, k) => 5 * k));
                app.Open("A.rpt", 1);
                app.Open("B.rpt", 1);
                GraphPane second = app.form.graphFiles[1].pane;
                app.form.listFiles.SelectedIndex = 0;
                app.form.buttonDeleteFile.PerformClick();

                Assert.Single(app.form.listFiles.Items);
                // After the delete, the remaining file is at index 0 and its pane stays shown.
                Assert.Equal(0, app.form.listFiles.SelectedIndex);
                Assert.Same(second, app.form.zedGraph.GraphPane);
                // Index 0 now refers to B: channel 0 holds 5k, so sample 20 gives the maximum of
                // 100.
                app.controller.zoomGraph(10.3, 20.6, false, 0);
                Assert.Equal(100, second.YAxisList[0].Scale.Max);
            }
        }
    }
}
