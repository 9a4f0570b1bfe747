/*
 * Holds the plotting and bookkeeping state for one loaded data file: a ZedGraph pane, per-axis
 * point lists, colours, names, visibility flags, value ranges, a time window and integer borders.
 * The class derives from GraphPane, yet it also keeps a second, separate pane in its own property.
 */
using System.Collections.Generic;
using ZedGraph;
namespace CoefficientsCalculation
{
    public class GraphFile:GraphPane
    {
        public GraphFile()
        {
            // Only pane is created here. Every list property starts as null until a caller assigns
            // it, so reading one before assignment gives null.
            pane = new GraphPane();
        }

        public GraphPane pane { get; set; }
        public int countOfAxis { get; set; }
        public int minScaleOfMassive { get; set; }
        public List<PointPairList>  drawArrlist { get; set; } 
        public List<PointPairList> filtredArrlist {get; set; }
        public List<string> colorOfAxis { get; set; }
        public List<string> nameOfAxis { get; set; }
        public List<bool> visibleAxis { get; set; }
        public double dateOfFile { get; set; }
        public string nameOfFile { get; set; }
        public double fileTimeStart { get; set; }
        public double fileTimeFinish { get; set; }
        public  int leftBorder {get; set;}
        public int rightBorder {get;set;}
        public List<double> maxList { get; set; }
        public List<double> minList { get; set; }
        public List<double> startMaxList { set; get; }
        public List<double> startMinList { set; get; }
        public double nowTimeStart { get; set; }
        public double nowTimeFinish { get; set; }
        public bool visibleOfXaxis { get; set; }
        public int countOfVisibleAxis1 { get; set; }
        public int countOfVisibleAxis2 { get; set; }
        public bool filterOfMassive { get; set; }
       
    }
}
