/*
 * Holds the data and display settings for one plotted series as plain mutable properties. These
 * are numeric limits, a name, a unit, a color index and point counters, plus parallel value lists
 * and ZedGraph point lists. The class has no logic of its own, so whatever code fills it must keep
 * these values consistent.
 */
using System.Collections.Generic;
using ZedGraph;

namespace CoefficientsCalculation { 
    public class Axis
    {
        int _sumAxis;

        /// <summary>
        /// The three plain lists start empty here, but Arrlist and filtredArrlist are never created
        /// in this class and stay null until a caller assigns them.
        /// </summary>
        public Axis ()
        {
            datetime = new List<double>();
            _value = new List<double>();
            visibleOfAxis = new List<bool>();
        }
        public int sumAxis
        {
            get { return _sumAxis; }
            set { _sumAxis = value; }
        }

        string _name;
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        string _unitMeasure;
        public string unitMeasure
        {

            get { return _unitMeasure; }
            set { _unitMeasure = value; }
        }

        int _color;
        public int color
        {

            get { return _color; }
            set { _color = value; }
        }

        double _min;
        public double min
        {

            get { return _min; }
            set { _min = value; }
        }

        double _max;
        public double max
        {

            get { return _max; }
            set { _max = value; }
        }

        int _pointer;
        public int pointer
        {
            get { return _pointer; }
            set { _pointer = value; }
        }

        int _sumPoints;
        public int sumPoints
        {
            get { return _sumPoints; }
            set { _sumPoints = value; }
        }

        /// <summary>
        /// datetime, _value and visibleOfAxis are independent lists, and nothing here keeps their
        /// lengths equal or checks that an index in one is valid in another.
        /// </summary>
        public List<double> datetime { get; set; }

        /// <summary>
        /// Despite the leading underscore this is a public auto-property, not a backing field.
        /// </summary>
        public List<double> _value { get; set; }

        public List<bool> visibleOfAxis { get; set; }


        double _maxOfAxis;
        public double maxOfAxis
        {

            get { return _maxOfAxis; }
            set { _maxOfAxis = value; }
        }

        double _minOfAxis;
        public double minOfAxis
        {

            get { return _minOfAxis; }
            set { _minOfAxis = value; }
        }

        double _middleOfAxis;
        public double middleOfAxis
        {

            get { return _middleOfAxis; }
            set { _middleOfAxis = value; }
        }

        /// <summary>
        /// ZedGraph point lists, one unfiltered and one filtered; reading either before assignment
        /// gives null.
        /// </summary>
        public PointPairList Arrlist { get; set; }
        public PointPairList filtredArrlist { get; set; }

        public string nameOfAxis { get; set; }

        public double startMaxValue { get; set; }

        public double startMinValue { get; set; }

        public string nameOfColor { get; set; }

    }

    
}
