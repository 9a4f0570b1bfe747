/*
 * Connects a view and a model, passing each user action from the view straight to the model. The
 * controller keeps no state beyond the two references it is given. It does not check arguments or
 * return results, so the model alone decides what happens and tells the view through the observer
 * link made in the constructor.
 */
using System.Collections.Generic;
using ZedGraph;

namespace CoefficientsCalculation
{
    public class Controller : IController
    {
        #region Attributes

        private IView view;
        private IModel model;

        #endregion

        #region c'tor
        /// <summary>
        /// Both links must be made here: without setController the view cannot call back into this
        /// object, and without attach the model's updates would never reach the view.
        /// </summary>
        public Controller(IView v, IModel m)
        {
            this.view = v;
            this.model = m;

            // Register the controller with the view
            view.setController(this);
            // The view passed in must also implement IModelObserver; otherwise this cast throws
            // InvalidCastException and construction fails after setController has already run.
            model.attach((IModelObserver)view);
        }

        /// <summary>
        /// The path, name and rptType go to model.change unchanged, and any failure to read the
        /// file is left for the model to handle.
        /// </summary>
        public void getFile(string openFilePath, string openFileName, int rptType)
        {
            this.model.change(openFilePath, openFileName, rptType);
        }

        public void axisIsVisible(int numberAxis, bool visibleAxis)
        {
            this.model.visibleAxis(numberAxis, visibleAxis);
        }

        public void showAll()
        {
            this.model.showAllAxis();
        }

        public void deleteAll()
        {
            this.model.deleteAllAxis();
        }

        public void axisColor(int numberAxis, int colorNumber)
        {
            this.model.colorChange(numberAxis, colorNumber);
        }

        public void aproximation_6(List<bool> visibleOfGraph)
        {
            this.model.aproximationAxis_6(visibleOfGraph);
        }

        public void aproximation_3(List<bool> visibleOfGraph)
        {
            this.model.aproximationAxis_3(visibleOfGraph);
        }

        /// <summary>
        /// The zoom bounds, the double-click flag and the selected index are forwarded as given,
        /// with no check that left is less than right.
        /// </summary>
        public void zoomGraph(double left, double right, bool doubleClickCheck, int selectedIndex)
        {
            this.model.zoom(left, right, doubleClickCheck,selectedIndex);
        }

        /// <summary>
        /// This has the same argument shape as zoomGraph but calls a separate model operation, so
        /// the two must not be swapped.
        /// </summary>
        public void cutAxisNow(double left, double right, int selectedIndex)
        {
            model.cutAxisNow(left, right,selectedIndex);
        }

        public void getXml(string openXmlPath)
        {
            model.ReadXml(openXmlPath);
        }

        public void deleteFile(int numFile)
        {
            model.deleteFile(numFile);
        }

        public void changeXml1(int row, int column, string newValue)
        {
            model.ChangeXml1(row, column, newValue);
        }

        public void changeXml2(int row, int column, string newValue, int numTable)
        {
            model.ChangeXml2(row, column, newValue,numTable);
        }

        public void writeXml(string pathSavefile)
        {
            model.WriteXml(pathSavefile);
        }

        public void getTextFile(bool fileOpen)
        {
            model.GetTextFile(fileOpen);
        }

        public void saveTextFile(string RPTFile, string XMLFile)
        {
            model.SaveTextFile(RPTFile, XMLFile);
        }

        public void aproximationPressure(int numberFile)
        {
            model.aproximationPressure(numberFile);
        }

        public void aproximationDensity(int numberFile)
        {
            model.aproximationDensity(numberFile);
        }

        public void aproximationFlowRate(int numberFile)
        {
            model.aproximationFlowRate(numberFile);
        }

        public void aproximationRate(int numberFile)
        {
            model.aproximationRate(numberFile);
        }

        public void returnRemote(int numberFile)
        {
            model.returnRemote(numberFile);
        }

        public void saveZeroRate(double left, double right, int numberFile)
        {
            model.saveZeroRate(left, right, numberFile);
        }

        /// <summary>
        /// Some wrapper names here differ from the model methods they call: addDensityRate calls
        /// addDensityAndRate, copyDensity calls copyDensityTable, and the tar row methods call
        /// addTarTableRow and removeTarTableRow.
        /// </summary>
        public void addDensityRate(bool reCalcCheck)
        {
            model.addDensityAndRate(reCalcCheck);
        }

        public void addXMLFile()
        {
            model.addXMLFile();
        }

        public void copyDensity()
        {
            model.copyDensityTable();
        }

        public void addTarRow(string nameOfTarTable)
        {
            model.addTarTableRow(nameOfTarTable);
        }

        /// <summary>
        /// removeIndex goes to the model without a range check, so any bounds handling belongs to
        /// the model.
        /// </summary>
        public void removeTarRow(string nameOfTarTable, int removeIndex)
        {
            model.removeTarTableRow(nameOfTarTable, removeIndex);
        }
        #endregion
    }
}
