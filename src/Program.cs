/*
 * Wires a Model, the main form and a Controller over both, then runs the form's message loop.
 * After the form closes, if form1.fileOpen is set, the program writes config.txt in the current
 * directory with a [colors] section, then the last .rpt folder and .xml path.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace CoefficientsCalculation
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs the single-threaded apartment for dialogs and the clipboard.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Model model = new Model();
            Form1 form1 = new Form1();
            Controller controller = new Controller(form1, model);
           
            Application.EnableVisualStyles();
            Application.Run(form1);

            if (form1.fileOpen)
            {
                string currDir = Environment.CurrentDirectory;
                // false overwrites any existing config.txt rather than appending.
                StreamWriter writer = new StreamWriter(Path.Combine(currDir, "config.txt"), false, Encoding.UTF8);

                writer.WriteLine("[colors]");
                // The count comes from the enum's sixteen names, not from colorsList.
                for (int i = 0; i < Enum.GetNames(typeof(ColorsGraph)).Length; i++)
                {
                    writer.WriteLine(model.colorsList[i]);
                }
                writer.WriteLine("[rptpath]");
                writer.WriteLine(model.LastRPTFilePath);
                writer.WriteLine("[xmlpath]");
                writer.WriteLine(model.LastXMLFilePath);
                writer.Close();
            }
        }
    }
}
