/*
 * Declares the commands a view sends to its controller: opening and saving report files, showing,
 * colouring, zooming and cutting axes, running the 6- and 3-coefficient and per-quantity fits,
 * editing XML tables and adding or removing tar rows. Most have an IModel method taking the same
 * parameters, such as getFile and change or getXml and ReadXml.
 */
using System.Collections.Generic;

namespace CoefficientsCalculation
{
    public interface IController { 
        void getTextFile(bool fileOpen);
        void saveTextFile(string RPTFile, string XMLFile);
        void getFile(string openFilePath, string openFileName, int rptType);
        void axisIsVisible(int numberAxis, bool visibleAxis);   
        void showAll();         
        void deleteAll();    
        void axisColor(int numberAxis, int colorNumber);   
        void zoomGraph(double left, double right, bool doubleClickCheck, int selectedIndex);
        void aproximation_6(List<bool> visibleOfGraph);       
        void aproximation_3(List<bool> visibleOfGraph); 
        void cutAxisNow(double left, double right, int selectedIndex);  
        void getXml (string openXmlPath);
        void deleteFile(int numFile);
        void writeXml(string pathSavefile);
        void changeXml1(int row, int column, string newValue);
        /// <summary>
        /// Differs from changeXml1 only by numTable, which selects among several tables.
        /// </summary>
        void changeXml2(int row, int column, string newValue, int numTable);
        void aproximationPressure(int numberFile);
        void aproximationDensity(int numberFile);
        void aproximationFlowRate(int numberFile );
        void aproximationRate(int numberFile );
        void returnRemote(int numberFile);
        /// <summary>
        /// left and right bound an x range on the chosen file's graph.
        /// </summary>
        void saveZeroRate(double left, double right, int numberFile);
        void addDensityRate(bool reCalcCheck);
        void addXMLFile();
        void copyDensity();
        void addTarRow(string nameOfTarTable);
        void removeTarRow(string nameOfTarTable, int removeIndex);
    }
}
