/*
 * Tests that XML device reports travel through an App fixture. Each test writes or builds a
 * report, loads it with controller.getXml, and checks the coefficient grid, the tar combo box and
 * the tar grid. It then edits cells as a user would, saves with controller.writeXml and reads the
 * saved file back with XDocument. Calls wrapped in app.Answer are checked through the string
 * collection it returns.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace CoefficientsCalculation.Tests
{
    public class XmlTests
    {
        /// <summary>
        /// Each point string is "x y" split on its single space, so "5,5000000 5,0000000" becomes x
        /// 5,5000000 and y 5,0000000. A string without a space throws at index 1.
        /// </summary>
        static string Tar(string path, params string[] points)
        {
            return "<file path=\"" + path + "\" type=\"tar\">" + string.Concat(points.Select(point =>
                "<point><x>" + point.Split(' ')[0] + "</x><y>" + point.Split(' ')[1] + "</y></point>")) + "</file>";
        }

        /// <summary>
        /// A device report: eeprom, sn, pressure.tar, density.cor with two surfaces, four more tar files.
        /// </summary>
        static void WriteReport(string path)
        {
            // Every number uses a decimal comma. The surfaces carry p values 1 and 3, the row
            // headers p1 and p3 that the first test expects. pressure.tar comes first, then the
            // cor file, then the four external tar files.
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><report><eeprom version=\"1.2\" datetime=\"15.03.2023\"/><sn>777</sn>"
                + Tar(@"\internal\pressure.tar", "0,0000000 0,0000000", "5,5000000 5,0000000")
                + @"<file path=""\external\density.cor"" type=""cor"">"
                + "<surface><a0>1,5</a0><a1>2</a1><a2>3</a2><a11>4</a11><a22>5</a22><a12>6</a12><p>1,0000000</p></surface>"
                + "<surface><a0>7</a0><a1>8</a1><a2>9</a2><a11>0</a11><a22>0</a22><a12>0</a12><p>3,0000000</p></surface></file>"
                + Tar(@"\external\density.tar", "1,0000000 1,0000000", "1,5000000 1,4000000")
                + Tar(@"\external\coriol.tar", "0,0000000 0,0000000", "0,1000000 10,0000000")
                + Tar(@"\external\rotate.tar", "0,0000000 0,0000000", "5,0000000 6,0000000")
                + Tar(@"\external\rgr.tar", "0,0000000 0,0000000", "0,0000000 3,5000000") + "</report>");
        }

        /// <summary>
        /// The grid indexer takes column first, so row and column are swapped here. EndEdit commits
        /// the text through the grid's own editing path, as a typed entry would.
        /// </summary>
        static void Edit(DataGridView grid, int row, int column, string text)
        {
            grid.CurrentCell = grid[column, row];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        /// <summary>
        /// The caller owns the returned App and disposes it with using.
        /// </summary>
        static App OpenReport()
        {
            App app = new App();
            WriteReport(app.PathOf("report.xml"));
            app.controller.getXml(app.PathOf("report.xml"));
            return app;
        }

        [Fact]
        public void OpenedReportFillsTheGrids()
        {
            using (App app = OpenReport())
            {
                // gridCoef[0, 0] is a0 of the first surface (1.5), and gridCoef[2, 1] is a2 of the
                // second (9).
                Assert.Equal(new[] { "p1", "p3" }, app.form.gridCoef.Rows.Cast<DataGridViewRow>().Select(row => (string)row.HeaderCell.Value));
                Assert.Equal(1.5, app.form.gridCoef[0, 0].Value);
                Assert.Equal(9.0, app.form.gridCoef[2, 1].Value);
                Assert.Equal(new[] { @"\internal\pressure.tar", @"\external\density.tar", @"\external\coriol.tar", @"\external\rotate.tar", @"\external\rgr.tar" },
                    app.form.comboTar.Items.Cast<string>());
                // Index 2 is coriol.tar. Its cell [1, 1] is the y of the second point, kept as the
                // file's string "10,0000000".
                app.form.comboTar.SelectedIndex = 2;
                Assert.Equal("10,0000000", app.form.gridTar[1, 1].Value);
                Assert.Contains("version 1.2", app.form.labelXml.Text);
            }
        }

        [Fact]
        public void EmptyTarTablesAreLeftOutAndTheOthersKeepTheirPaths()
        {
            using (App app = new App())
            {
                WriteReport(app.PathOf("report.xml"));
                // The lazy .*? stops at the first closing tag, so only the density.tar and
                // rotate.tar elements lose their points. Their file elements and paths stay.
                File.WriteAllText(app.PathOf("report.xml"), Regex.Replace(File.ReadAllText(app.PathOf("report.xml")),
                    @"(<file path=""\\external\\(density|rotate)\.tar"" type=""tar"">).*?</file>", "$1</file>"));
                app.controller.getXml(app.PathOf("report.xml"));

                Assert.Equal(new[] { @"\internal\pressure.tar", @"\external\coriol.tar", @"\external\rgr.tar" }, app.form.comboTar.Items.Cast<string>());
                // With two tables dropped, index 2 is rgr.tar, whose second y is 3,5000000.
                app.form.comboTar.SelectedIndex = 2;
                Assert.Equal("3,5000000", app.form.gridTar[1, 1].Value);
            }
        }

        [Fact]
        public void EditedCoefficientIsSavedAndAnEmptyOneIsErrorThree()
        {
            using (App app = OpenReport())
            {
                // Row 1, column 0 is a0 of the p3 surface.
                Edit(app.form.gridCoef, 1, 0, "2,5");
                // A point is read as the decimal comma, also where a0 of p3 shifts the zero rates.
                app.controller.changeXml1(1, 0, "2.5");
                // Emptying the first y cell of pressure.tar gives exactly one answer, "Ошибка 3".
                // Saving afterwards gives exactly one answer too.
                Assert.Equal(new[] { "Ошибка 3" }, app.Answer(() => Edit(app.form.gridTar, 0, 1, "")));
                Assert.Single(app.Answer(() => app.controller.writeXml(app.PathOf("saved.xml"))));

                // ElementAt(1) picks the p3 surface. Its a0 is written with seven decimals and a
                // comma.
                XElement saved = XDocument.Load(app.PathOf("saved.xml")).Descendants("surface").ElementAt(1);
                Assert.Equal("2,5000000", saved.Element("a0").Value);
            }
        }

        /// <summary>
        /// Each file element is serialized whole, so comparing two reports compares paths, types
        /// and every point in order.
        /// </summary>
        static IEnumerable<string> Files(string path)
        {
            return XDocument.Load(path).Descendants("file").Select(file => file.ToString());
        }

        [Fact]
        public void EditedFirstTarTableOfADeviceReportIsSavedWithTheSurfaceFileOnce()
        {
            using (App app = OpenReport())
            {
                // This changes the second y of pressure.tar from 5 to 4,5.
                Edit(app.form.gridTar, 1, 1, "4,5");
                app.Answer(() => app.controller.writeXml(app.PathOf("saved.xml")));

                XDocument saved = XDocument.Load(app.PathOf("saved.xml"));
                // Six paths in this order show the cor file written once, right after the first
                // tar table.
                Assert.Equal(new[] { @"\internal\pressure.tar", @"\external\density.cor", @"\external\density.tar", @"\external\coriol.tar", @"\external\rotate.tar", @"\external\rgr.tar" },
                    saved.Descendants("file").Select(file => (string)file.Attribute("path")));
                Assert.Equal(new[] { "0,0000000", "4,5000000" }, saved.Descendants("file").First().Elements("point").Select(point => point.Element("y").Value));
            }
        }

        [Fact]
        public void SavedReportOpenedAndSavedAgainKeepsEveryTable()
        {
            using (App app = CalibrationTests.Calibrated())
            {
                // The report is saved, reopened and saved again. Every file element must come
                // through unchanged.
                app.controller.addXMLFile();
                app.Answer(() => app.controller.writeXml(app.PathOf("new1.xml")));
                app.controller.getXml(app.PathOf("new1.xml"));
                app.Answer(() => app.controller.writeXml(app.PathOf("new1b.xml")));

                Assert.Equal(Files(app.PathOf("new1.xml")), Files(app.PathOf("new1b.xml")));
            }
        }

        [Fact]
        public void AddedAndRemovedTarRowsReachTheReport()
        {
            using (App app = OpenReport())
            {
                // The added row makes a third point in the save. Removing the current row 2 leaves
                // the original x values 0 and 5,5.
                app.form.buttonAddTarRow.PerformClick();
                Assert.Equal(3, app.form.gridTar.Rows.Count);
                app.Answer(() => app.controller.writeXml(app.PathOf("added.xml")));
                app.form.gridTar.CurrentCell = app.form.gridTar[0, 2];
                app.form.buttonRemoveTarRow.PerformClick();
                Assert.Equal(2, app.form.gridTar.Rows.Count);
                app.Answer(() => app.controller.writeXml(app.PathOf("removed.xml")));

                Assert.Equal(3, XDocument.Load(app.PathOf("added.xml")).Descendants("file").First().Elements("point").Count());
                Assert.Equal(new[] { "0,0000000", "5,5000000" }, XDocument.Load(app.PathOf("removed.xml")).Descendants("file").First().Elements("point").Select(point => point.Element("x").Value));
            }
        }

        [Fact]
        public void NewReportFromTheFitsIsEditedAndSaved()
        {
            using (App app = CalibrationTests.Calibrated())
            {
                // The new report gets five surfaces, in the order p1, p3, p6, p7, p5, and five tar
                // tables.
                app.form.menuNewXml.PerformClick();
                Assert.Equal(new[] { "p1", "p3", "p6", "p7", "p5" }, app.form.gridCoef.Rows.Cast<DataGridViewRow>().Select(row => (string)row.HeaderCell.Value));
                Assert.Equal(5, app.form.comboTar.Items.Count);
                // Index 1 is density.tar, whose first y is checked after saving.
                app.form.comboTar.SelectedIndex = 1;
                Edit(app.form.gridTar, 0, 1, "1");
                app.Answer(() => app.controller.writeXml(app.PathOf("new.xml")));

                XDocument saved = XDocument.Load(app.PathOf("new.xml"));
                XElement p1 = saved.Descendants("surface").First();
                // The six coefficients of p1 are parsed back and compared with
                // CalibrationTests.Six within CalibrationTests.Tolerance.
                Assert.Equal(CalibrationTests.Six, new[] { "a0", "a1", "a2", "a11", "a22", "a12" }.Select(name => double.Parse(p1.Element(name).Value)), new CalibrationTests.Tolerance());
                XElement density = saved.Descendants("file").Single(file => (string)file.Attribute("path") == @"\external\density.tar");
                Assert.Equal("1,0000000", density.Element("point").Element("y").Value);
            }
        }

        [Fact]
        public void CopyDensityFillsRgrFromTheDensityNearOne()
        {
            using (App app = CalibrationTests.Calibrated())
            {
                app.controller.addXMLFile();
                // On the freshly added report the button answers "Ошибка 6".
                Assert.Equal(new[] { "Ошибка 6" }, app.Answer(() => app.form.buttonCopyDensity.PerformClick()));

                app.form.comboTar.SelectedIndex = 1;
                // The density table's y column becomes 1, 1,3 and 1,6.
                Edit(app.form.gridTar, 0, 1, "1");
                Edit(app.form.gridTar, 1, 1, "1,3");
                Edit(app.form.gridTar, 2, 1, "1,6");
                // The rgr table is one row longer than the density table.
                app.form.comboTar.SelectedIndex = 4;
                app.form.buttonAddTarRow.PerformClick();
                // After the copy, column 0 of the rgr table holds the density y values. The extra
                // fourth row stays 0.
                app.form.buttonCopyDensity.PerformClick();
                Assert.Equal(new[] { 1, 1.3, 1.6, 0 }, CalibrationTests.Column(app.form.gridTar, 0));
                app.Answer(() => app.controller.writeXml(app.PathOf("copied.xml")));

                XElement rgr = XDocument.Load(app.PathOf("copied.xml")).Descendants("file").Single(file => (string)file.Attribute("path") == @"\external\rgr.tar");
                // The copied x values are saved with seven decimals and a comma, the extra row as
                // 0,0000000.
                Assert.Equal(new[] { "1,0000000", "1,3000000", "1,6000000", "0,0000000" }, rgr.Elements("point").Select(point => point.Element("x").Value));
            }
        }
    }
}
