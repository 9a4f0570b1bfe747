using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CoefficientsCalculation.Tests
{
    /// <summary>
    /// Joins Model, Form1 and Controller as Program.Main does, on a shown window, with the
    /// model's static lists cleared first.
    /// </summary>
    class App : IDisposable
    {
        public readonly Model model;
        public readonly Form1 form;
        public readonly Controller controller;
        readonly List<string> boxes = new List<string>();
        readonly Timer timer = new Timer { Interval = 50 };
        public readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public App()
        {
            foreach (FieldInfo field in typeof(Model).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                ((IList)field.GetValue(null)).Clear();
            }
            Directory.CreateDirectory(folder);
            model = new Model();
            form = new Form1();
            controller = new Controller(form, model);
            form.Show();
            // Every message box is closed at once; its caption is kept for Answer, and one that no
            // Answer took fails the test.
            timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1)).ToList())
                {
                    boxes.Add(box.Text);
                    box.Close();
                }
            };
            timer.Start();
        }

        public string PathOf(string name)
        {
            return Path.Combine(folder, name);
        }

        public static double[] Ys(ZedGraph.CurveItem curve)
        {
            return Enumerable.Range(0, curve.Points.Count).Select(k => curve.Points[k].Y).ToArray();
        }

        /// <summary>
        /// Opens a recording the way the form's menu does.
        /// </summary>
        public void Open(string name, int rptType)
        {
            controller.getFile(PathOf(name), name, rptType);
        }

        /// <summary>
        /// Runs the action; returns the captions of the message boxes it showed.
        /// </summary>
        public List<string> Answer(Action action)
        {
            action();
            List<string> shown = new List<string>(boxes);
            boxes.Clear();
            return shown;
        }

        public void Dispose()
        {
            timer.Dispose();
            form.Dispose();
            Directory.Delete(folder, true);
            Assert.Empty(boxes);
        }
    }
}
