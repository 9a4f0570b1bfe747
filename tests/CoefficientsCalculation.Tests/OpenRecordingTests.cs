/*
 * Checks how recordings and settings are loaded into the form. A .rpt pair fills the file list,
 * the channel list and sixteen curves, including an empty channel and a constant one. A recording
 * whose channel count differs from the one already open is rejected and adds nothing. A .rpt2 file
 * is opened with its channels trimmed to one length. A config.txt read through getTextFile sets
 * the colours and the two paths, and saveTextFile records a new folder.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using ZedGraph;

namespace CoefficientsCalculation.Tests
{
    public class OpenRecordingTests
    {
        [Fact]
        public void RptFileOpensWithItsExTwinAsSixteenCurves()
        {
            using (App app = new App())
            {
                // Channel 0 holds no samples and reads as zeros; channel 1 is constant.
                double[][] values = Recordings.Values(16, 100, (i, k) => i == 1 ? 5 : i * 100 + k % 7);
                values[0] = new double[0];
                Recordings.WritePair(app.folder, "A.rpt", values);
                app.Open("A.rpt", 1);

                GraphPane pane = app.form.zedGraph.GraphPane;
                Assert.Single(app.form.listFiles.Items);
                Assert.Equal(Recordings.Names(0, 16), app.form.listChannels.Items.Cast<string>());
                Assert.Equal(16, pane.CurveList.Count);
                Assert.Equal(new double[100], App.Ys(pane.CurveList[0]));
                // A constant channel of 5 gets an axis from 5 to 6 rather than one of zero height.
                Assert.Equal(5, pane.YAxisList[1].Scale.Min);
                Assert.Equal(6, pane.YAxisList[1].Scale.Max);
                for (int i = 1; i < 16; i++)
                {
                    Assert.Equal(values[i], App.Ys(pane.CurveList[i]));
                    Assert.True(pane.CurveList[i].IsVisible);
                    Assert.True(app.form.listChannels.GetItemChecked(i), "check " + i);
                }
                // The x values start at Recordings.Start.
                Assert.Equal(Recordings.Start, pane.CurveList[0].Points[0].X);
            }
        }

        [Fact]
        public void RecordingWithOtherChannelCountGivesErrorOneAndNoFile()
        {
            using (App app = new App())
            {
                Recordings.WritePair(app.folder, "A.rpt", Recordings.Values(16, 100, (i, k) => k % 5));
                app.Open("A.rpt", 1);
                // B has 8 channels, while A, already open, has 16.
                Recordings.WriteRpt(app.PathOf("B.rpt"), Recordings.Names(0, 8), Recordings.Values(8, 100, (i, k) => k % 5));

                // The mismatch gives error 1, and neither the file list nor the panes grow.
                Assert.Equal(new[] { "Ошибка 1" }, app.Answer(() => app.Open("B.rpt", 1)));
                Assert.Single(app.form.listFiles.Items);
                Assert.Single(app.form.graphFiles);
            }
        }

        [Fact]
        public void Rpt2FileOpensAsSixteenCurves()
        {
            using (App app = new App())
            {
                double[][] values = Recordings.Values(16, 100, (i, k) => i * 10 + k % 9 + 0.5);
                Recordings.WriteRpt2(app.PathOf("C.rpt2"), Recordings.Names(0, 16), values);
                app.Open("C.rpt2", 2);

                GraphPane pane = app.form.zedGraph.GraphPane;
                Assert.Equal(Recordings.Names(0, 16), app.form.listChannels.Items.Cast<string>());
                Assert.Equal(16, pane.CurveList.Count);
                // The first half of the channels drop their first sample; all keep the shortest length.
                Assert.Equal(values[0].Skip(1), App.Ys(pane.CurveList[0]));
                Assert.Equal(values[15].Take(99), App.Ys(pane.CurveList[15]));
            }
        }

        [Fact]
        public void ConfigWrittenByProgramIsReadBackAndNewFoldersAreKept()
        {
            using (App app = new App())
            {
                // The reversed names differ from the enum order, so the assert shows they were
                // read from the file.
                string[] colors = Enum.GetNames(typeof(ColorsGraph)).Reverse().ToArray();
                File.WriteAllLines(app.PathOf("config.txt"), new[] { "[colors]" }.Concat(colors)
                    .Concat(new[] { "[rptpath]", "/data/rpt", "[xmlpath]", "/data/report.xml" }));
                string current = Environment.CurrentDirectory;
                // getTextFile is run with the temporary folder as the current directory, since
                // that is where config.txt was written; the finally block restores the directory
                // even if reading throws.
                Environment.CurrentDirectory = app.folder;
                try
                {
                    app.controller.getTextFile(false);
                }
                finally
                {
                    Environment.CurrentDirectory = current;
                }

                Assert.Equal(colors, app.model.colorsList);
                Assert.Equal("/data/rpt", app.form.RPTPath);
                Assert.Equal("/data/report.xml", app.form.XMLPath);

                Assert.False(app.form.fileOpen);
                // Saving a new rpt folder sets fileOpen and makes that folder the model's last rpt
                // path.
                app.controller.saveTextFile("/data/new", "/data/report.xml");
                Assert.True(app.form.fileOpen);
                Assert.Equal("/data/new", app.model.LastRPTFilePath);
            }
        }
    }
}
