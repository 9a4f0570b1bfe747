/*
 * Fits calibration surfaces by least squares and loads a calibration report from XML. ApproxCoef_6
 * and ApproxCoef_3 sum powers and cross products of t1 and t2 over the first numOfApproxList
 * points. They build the normal-equation matrix plus one copy per unknown, with that unknown's
 * column swapped for the right-hand side, and divide determinants (Cramer's rule) using DetRec and
 * GetMinor. ReadXml parses the report file twice: the first parse feeds getXmlEvent with tables
 * and lists, and the second fills the report, declaration and oldA03 fields. The report-filling
 * pass relies on file elements coming in a fixed order: an optional first file when a serial
 * exists, then the surface file, then point files.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data;
using ZedGraph;
using System.Xml.Serialization;
using System.Xml.Linq;

namespace CoefficientsCalculation
{
    public partial class Model : IModel
    {

        /// <summary>
        /// Fits w ≈ a0 + a1·t1 + a2·t2 + a11·t1² + a22·t2² + a12·t1·t2 over points
        /// 0..numOfApproxList−1 and returns the six coefficients. The 6×6 normal matrix has entry
        /// [k,j] = Σ φk·φj for the basis φ = (1, t1, t2, t1², t2², t1·t2), so it is symmetric. Each
        /// coefficient is det(matrix with column k replaced by Σ w·φ) divided by det(main). All
        /// three lists must hold at least numOfApproxList items, otherwise indexing throws.
        /// </summary>
        public double[] ApproxCoef_6(List<double> t1, List<double> t2, List<double> w,int numOfApproxList)
        {
            // finish is both the loop bound and the [0,0] entry, which is Σ 1 over the points
            // used, so list items past it are ignored.
            int finish = numOfApproxList;
            double resA0 = 0.0, resA1 = 0.0, resA2 = 0.0, resA11 = 0.0, resA22 = 0.0, resA12 = 0.0;
            double detMain, detResA0, detResA1, detResA2, detResA11, detResA22, detResA12;
            double buffT1 = 0, buffT2 = 0, buffW = 0, buffWt1 = 0, buffWt2 = 0, buffWt1_2 = 0, buffWt2_2 = 0, buffWt1t2 = 0, buffT1_2 = 0, buffT2_2 = 0, buffT1t2 = 0;
            double buffT1_4 = 0, buffT2_2t1_2 = 0, buffT2t1_3 = 0, buffT2t1_2 = 0, buffT2_3 = 0, buffT2_4 = 0, buffT2_3t1 = 0, buffT1_3 = 0, buffT1t2_2 = 0;

            // One pass accumulates every sum the normal equations need: moments of t1 and t2 up to
            // total degree 4, and the products of w with each basis term.
            for (int i = 0; i < finish; i++)
            {
                buffT1 += t1[i];
                buffT2 += t2[i];
                buffW += w[i];
                buffWt1 += w[i] * t1[i];
                buffWt2 += w[i] * t2[i];
                buffWt1_2 += w[i] * Math.Pow(t1[i],2);
                buffWt2_2 += w[i] * Math.Pow(t2[i],2);
                buffWt1t2 += w[i] * t2[i] * t1[i];
                buffT1_2 += Math.Pow(t1[i],2);
                buffT2_2 += Math.Pow(t2[i],2);
                buffT1t2 += t1[i]*t2[i];
                buffT1_3 += Math.Pow(t1[i],3);
                buffT1t2_2 += t1[i] * Math.Pow(t2[i],2);
                buffT2t1_2 += t2[i] * Math.Pow(t1[i],2); 
                buffT2_3 += Math.Pow(t2[i],3);
                // Degree-4 sums come from multiplying degree-2 basis terms, e.g. t1²·t1², or
                // (t1·t2)·(t1·t2) = t2²·t1², which sits on the last diagonal entry.
                buffT1_4 += Math.Pow(t1[i],4);
                buffT2_2t1_2 += Math.Pow(t2[i],2) * Math.Pow(t1[i],2);
                buffT2t1_3 += t2[i] * Math.Pow(t1[i],3);
                buffT2_4 += Math.Pow(t2[i],4);
                buffT2_3t1 += t1[i] * Math.Pow(t2[i],3);
            }

            // Row k, column j holds Σ φk·φj for φ = (1, t1, t2, t1², t2², t1·t2); for instance row
            // 3 (t1²) times column 5 (t1·t2) gives Σ t2·t1³.
            double[,] mainMatrix = new double[,] {
                { finish, buffT1, buffT2, buffT1_2, buffT2_2, buffT1t2},
                { buffT1, buffT1_2, buffT1t2, buffT1_3, buffT1t2_2, buffT2t1_2},
                { buffT2, buffT1t2, buffT2_2, buffT2t1_2, buffT2_3, buffT1t2_2},
                { buffT1_2, buffT1_3, buffT2t1_2, buffT1_4, buffT2_2t1_2, buffT2t1_3},
                { buffT2_2, buffT1t2_2, buffT2_3, buffT2_2t1_2, buffT2_4, buffT2_3t1},
                { buffT1t2, buffT2t1_2, buffT1t2_2, buffT2t1_3, buffT2_3t1, buffT2_2t1_2},
            };
            // Column 0 is replaced by the right-hand side (Σw, Σw·t1, Σw·t2, Σw·t1², Σw·t2²,
            // Σw·t1·t2), and the other columns match mainMatrix, so its determinant over detMain
            // gives a0.
            double[,] A0Matrix = new double[,] {
                { buffW, buffT1, buffT2, buffT1_2, buffT2_2, buffT1t2},
                { buffWt1, buffT1_2, buffT1t2, buffT1_3, buffT1t2_2, buffT2t1_2},
                { buffWt2, buffT1t2, buffT2_2, buffT2t1_2, buffT2_3, buffT1t2_2},
                { buffWt1_2, buffT1_3, buffT2t1_2, buffT1_4, buffT2_2t1_2, buffT2t1_3},
                { buffWt2_2, buffT1t2_2, buffT2_3, buffT2_2t1_2, buffT2_4, buffT2_3t1},
                { buffWt1t2, buffT2t1_2, buffT1t2_2, buffT2t1_3, buffT2_3t1, buffT2_2t1_2},
            };
            // Same right-hand side placed in column 1, giving a1.
            double[,] A1Matrix = new double[,] {
                {finish, buffW, buffT2 , buffT1_2 , buffT2_2 , buffT1t2 },
                {buffT1, buffWt1, buffT1t2 , buffT1_3 , buffT1t2_2 , buffT2t1_2 },
                {buffT2, buffWt2, buffT2_2 , buffT2t1_2 , buffT2_3 , buffT1t2_2 },
                {buffT1_2, buffWt1_2, buffT2t1_2 , buffT1_4 , buffT2_2t1_2 , buffT2t1_3 },
                {buffT2_2, buffWt2_2, buffT2_3 , buffT2_2t1_2 , buffT2_4 , buffT2_3t1 },
                {buffT1t2, buffWt1t2, buffT1t2_2 , buffT2t1_3 , buffT2_3t1 , buffT2_2t1_2 },
            };
            // Right-hand side in column 2, giving a2.
            double[,] A2Matrix = new double[,] {
                { finish, buffT1, buffW, buffT1_2, buffT2_2, buffT1t2},
                { buffT1, buffT1_2, buffWt1, buffT1_3, buffT1t2_2, buffT2t1_2},
                { buffT2, buffT1t2, buffWt2, buffT2t1_2, buffT2_3, buffT1t2_2},
                { buffT1_2, buffT1_3, buffWt1_2, buffT1_4, buffT2_2t1_2, buffT2t1_3},
                { buffT2_2, buffT1t2_2, buffWt2_2, buffT2_2t1_2, buffT2_4, buffT2_3t1},
                { buffT1t2, buffT2t1_2, buffWt1t2, buffT2t1_3, buffT2_3t1, buffT2_2t1_2},
            };
            // Right-hand side in column 3 (the t1² column), giving a11.
            double[,] A11Matrix = new double[,] {
                { finish, buffT1, buffT2, buffW, buffT2_2, buffT1t2},
                { buffT1, buffT1_2, buffT1t2, buffWt1, buffT1t2_2, buffT2t1_2},
                { buffT2, buffT1t2, buffT2_2, buffWt2, buffT2_3, buffT1t2_2},
                { buffT1_2, buffT1_3, buffT2t1_2, buffWt1_2, buffT2_2t1_2, buffT2t1_3},
                { buffT2_2, buffT1t2_2, buffT2_3, buffWt2_2, buffT2_4, buffT2_3t1},
                { buffT1t2, buffT2t1_2, buffT1t2_2, buffWt1t2, buffT2_3t1, buffT2_2t1_2},
            };
            // Right-hand side in column 4 (the t2² column), giving a22.
            double[,] A22Matrix = new double[,] {
                { finish, buffT1, buffT2, buffT1_2, buffW, buffT1t2},
                { buffT1, buffT1_2, buffT1t2, buffT1_3, buffWt1, buffT2t1_2},
                { buffT2, buffT1t2, buffT2_2, buffT2t1_2, buffWt2, buffT1t2_2},
                { buffT1_2, buffT1_3, buffT2t1_2, buffT1_4, buffWt1_2, buffT2t1_3},
                { buffT2_2, buffT1t2_2, buffT2_3, buffT2_2t1_2, buffWt2_2, buffT2_3t1},
                { buffT1t2, buffT2t1_2, buffT1t2_2, buffT2t1_3, buffWt1t2, buffT2_2t1_2},
            };
            // Right-hand side in column 5 (the t1·t2 column), giving a12.
            double[,] A12Matrix = new double[,] {
                { finish, buffT1, buffT2, buffT1_2, buffT2_2, buffW },
                { buffT1, buffT1_2, buffT1t2, buffT1_3, buffT1t2_2, buffWt1 },
                { buffT2, buffT1t2, buffT2_2, buffT2t1_2, buffT2_3, buffWt2},
                { buffT1_2, buffT1_3, buffT2t1_2, buffT1_4, buffT2_2t1_2, buffWt1_2 },
                { buffT2_2, buffT1t2_2, buffT2_3, buffT2_2t1_2, buffT2_4, buffWt2_2 },
                { buffT1t2, buffT2t1_2, buffT1t2_2, buffT2t1_3, buffT2_3t1, buffWt1t2},
            };

            // Seven 6×6 determinants by cofactor expansion; each one reaches 6·5·4·3 = 360
            // two-by-two base cases in DetRec.
            detResA0 = DetRec(A0Matrix);
            detResA1 = DetRec(A1Matrix);
            detResA2 = DetRec(A2Matrix);
            detResA11 = DetRec(A11Matrix);
            detResA22 = DetRec(A22Matrix);
            detResA12 = DetRec(A12Matrix);
            detMain = DetRec(mainMatrix);


            // If detMain is zero, for example with fewer than six points or with all points on one
            // line in the t1–t2 plane, these double divisions give Infinity or NaN instead of
            // throwing.
            resA0 = detResA0 / detMain;
            resA1 = detResA1 / detMain;
            resA2 = detResA2 / detMain;
            resA11 = detResA11 / detMain;
            resA22 = detResA22 / detMain;
            resA12 = detResA12 / detMain;

            // The order a0, a1, a2, a11, a22, a12 matches the columns replaced above.
            double[] buffArr = { resA0, resA1, resA2, resA11, resA22, resA12 };

            return buffArr;
        }

        /// <summary>
        /// Fits s ≈ c0 + c1·t1 + c2·t2 over the first numOfApproxList points with a 3×3 normal
        /// system and Cramer's rule. It returns {constant, t1 coefficient, t2 coefficient}, held in
        /// resA1, resA2 and resA12. Example: points (t1,t2,s) = (0,0,1), (1,0,3), (0,1,4) give
        /// detMain = 1 and determinants 1, 2 and 3, so the result is {1, 2, 3}, the exact plane s =
        /// 1 + 2·t1 + 3·t2.
        /// </summary>
        public double[] ApproxCoef_3(List<double> t1, List<double> t2, List<double> s, int numOfApproxList)
        {
            int finish = numOfApproxList;
            double resA1 = 0.0, resA2 = 0.0, resA12 = 0.0;
            double buffT1 = 0, buffT2 = 0, buffS = 0, buffT1_2 = 0, buffT1t2 = 0, buffSt1 = 0, buffT2_2 = 0, buffSt2 = 0;

            for (int i = 0; i < finish; i++)
            {
                buffT1 += t1[i];
                buffT2 += t2[i];
                buffS += s[i];
                buffT1_2 += Math.Pow(t1[i], 2);
                buffT1t2 += t1[i] * t2[i];
                buffSt1 += s[i] * t1[i];
                buffT2_2 += Math.Pow(t2[i], 2);
                buffSt2 += s[i] * t2[i];
            }

            // Normal matrix for the basis (1, t1, t2), with entry [k,j] = Σ φk·φj; for the example
            // above it is {{3,1,1},{1,1,0},{1,0,1}}.
            double[,] detMainMat = new double[,] {
                { finish, buffT1, buffT2},
                { buffT1, buffT1_2, buffT1t2},
                { buffT2, buffT1t2, buffT2_2}
            };
            // The right-hand side (Σs, Σs·t1, Σs·t2) in column 0 yields the constant term;
            // detA2Mat and detA12Mat place it in columns 1 and 2 for the t1 and t2 coefficients.
            double[,] detA1Mat = new double[,] {
                { buffS, buffT1, buffT2},
                { buffSt1, buffT1_2, buffT1t2},
                { buffSt2, buffT1t2, buffT2_2}
            };
            double[,] detA2Mat = new double[,] {
                { finish, buffS, buffT2},
                { buffT1, buffSt1, buffT1t2},
                { buffT2, buffSt2, buffT2_2}
            };
            double[,] detA12Mat = new double[,] {
                { finish, buffT1, buffS},
                { buffT1, buffT1_2, buffSt1},
                { buffT2, buffT1t2, buffSt2}
            };

            double detMain = DetRec(detMainMat);
            double detResA1 = DetRec(detA1Mat);
            double detResA2 = DetRec(detA2Mat);
            double detResA12 = DetRec(detA12Mat);

            // As in ApproxCoef_6, a zero detMain (fewer than three points, or all points on one
            // line) gives Infinity or NaN rather than an exception.
            resA1 = detResA1 / detMain;
            resA2 = detResA2 / detMain;
            resA12 = detResA12 / detMain;

            double[] buffArr = { resA1, resA2, resA12 };
            return buffArr;
        }
        /// <summary>
        /// Determinant by Laplace expansion along row 0: Σ (−1)^i · m[0,i] · det(minor without row
        /// 0 and column i). The matrix must be square with at least two rows, and recursion stops
        /// at 2×2, detected as Length == 4 elements. Cost grows factorially with size, which stays
        /// small for the 3×3 and 6×6 systems here.
        /// </summary>
        private static double DetRec(double[,] matrix)
        {
            if (matrix.Length == 4)
            {
                // The 2×2 case is ad − bc, e.g. {{3,1},{1,1}} → 3·1 − 1·1 = 2.
                return (matrix[0, 0] * matrix[1, 1] - (matrix[0, 1] * matrix[1, 0]));
            }

            double sign = 1;
            double result = 0;
            for (int i = 0; i < matrix.GetLength(1); i++)
            {
                double[,] minor = GetMinor(matrix, i);
                result += sign * matrix[0, i] * DetRec(minor);
                // The sign alternates +, −, +, … to give the cofactor signs along row 0.
                sign = -sign;
            }

            return result;
        }
        /// <summary>
        /// Builds the minor that drops row 0 and column n. Its size is taken from GetLength(0) for
        /// both axes, so the input must be square. Example: from a 3×3 with n = 1, result row 0 is
        /// {m[1,0], m[1,2]} and row 1 is {m[2,0], m[2,2]}.
        /// </summary>
        private static double[,] GetMinor(double[,] matrix, int n)
        {
            double[,] result = new double[matrix.GetLength(0) - 1, matrix.GetLength(0) - 1];
            for (int i = 1; i < matrix.GetLength(0); i++)
            {
                // Columns left of n keep their index.
                for (int j = 0; j < n; j++)
                {
                    result[i - 1, j] = matrix[i, j];
                }
                // Columns right of n shift one place left to close the gap.
                for (int j = n + 1; j < matrix.GetLength(0); j++)
                {
                    result[i - 1, j - 1] = matrix[i, j];
                }

            }
            return result;

        }



            /// <summary>
            /// Reads a calibration report file. It fills the coefficient table, the data-file path
            /// list, the per-file data tables and the header string, then raises getXmlEvent. After
            /// that it fills report and oldA03. Any exception is only shown in a message box. Work
            /// done before the failure, including pathXmlFileWrite and the raised event, stays in
            /// effect.
            /// </summary>
            public void ReadXml(string pathXmlFile)
            {

                // This is set before the try, so the path is kept even when reading or parsing
                // fails.
                pathXmlFileWrite = pathXmlFile;
                string pValue;
                DataTable coefficientTable;
                // Header words collected here are joined into eepromString below.
                List<String> eeprom = new List<String>();
                List<String> xmlList_p = new List<String>();
                char[] charsToTrim = { '\n', ' ' };
                string eepromString = "";

                try
                {
                    // The whole file is read into a string and parsed; a missing file or malformed
                    // XML throws into the catch before any event is raised.
                    StreamReader readFile = File.OpenText(pathXmlFile);
                    string docString = readFile.ReadToEnd();
                    readFile.Close();
                    XDocument doc = XDocument.Parse(docString);
                   
                    // Rows are filled by the column names a0 to a12, so the table returned by
                    // TableXML needs those columns; an unknown name makes the DataRow indexer
                    // throw.
                    coefficientTable = TableXML();
                    DataRow row = null;
                    List<string> xmlListPath = new List<string>();
                   
                    // Builds the header word list from the root's direct children in document
                    // order. An element named eeprom adds the word eeprom, and any child with a
                    // version attribute adds version and its value.
                    foreach (var bufEements in doc.Root.Elements())
                    {
                        if (bufEements.Name == "eeprom")
                        {
                            eeprom.Add("eeprom");
                        }
                        if (bufEements.HasAttributes && bufEements.Attribute("version") != null)
                        {
                       
                            eeprom.Add("version");
                            eeprom.Add(bufEements.Attribute("version").Value);
                         }
                    }

                    // Only the first report element that has an sn child contributes, because of
                    // the break.
                    foreach (var bufEements in doc.Descendants("report"))
                    {
                        if (bufEements.Element("sn") != null)
                        {
                            eeprom.Add("sn");
                            eeprom.Add(bufEements.Element("sn").Value);
                            break;
                        }
                    }
                    // Each word is followed by a space, and any newline followed by three spaces
                    // inside a word becomes ':'. Then one character is deleted at Length − 3,
                    // which is the next-to-last character of the last word, or the space before it
                    // if that word is one character long.
                    if (eeprom.Count > 0)
                    {
                        for (int f = 0; f < eeprom.Count; f++)
                        {
                            eepromString = eepromString + eeprom[f] + " ";
                        }
                        eepromString = eepromString.Replace("\n   ", ":");
                        eepromString = eepromString.Remove(eepromString.Length - 3, 1);
                    }

                    // Collects the path attribute of every direct child of the root in document
                    // order; the tar tables are paired with these paths.
                    foreach (var bufEements in doc.Root.Elements())
                    {
                        if (bufEements.HasAttributes && bufEements.Attribute("path") != null)
                        {
                            xmlListPath.Add(bufEements.Attribute("path").Value);
                        }
                    }
                   
                    // Drops the entry equal to \external\density.cor from the path list before the
                    // tar tables are matched against it.
                    for (int i = 0; i < xmlListPath.Count; i++)
                    {
                        if(xmlListPath[i] == @"\external\density.cor")
                        {
                            
                            xmlListPath.RemoveAt(i);
                        }
                    }
                    // Adds one row per surface element anywhere in the document. Cells a0 to a12
                    // are set only where the element exists, and double.Parse uses the current
                    // culture's number format.
                    foreach (var bufEements in doc.Descendants("surface"))
                    {
                        row = coefficientTable.NewRow();
                        if (bufEements.Element("p") != null)
                        {
                            // p is trimmed of newlines and spaces and only its first character is
                            // kept, so a p of "2.5" is listed as "p2". Surfaces without p add no
                            // entry, so xmlList_p can be shorter than the table.
                            pValue = bufEements.Element("p").Value.Trim(charsToTrim);
                            xmlList_p.Add("p" + pValue.Remove(1));

                        }
                        if (bufEements.Element("a0") != null)
                        {
                            row["a0"] = double.Parse(bufEements.Element("a0").Value);
                        }
                        if (bufEements.Element("a1") != null)
                        {
                            row["a1"] = double.Parse(bufEements.Element("a1").Value);
                        }
                        if (bufEements.Element("a2") != null)
                        {
                            row["a2"] = double.Parse(bufEements.Element("a2").Value);
                        }
                        if (bufEements.Element("a11") != null)
                        {
                            row["a11"] = double.Parse(bufEements.Element("a11").Value);
                        }
                        if (bufEements.Element("a22") != null)
                        {
                            row["a22"] = double.Parse(bufEements.Element("a22").Value);
                        }
                        if (bufEements.Element("a12") != null)
                        {
                            row["a12"] = double.Parse(bufEements.Element("a12").Value);
                        }
                        coefficientTable.Rows.Add(row);
                    }

                    // The file is read and parsed a second time; doc2 serves both the tar tables
                    // and the report built below.
                    StreamReader readFile2 = File.OpenText(pathXmlFile);
                    string docString2 = readFile2.ReadToEnd();
                    readFile2.Close();
                    XDocument doc2 = XDocument.Parse(docString2);

                    DataSet ds;
                    List<DataTable> tarTables = new List<DataTable>();
                    int index = 0;

                    foreach (var bufEements2 in doc2.Root.Elements())
                    {
                        // Every root child other than eeprom and sn needs a type attribute.
                        // Without one, Attribute returns null, .Value throws, and the catch is
                        // reached before getXmlEvent is raised.
                        if (bufEements2.Name != "eeprom" && bufEements2.Name != "sn" && bufEements2.Attribute("type").Value == "tar")
                        {
                        
                            // A non-empty tar element is loaded by DataSet.ReadXml, which infers
                            // the tables from the element. The second inferred table (Tables[1])
                            // is kept, so at least two tables must come out of it.
                            if (bufEements2.Value != "")
                            {
                                ds = new DataSet();
                                using (var reader = bufEements2.CreateReader())
                                {
                                    index++;
                                    ds.ReadXml(reader);
                                    tarTables.Add(ds.Tables[1]);
                                }
                            }
                            else
                            {
                                // An empty tar element removes its path from the list. index
                                // counts only the tables kept, so it is the path's place after
                                // earlier removals. This keeps xmlListPath aligned with tarTables,
                                // assuming paths and tar elements appear in the same order.
                                xmlListPath.RemoveAt(index);
                            }
                        }
                    }
                                                                                  
                    // The event is raised with plain Invoke, so a null getXmlEvent throws here
                    // into the catch; the report-building below runs only after the subscribers
                    // return.
                    getXmlEvent.Invoke(this, new ModelEventReadXml(coefficientTable, xmlListPath, tarTables, eepromString, xmlList_p));
                    // report is a field, so its Sn and Eeprom keep their values from an earlier
                    // call when no report element in this file has sn.
                    List<_File> firstFileList = new List<_File>();
                    List<Point> firstFilePoints = new List<Point>();
                    List<_File> surfaceFileList = new List<_File>();
                    List<_File> otherFiles = new List<_File>();
                    List<List<Point>> otherFilePoints = new List<List<Point>>();
                    Eeprom reportEeprom = new Eeprom();
                    List<Surface> surfaces = new List<Surface>();
                    // declaration is reset so that a file with no encoding in its declaration
                    // leaves it empty.
                    declaration = "";
                    bool firstPassDone = false, eepromInfo = false;
                    int otherFileIndex = 0;
                    
                    bool flagFiles = false, flagDensityFile = false;
                    // Only the first two root children are visited. The first pass builds the
                    // eeprom, first-file and surface-file entries, and the second collects the
                    // remaining point files and then breaks. The loop variable is read only for
                    // the first child's datetime and version attributes.
                    foreach (var bufEements2 in doc2.Root.Elements())
                    {
                        if (firstPassDone == false)
                        {
                            if (doc2.Declaration != null && doc2.Declaration.Encoding != null)
                            {
                                declaration = doc2.Declaration.Encoding.ToString();
                            }
                            // eepromInfo becomes true as soon as any report element has sn. Sn is
                            // read only from the elements that have one.
                            foreach (var elem in doc2.Descendants("report"))
                            {
                                if (elem.Element("sn") != null)
                                {
                                    eepromInfo = true;
                                }
                                if (elem.Element("sn") != null)
                                {
                                    report.Sn = elem.Element("sn").Value;
                                }
                            }
                            if (eepromInfo == true)
                            {
                                // datetime and version come from the document's first root child,
                                // not from an element looked up by name.
                                if (bufEements2.HasAttributes)
                                {
                                    if (bufEements2.Attribute("datetime") != null)
                                    {
                                        reportEeprom.Datetime = bufEements2.Attribute("datetime").Value;
                                    }
                                    if (bufEements2.Attribute("version") != null)
                                    {
                                        reportEeprom.Version = bufEements2.Attribute("version").Value;
                                    }
                                }
                                report.Eeprom = reportEeprom;
                                // Only the first file element is taken, because of the outer
                                // break. The first node of its child list triggers gathering of
                                // all its points, and the inner break stops that from repeating
                                // for later nodes.
                                _File file = new _File();
                                foreach (var el in doc2.Descendants("file"))
                                {
                                    if (el.Attribute("type") != null)
                                    {
                                        file.Type = el.Attribute("type").Value;
                                    }
                                    if (el.Attribute("path") != null)
                                    {
                                        file.Path = el.Attribute("path").Value;
                                    }

                                    foreach (var p in el.Nodes())
                                    {
                                        // p.Parent is the file element itself, so this walks every
                                        // point under the file at any depth; a point missing x or
                                        // y leaves that property unset.
                                        foreach (var el2 in p.Parent.Descendants("point"))
                                        {
                                            Point po = new Point();
                                            if (el2.Element("x") != null)
                                            {
                                                po.X = el2.Element("x").Value;
                                            }
                                            if (el2.Element("y") != null)
                                            {
                                                po.Y = el2.Element("y").Value;
                                            }
                                            firstFilePoints.Add(po);
                                        }
                                        file.Point = firstFilePoints;
                                        break;
                                    }
                                    firstFileList.Add(file);
                                    report.File = firstFileList;
                                    break;
                                }
                            }
                            // The surface file is the second file element when a serial was found
                            // and the first one otherwise; fileCounter picks that position and
                            // only it sets Type and Path.
                            _File file2 = new _File();
                            int fileCounter = 0;
                            foreach (var el in doc2.Descendants("file"))
                            {
                                fileCounter++;
                                if (el.HasAttributes & fileCounter == 2 & eepromInfo == true)
                                {
                                    file2.Type = el.Attribute("type").Value;
                                    file2.Path = el.Attribute("path").Value;
                                }
                                if (el.HasAttributes & fileCounter == 1 & eepromInfo == false)
                                {
                                    file2.Type = el.Attribute("type").Value;
                                    file2.Path = el.Attribute("path").Value;
                                }
                            }
                            // Coefficients are kept here as the raw element text, unlike the
                            // parsed doubles in coefficientTable.
                            foreach (var el in doc2.Descendants("surface"))
                            {
                                Surface sur = new Surface();
                                if (el.Element("a0") != null)
                                {
                                    sur.A0 = el.Element("a0").Value;
                                }
                                if (el.Element("a1") != null)
                                {
                                    sur.A1 = el.Element("a1").Value;
                                }
                                if (el.Element("a2") != null)
                                {
                                    sur.A2 = el.Element("a2").Value;
                                }
                                if (el.Element("a11") != null)
                                {
                                    sur.A11 = el.Element("a11").Value;
                                }
                                if (el.Element("a22") != null)
                                {
                                    sur.A22 = el.Element("a22").Value;
                                }
                                if (el.Element("a12") != null)
                                {
                                    sur.A12 = el.Element("a12").Value;
                                }
                                if (el.Element("p") != null)
                                {
                                    sur.P = el.Element("p").Value;
                                }
                                surfaces.Add(sur);
                            }
                            file2.Surface = surfaces;
                            surfaceFileList.Add(file2);
                            // With a serial, the surface file follows the first file in
                            // report.File; without one, surfaceFileList replaces report.File.
                            if(eepromInfo == true)
                            {
                                report.File.Add(surfaceFileList[0]);
                            }
                            else
                            {
                                report.File = surfaceFileList;
                            }
                            firstPassDone = true;
                        }
                        else
                        {
                            // In the second pass, indexLis counts file elements that have child
                            // nodes. flagFiles limits each file to its first node, and
                            // flagDensityFile skips the first counted file, which the first pass
                            // has already taken.
                            int indexLis = 0;
                            foreach (var el in doc2.Descendants("file"))
                            {
                                foreach (var p in el.Nodes())
                                {
                                    if (flagFiles == false)
                                    {
                                
                                        indexLis++;
                                        if (flagDensityFile == true)
                                        {
                                            _File file = new _File();
                                            if (el.HasAttributes)
                                            {
                                                // Files from the third on are always added. The
                                                // second is added only when no serial is present,
                                                // because with one it is already stored as the
                                                // surface file.
                                                if (indexLis > 2)
                                                {
                                                    file.Type = el.Attribute("type").Value;
                                                    file.Path = el.Attribute("path").Value;
                                                }
                                                if (indexLis == 2 & eepromInfo == false)
                                                {
                                                    file.Type = el.Attribute("type").Value;
                                                    file.Path = el.Attribute("path").Value;
                                                }
                                            }
                                            otherFilePoints.Add(new List<Point>());
                                            foreach (var el2 in p.Parent.Descendants("point"))
                                            {
                                                Point po = new Point();
                                                if (el2.Element("x") != null)
                                                {
                                                    po.X = el2.Element("x").Value;
                                                }
                                                if (el2.Element("y") != null)
                                                {
                                                    po.Y = el2.Element("y").Value;
                                                }
                                                // otherFilePoints and otherFiles grow in step, so
                                                // otherFileIndex indexes the current file in both.
                                                otherFilePoints[otherFileIndex].Add(po);
                                            }
                                            // Each added file is appended to report.File after the
                                            // first-pass entries, in document order.
                                            if (indexLis > 2)
                                            {
                                                file.Point = otherFilePoints[otherFileIndex];
                                                otherFiles.Add(file);
                                                report.File.Add(otherFiles[otherFileIndex]);
                                                otherFileIndex++;
                                            }
                                            if (indexLis == 2 & eepromInfo == false)
                                            {
                                                file.Point = otherFilePoints[otherFileIndex];
                                                otherFiles.Add(file);
                                                report.File.Add(otherFiles[otherFileIndex]);
                                                otherFileIndex++;
                                            }
                                            
                                        }
                                        flagDensityFile = true;
                                        flagFiles = true;
                                    }
                                }
                                // Reset so the first node of the next file element is processed.
                                flagFiles = false;
                            }
                            // Leaves the root loop after the second child, so further root
                            // children are never visited.
                            break;
                        }                      
                    }
                    // oldA03 is the a0 text of the second surface (index 1) in the first
                    // report.File entry that has surfaces, parsed as a double. If there are fewer
                    // than two surfaces, or no such entry, this throws into the catch after the
                    // event has already been raised.
                    oldA03 = double.Parse(report.File[report.File.FindIndex(el => el.Surface != null)].Surface[1].A0);
                }
                catch (Exception ex)
                {
                   MessageBox.Show(ex.Message);
                }
            }
    }
}
