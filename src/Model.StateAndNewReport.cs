/*
 * Declares the model contract and its state: fitted coefficient arrays, static per-file lists,
 * five tar tables and the events raised toward observers. addXMLFile turns the current
 * coefficients into five surfaces (p1, p3, p6, p7, p5), shows them with the tar tables through
 * getXmlEvent, then replaces report.File with one .cor entry and five .tar entries built from
 * those tables. copyDensityTable, addTarTableRow and removeTarTableRow edit that report's point
 * lists in place and notify observers, so they need report.File filled first. None lets an
 * exception escape: failures end in a message box or an error-code event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZedGraph;
using System.Xml.Serialization;
using System.IO;
using System.Data;

namespace CoefficientsCalculation
{
    /// <summary>
    /// addXMLFile, copyDensityTable and the tar-row methods report their results through events
    /// rather than return values and catch their own exceptions.
    /// </summary>
    public interface IModel {   
        void attach(IModelObserver imo);        
        void change(string openFilePath, string openFileName, int rptType);   
        void visibleAxis(int numberAxis, bool visibleAxis);  
        void showAllAxis();     
        void deleteAllAxis();     
        void colorChange(int numberAxis, int colorNumber);   
        void zoom(double left, double right, bool doubleClickChecked, int selectedIndex);      
        void aproximationAxis_6(List<bool> visibleOfGraph);     
        void aproximationAxis_3(List<bool> visibleOfGraph);    
        void cutAxisNow(double left, double right, int selectedIndex);    
        void deleteFile(int numFile);
        void ReadXml(string openXmlPath);
        void WriteXml(string _pathSaveFile);
        void ChangeXml1(int _row, int _column, string _newValue);
        void ChangeXml2(int _row, int _column, string _newValue, int numTable);
        void GetTextFile(bool fileIsOpen);
        void SaveTextFile(string RPTFile, string XMLFile);
        void aproximationPressure(int numberFile);
        void aproximationDensity(int numberFile);
        void aproximationFlowRate(int numberFile);
        void aproximationRate(int numberFile);
        void returnRemote(int numberFile);
        void saveZeroRate(double left, double right, int numberFile);
        void addDensityAndRate(bool reCalcCheck);
        void addXMLFile();
        void copyDensityTable();
        void addTarTableRow(string nameOfTarTable);
        void removeTarTableRow(string nameOfTarTable, int removeIndex);       
    }

    public partial class Model:IModel {        
        /// <summary>
        /// Written in index order to columns a0, a1, a2, a11, a22, a12 of the p1 row and p1
        /// surface, so the array order must keep matching that column order.
        /// </summary>
        private double[] A6 = new double[6]; // коэффициенты A0, A1, A2, A11, A22, A12 для поверхностей ВПЛОТНОСТИ и РАСХОДА
        /// <summary>
        /// addXMLFile puts these into a0 to a2 of the p3 row and surface with the quadratic terms
        /// zeroed; p3's a0 is also what oldA03 records.
        /// </summary>
        private double[] A3 = new double[3]; //коэффициенты A0, A1, A2 для поверхностей полиномов ДАВЛЕНИЯ, ЧАСТОТЫ ТЕМПЕРАТУРЫ И ГРВ
        /// <summary>
        /// addXMLFile writes [2] to a11 and [1] to a22 of p6, raising a magnitude of [1] below 1e-7
        /// to 1e-7 with its sign.
        /// </summary>
        private double[] PressureCoeff = new double[3]; //коэффициенты для полинома ретро-давления
        /// <summary>
        /// addXMLFile copies [0] to [2] into a0 to a2 of p7 and zeroes that surface's a11, a22 and
        /// a12.
        /// </summary>
        private double[] FlowRateCoeff = new double[6]; //коэффициенты для полинома расхода
 
        public List<Stack<List<RemoveInterval>>> removeIntervals = new List<Stack<List<RemoveInterval>>>(); //список интервалов удаления на Оси
        public List<List<int>> saveZeroBorders = new List<List<int>>(); //список границ на обнуление RGR-координаты
        /// <summary>
        /// Program writes its first sixteen entries, one per ColorsGraph name, to config.txt on
        /// exit when a file was opened, so it must hold at least that many then or the write
        /// throws.
        /// </summary>
        public List<string> colorsList = new List<string>();

        private List<double> newPoint = new List<double>(); //новый массив значений по оси O(x)
        private List<double> newA03 = new List<double>(); //список нового коэффициента A0 плотности

        /// <summary>
        /// Static, like the lists declared below it, so they are shared by every Model instance and
        /// are not reset when a new Model is constructed.
        /// </summary>
        public static List<Axis> axisList = new List<Axis>(); //список всех осей Y (вспомогательный)
        public static List<List<Axis>> saveAxisLists = new List<List<Axis>>(); //список всех списков осей "Y" по количеству файлов

        /// <summary>
        /// addXMLFile reads each of the five tar tables by column: column 0 of a row becomes a
        /// point's x and column 1 its y.
        /// </summary>
        private DataTable pressureTar = new DataTable(); //таблица полинома ДАВЛЕНИЯ
        private DataTable densityTar = new DataTable(); //таблица полинома ПЛОТНОСТИ
        private DataTable coriolTar = new DataTable(); //таблица полинома КОРИОЛИСА
        private DataTable rotateTar = new DataTable(); //таблица полинома ВРАЩЕНИЕ
        private DataTable rgrTar = new DataTable(); //таблица полинома ГРВ

        public static List<Step> stepList = new List<Step>(); //список всех Шагов
        public static List<double> sumList = new List<double>(); //список сумм приращений Трубок tick
        public static List<double> maxListF = new List<double>(); //список максимальных значений Трубок (для заполнения пустот)
        public static List<double> minListF = new List<double>(); //список минимальных значений Трубок (для заполнения пустот)
        public static List<double> middleListF = new List<double>(); //список среднего значений Трубок (вместо пустот)
        public static List<DataTimeRecord> dtrList = new List<DataTimeRecord>(); //список дата-время с сервера 
        public static List<PointPairList> filtredArrlistF = new List<PointPairList>(); //список массива ф5 для аппроксимаций ОФ1, ОФ4

        public static List<string> nameOfAxisF = new List<string>(); //список названий файлов ф5
        public static List<double> startMaxValueF = new List<double>(); //список максимальных значений Трубок (для заполнения пустот)
        public static List<double> startMinValueF = new List<double>(); //список минимальных значений Трубок (для заполнения пустот)
        public static List<string> nameOfColorF = new List<string>(); //список имён цветов Осей ф5
        public static List<int> listOfNumFilter = new List<int>(); //список номеров самых первых файлов
        public static List<int> listOfMinScales = new List<int>(); //количество точек у графиков перед Зумом и Уменьшением (min)

        private string colorDensity = "Red";    //пользовательский выбранный цвет ПЛОТНОСТИ
        private string colorRate = "Green";     //пользовательский выбранный цвет РАСХОДА

        //------------------------------------------------------
        private Report report = new Report();
        private string declaration = "UTF-8";
        private string pathXmlFileWrite; //путь открытого XML-файла
        /// <summary>
        /// Set at the end of addXMLFile from the p3 surface's a0 as it was formatted, not from the
        /// raw A3[0].
        /// </summary>
        private double oldA03; //прежнее значение A0 поверхности p3

        /// <summary>
        /// Written under [rptpath] and [xmlpath] in config.txt when the program exits with a file
        /// open; a null path writes an empty line there.
        /// </summary>
        public string LastRPTFilePath; //последняя папка rpt-файлов
        public string LastXMLFilePath; //последний XML-файл

        private int sumOfReadAxis; //количество осей, прочитанных из первого файла пары
        private string openFile1, openFile2; //пара файлов .rpt и Ex.rpt
        private int sumOfOpenGraph; //количество открытых файлов
        private int countOfAxisFirstOpenFile; //количество осей первого открытого файла
        private string _nameOfFile;
        private int minScaleOfAxisMassive; //общее количество точек осей файла
        private bool filterOfMassives, zoomFilter, doubleClickCheck;
        private int numOfFilter; //шаг прореживания
        private bool reCalcGraphCheck; //добавлены ли оси плотности и расхода
        private int countOfCoefficients; //число коэффициентов аппроксимации (6 или 3)
        private int indexAveragePressure, indexAverageDensity;
        private double sPressureZero, sDensityZero;

        /// <summary>
        /// Every event shown raised in this class is called through Invoke without a null check, so
        /// an observer must have subscribed first; otherwise the NullReferenceException lands in
        /// that method's catch block.
        /// </summary>
        public event ModelHandler<Model> changed;
        public event ModelHandlerVisible<Model> visibleEvent;
        public event ModelHandlerShowDelete<Model> showedAllEvent;
        public event ModelHandlerShowDelete<Model> deletedAllEvent;
        public event ModelHandlerColor<Model> colorChangedEvent;
        public event ModelHandlerZoom<Model> zoomEvent;
        public event ModelHandlerAprox_6<Model> aproxEvent_6;
        public event ModelHandlerAprox_3<Model> aproxEvent_3;
        public event ModelHandlerCut<Model> cutAxisEvent;
        public event ModelHandlerErrorCount<Model> errorCountEvent;
        public event ModelHandlerDeleteFile<Model> deleteFileEvent;
        public event ModelHandlerReCalculate<Model> reCalculateEvent;
        public event ModelHandlerReadXml<Model> getXmlEvent;
        public event ModelHandlerGetTextFile<Model> getTextFileEvent;
        public event ModelHandlerSaveTextFile<Model> saveTextFileEvent;
        public event ModelHandlerPressureAprox<Model> aproxPressureEvent;
        public event ModelHandlerDensityTar<Model> aproxDensityEvent;
        public event ModelHandlerFlowRate<Model> aproxFlowRateEvent;
        public event ModelHandlerRate<Model> aproxRateEvent;
        public event ModelHandlerReturnRemote<Model> returnRemoveEvent;
        public event ModelHandlerSaveZeroRate<Model> saveZeroRateEvent;
        public event ModelHandlerCopyDensity<Model> copyDensityEvent;
        public event ModelHandlerAddTarRow<Model> addTarRowEvent;
        public event ModelHandlerRemoveTarRow<Model> removeTarRowEvent;

        public Model(){}

        /// <summary>
        /// An .rpt2 sample is an Int32 whose four bytes are an IEEE-754 single.
        /// </summary>
        private float eDataToFloat(int data)
        {
            // Reinterprets the bits instead of converting the number: the int 1065353216
            // (0x3F800000) gives 1.0f, not 1065353216.0f. Both calls use the host byte order, so
            // the four bytes round-trip unchanged.
            return BitConverter.ToSingle(BitConverter.GetBytes(data), 0);
        }

        /// <summary>
        /// Builds a new report from the fitted coefficients and the five tar tables: first shows
        /// them to observers as a component table, then rebuilds report.File. Any exception stops
        /// the build and is shown in a message box, and report.File keeps its previous contents
        /// when the failure comes before it is replaced.
        /// </summary>
        public void addXMLFile()
        {
            DataTable xmlComponentTable;
            List<string> surfaceIndexes = new List<string>();
            List<string> pathTarFile = new List<string>();
            List<DataTable> tarDataTables = new List<DataTable>();
            string xmlComponentType = "";

            //таблица Сечения измерений ---------------
            try
            {
                // The returned table must have columns a0, a1, a2, a11, a22 and a12, or the row
                // assignments below throw and end the build.
                xmlComponentTable = TableXML();

                DataRow dataRow = null;
                // APathTar and tarDataTables are parallel lists: entry k of each names and holds
                // the same table, so both follow the order pressure, density, coriol, rotate, rgr.
                List<string> APathTar = new List<string>();
                APathTar.Add("\\internal\\pressure.tar");
                APathTar.Add("\\external\\density.tar");
                APathTar.Add("\\external\\coriol.tar");
                APathTar.Add("\\external\\rotate.tar");
                APathTar.Add("\\external\\rgr.tar");
                // Labels follow the order the rows are added below (p1, p3, p6, p7, p5), so
                // component-table row k belongs to surfaceIndexes[k].
                surfaceIndexes.Add("p1");
                surfaceIndexes.Add("p3");
                surfaceIndexes.Add("p6");
                surfaceIndexes.Add("p7");
                surfaceIndexes.Add("p5");

                dataRow = xmlComponentTable.NewRow();
                dataRow["a0"] = A6[0];
                dataRow["a1"] = A6[1];
                dataRow["a2"] = A6[2];
                dataRow["a11"] = A6[3];
                dataRow["a22"] = A6[4];
                dataRow["a12"] = A6[5];
                xmlComponentTable.Rows.Add(dataRow);

                dataRow = xmlComponentTable.NewRow();
                dataRow["a0"] = A3[0];
                dataRow["a1"] = A3[1];
                dataRow["a2"] = A3[2];
                dataRow["a11"] = 0;
                dataRow["a22"] = 0;
                dataRow["a12"] = 0;
                xmlComponentTable.Rows.Add(dataRow);

                dataRow = xmlComponentTable.NewRow();
                dataRow["a0"] = 0;
                dataRow["a1"] = 0;
                dataRow["a2"] = 0;
                dataRow["a11"] = PressureCoeff[2];
                // A magnitude under 1e-7 is replaced by 1e-7 with the same sign: 3e-8 becomes 1e-7
                // and -3e-8 becomes -1e-7, which survive seven-decimal formatting as 0.0000001.
                // Exactly 0 has Math.Sign 0 and stays 0.
                if (Math.Abs(PressureCoeff[1]) < 0.0000001)
                {
                    dataRow["a22"] = Math.Sign(PressureCoeff[1]) * 0.0000001;
                }
                else
                    dataRow["a22"] = PressureCoeff[1];
                dataRow["a12"] = 0;
                xmlComponentTable.Rows.Add(dataRow);

                dataRow = xmlComponentTable.NewRow();
                dataRow["a0"] = FlowRateCoeff[0];
                dataRow["a1"] = FlowRateCoeff[1];
                dataRow["a2"] = FlowRateCoeff[2];
                dataRow["a11"] = 0;
                dataRow["a22"] = 0;
                dataRow["a12"] = 0;
                xmlComponentTable.Rows.Add(dataRow);           

                // The p5 row holds fixed constants instead of fitted values, and surface p5 below
                // repeats them, so the two must change together.
                dataRow = xmlComponentTable.NewRow();
                dataRow["a0"] = 1000;
                dataRow["a1"] = 0;
                dataRow["a2"] = 100;
                dataRow["a11"] = 0.1;
                dataRow["a22"] = 10;
                dataRow["a12"] = 0.1;
                xmlComponentTable.Rows.Add(dataRow);
//------------------------------------------------------

                tarDataTables.Add(pressureTar);
                tarDataTables.Add(densityTar);
                tarDataTables.Add(coriolTar);
                tarDataTables.Add(rotateTar);
                tarDataTables.Add(rgrTar);
                // Observers are notified before report.File is rebuilt, so an exception thrown by
                // a handler skips the rebuild and leaves the previous report in place.
                getXmlEvent.Invoke(this, new ModelEventReadXml(xmlComponentTable, APathTar, tarDataTables, xmlComponentType, surfaceIndexes));

                //создание нового XML-файла
                Surface p1 = new Surface();
                // Formatting uses the current culture's decimal separator, while each P value is a
                // fixed string with a comma.
                p1.A0 = String.Format("{0:0.0000000}", A6[0]);
                p1.A1 = String.Format("{0:0.0000000}", A6[1]);
                p1.A2 = String.Format("{0:0.0000000}", A6[2]);
                p1.A11 = String.Format("{0:0.0000000}", A6[3]);
                p1.A22 = String.Format("{0:0.0000000}", A6[4]);
                p1.A12 = String.Format("{0:0.0000000}", A6[5]);
                p1.P = "1,0000000";

                Surface p3 = new Surface();
                p3.A0 = String.Format("{0:0.0000000}", A3[0]);
                p3.A1 = String.Format("{0:0.0000000}", A3[1]);
                p3.A2 = String.Format("{0:0.0000000}", A3[2]);
                p3.A11 = String.Format("{0:0.0000000}", 0);
                p3.A22 = String.Format("{0:0.0000000}", 0);
                p3.A12 = String.Format("{0:0.0000000}", 0);
                p3.P = "3,0000000";

                Surface p6 = new Surface();
                p6.A0 = String.Format("{0:0.0000000}", 0);
                p6.A1 = String.Format("{0:0.0000000}", 0);
                p6.A2 = String.Format("{0:0.0000000}", 0);
                p6.A11 = String.Format("{0:0.0000000}", PressureCoeff[2]);
                // Same signed 1e-7 floor as the p6 table row, so the displayed table and the saved
                // surface agree.
                if (Math.Abs(PressureCoeff[1]) < 0.0000001)
                {
                    p6.A22 = String.Format("{0:0.0000000}", Math.Sign(PressureCoeff[1]) * 0.0000001);
                }
                else
                    p6.A22 = String.Format("{0:0.0000000}", PressureCoeff[1]);
                p6.A12 = String.Format("{0:0.0000000}", 0);
                p6.P = "6,0000000";

                Surface p7 = new Surface();
                p7.A0 = String.Format("{0:0.0000000}", FlowRateCoeff[0]);
                p7.A1 = String.Format("{0:0.0000000}", FlowRateCoeff[1]);
                p7.A2 = String.Format("{0:0.0000000}", FlowRateCoeff[2]);
                p7.A11 = String.Format("{0:0.0000000}", 0);
                p7.A22 = String.Format("{0:0.0000000}", 0);
                p7.A12 = String.Format("{0:0.0000000}", 0);
                p7.P = "7,0000000";

                Surface p5 = new Surface();
                p5.A0 = String.Format("{0:0.0000000}", 1000);
                p5.A1 = String.Format("{0:0.0000000}", 0);
                p5.A2 = String.Format("{0:0.0000000}", 100);
                p5.A11 = String.Format("{0:0.0000000}", 0.1);
                p5.A22 = String.Format("{0:0.0000000}", 10);
                p5.A12 = String.Format("{0:0.0000000}", 0.1);
                p5.P = "5,0000000";
            
                //файл с поверхностями р1, р3, р5, р6, р7 density.cor
                _File fileCor = new _File();
                // The cor entry carries surfaces only and leaves Point null, while each tar entry
                // below carries points and leaves Surface null.
                fileCor.Type = "cor";
                List<Surface> surfaceList = new List<Surface>();
                surfaceList.Add(p1);
                surfaceList.Add(p3);
                surfaceList.Add(p6);
                surfaceList.Add(p7);
                surfaceList.Add(p5);
                fileCor.Surface = surfaceList;
                fileCor.Path = "\\external\\density.cor";
                fileCor.Point = null;

                //файл pressure.tar
                List<Point> pressurePointList = new List<Point>();
                Point pt;
                // An empty table yields an empty point list that is still added as a file entry;
                // each cell gets seven decimals, so 2.5 becomes 2.5000000 with the culture's
                // separator.
                for (int i = 0; i < pressureTar.Rows.Count; i++)
                {
                    pt = new Point();
                    pt.X = String.Format("{0:0.0000000}", pressureTar.Rows[i][0]);
                    pt.Y = String.Format("{0:0.0000000}", pressureTar.Rows[i][1]);
                    pressurePointList.Add(pt);
                }
                _File fileTar_Press = new _File();
                fileTar_Press.Type = "tar";
                fileTar_Press.Path = "\\internal\\pressure.tar";
                fileTar_Press.Surface = null;
                fileTar_Press.Point = pressurePointList;

                //файл density.tar
                List<Point> densityPointList = new List<Point>();
                for (int i = 0; i < densityTar.Rows.Count; i++)
                {
                    pt = new Point();
                    pt.X = String.Format("{0:0.0000000}", densityTar.Rows[i][0]);
                    pt.Y = String.Format("{0:0.0000000}", densityTar.Rows[i][1]);
                    densityPointList.Add(pt);
                }
                _File fileTar_Dens = new _File();
                fileTar_Dens.Type = "tar";
                // copyDensityTable finds this entry by exactly this path string.
                fileTar_Dens.Path = "\\external\\density.tar";
                fileTar_Dens.Surface = null;
                fileTar_Dens.Point = densityPointList;

                //файл coriol.tar
                List<Point> cariolPointList = new List<Point>();
                for (int i = 0; i < coriolTar.Rows.Count; i++)
                {
                    pt = new Point();
                    pt.X = String.Format("{0:0.0000000}", coriolTar.Rows[i][0]);
                    pt.Y = String.Format("{0:0.0000000}", coriolTar.Rows[i][1]);
                    cariolPointList.Add(pt);
                }
                _File fileTar_Corol = new _File();
                fileTar_Corol.Type = "tar";
                fileTar_Corol.Path = "\\external\\coriol.tar";
                fileTar_Corol.Surface = null;
                fileTar_Corol.Point = cariolPointList;

                //файл rotate.tar
                List<Point> rotatePointList = new List<Point>();
                for (int i = 0; i < rotateTar.Rows.Count; i++)
                {
                    pt = new Point();
                    pt.X = String.Format("{0:0.0000000}", rotateTar.Rows[i][0]);
                    pt.Y = String.Format("{0:0.0000000}", rotateTar.Rows[i][1]);
                    rotatePointList.Add(pt);
                }
                _File fileTar_Rotate = new _File();
                fileTar_Rotate.Type = "tar";
                fileTar_Rotate.Path = "\\external\\rotate.tar";
                fileTar_Rotate.Surface = null;
                fileTar_Rotate.Point = rotatePointList;

                //файл rgr.tar
                List<Point> rgrPointList = new List<Point>();
                for (int i = 0; i < rgrTar.Rows.Count; i++)
                {
                    pt = new Point();
                    pt.X = String.Format("{0:0.0000000}", rgrTar.Rows[i][0]);
                    pt.Y = String.Format("{0:0.0000000}", rgrTar.Rows[i][1]);
                    rgrPointList.Add(pt);
                }
                _File fileTar_Rgr = new _File();
                fileTar_Rgr.Type = "tar";
                // copyDensityTable also accepts \internal\rgr.tar for this table, so a report
                // loaded elsewhere may use either path.
                fileTar_Rgr.Path = "\\external\\rgr.tar";
                fileTar_Rgr.Surface = null;
                fileTar_Rgr.Point = rgrPointList;

                //добавление новых файлов в XML
                List<_File> _fileList = new List<_File>();
                _fileList.Add(fileCor);
                _fileList.Add(fileTar_Press);
                _fileList.Add(fileTar_Dens);
                _fileList.Add(fileTar_Corol);
                _fileList.Add(fileTar_Rotate);
                _fileList.Add(fileTar_Rgr);
                // Replaces the whole list, so any files the previous report held are dropped.
                report.File = _fileList;

                //не изменённое значение коэффициента A0 плотности
                oldA03 = Double.Parse(report.File[report.File.FindIndex(el => el.Surface != null)].Surface[1].A0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void copyDensityTable()
        {
            try
            {
                // A -1 from either path lookup or marker search makes an indexer throw, and so
                // does a Y value that Double.Parse rejects or a missing copyDensityEvent
                // subscriber; each case ends in error code 6 instead of an exception.
                int densityIndex = report.File.FindIndex(el => el.Path == @"\external\density.tar");
                int rgrIndex = report.File.FindIndex(el => el.Path == @"\external\rgr.tar" || el.Path ==  @"\internal\rgr.tar");
                // A Y from 0.99 to 1.01 inclusive counts as the mark, so 1.005 matches and 0.985
                // does not; the rgr search needs a Y that parses to exactly 0, and in both
                // searches the first match wins.
                int densityFromIndex = report.File[densityIndex].Point.FindIndex(el => Double.Parse(el.Y) >= 0.99 && Double.Parse(el.Y) <= 1.01); //блок записи засечки режим ГРВ = +1
                int rgrFromIndex = report.File[rgrIndex].Point.FindIndex(el => Double.Parse(el.Y) == 0); //блок определения где ГРВ = 0
 
                // Rows are copied until either table runs out, so with densityFromIndex 2,
                // rgrFromIndex 5 and 10 rows in each table rgr rows 5 to 9 get density rows 2 to 6.
                for (int i = 0; i + rgrFromIndex < report.File[rgrIndex].Point.Count && i + densityFromIndex < report.File[densityIndex].Point.Count; i++) //копирование таблицы ПЛОТНОСТИ
                {
                    // Only rgr x values change: rgr y values and the density table are left as
                    // they were.
                    report.File[rgrIndex].Point[i + rgrFromIndex].X = report.File[densityIndex].Point[i + densityFromIndex].Y;
                }
                // Both file indexes are sent one lower, matching the tar-table positions that
                // addXMLFile's ordering gives.
                copyDensityEvent.Invoke(this, new ModelEventCopyDensity(densityIndex - 1, rgrIndex - 1, densityFromIndex, rgrFromIndex));
            }
            catch
            {
                errorCountEvent.Invoke(this, new ModelEventErrorCount(6));//нет файла density.tar
            }
        }

        /// <summary>
        /// nameOfTarTable must equal a stored Path exactly, such as \external\density.tar; an
        /// unknown name gives index -1, the indexer throws and the message box shows the error.
        /// </summary>
        public void addTarTableRow(string nameOfTarTable) //добавить строку
        {
            try
            {
                // This local hides the newPoint field for the rest of the method.
                Point newPoint = new Point();
                newPoint.X = String.Format("{0:0.0000000}", 0);
                newPoint.Y = String.Format("{0:0.0000000}", 0);
                // Appends at the end of the table, so the new zero row becomes the last point.
                report.File[report.File.FindIndex(el => el.Path == nameOfTarTable)].Point.Add(newPoint);
                addTarRowEvent.Invoke(this, new ModelEventAddTarRow());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// removeIndex is a position in that file's point list; an out-of-range index or an unknown
        /// table name throws, which shows a message box and skips removeTarRowEvent.
        /// </summary>
        public void removeTarTableRow(string nameOfTarTable, int removeIndex) //удалить строку
        {
            try
            {
                report.File[report.File.FindIndex(el => el.Path == nameOfTarTable)].Point.RemoveAt(removeIndex);
                removeTarRowEvent.Invoke(this, new ModelEventRemoveTarRow());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
