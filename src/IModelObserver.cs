/*
 * Defines the notification side of the model and view: one generic delegate per event-argument
 * type, each taking the sender and its args, and IModelObserver, the methods a form implements to
 * react to each model event. Model declares its events with these delegates closed over Model, so
 * handlers receive the concrete Model while observer methods take IModel. Some argument types
 * serve two notifications: ModelEventShowDelete for showing and for deleting all axes,
 * ModelEventChangeXml for both table edits, and ModelEventReadXml for reading an XML file and for
 * building a new one.
 */
namespace CoefficientsCalculation
{
    /// <summary>
    /// IModel here is a type parameter that hides the IModel interface inside each delegate; Model
    /// instantiates it as ModelHandler&lt;Model&gt;, so the sender type is whatever the event
    /// declaration names.
    /// </summary>
    public delegate void ModelHandler<IModel>(IModel sender, ModelEventArgs e); //для получения масштабов
    public delegate void ModelHandlerVisible<IModel>(IModel sender, ModelEventArgsVisible e); //для ВИДИМОСТИ осей
    public delegate void ModelHandlerShowDelete<IModel>(IModel sender, ModelEventShowDelete e);
    public delegate void ModelHandlerColor<IModel>(IModel sender, ModelEventColor e); //для ЦВЕТА осей
    public delegate void ModelHandlerZoom<IModel>(IModel sender, ModelEventZoom e); //для МАСШТАБИРОВАНИЯ графиков    
    public delegate void ModelHandlerAprox_6<IModel>(IModel sender, ModelEventAprox_6 e);
    public delegate void ModelHandlerAprox_3<IModel>(IModel sender, ModelEventAprox_3 e);
    public delegate void ModelHandlerCut<IModel>(IModel sender, ModelEventCut e);
    public delegate void ModelHandlerErrorCount<IModel>(IModel sender, ModelEventErrorCount e);
    public delegate void ModelHandlerDeleteFile<IModel>(IModel sender, ModelEventDeleteFile e);
    public delegate void ModelHandlerReCalculate<IModel>(IModel sender, ModelEventReCalculate e);
    public delegate void ModelHandlerReadXml<IModel>(IModel sender, ModelEventReadXml e);
    public delegate void ModelHandlerWriteXml<IModel>(IModel sender, ModelEventWriteXml e);
    public delegate void ModelHandlerChangeXml<IModel>(IModel sender, ModelEventChangeXml e);
    public delegate void ModelHandlerGetTextFile<IModel>(IModel sender, ModelEventGetTextFile e);
    public delegate void ModelHandlerSaveTextFile<IModel>(IModel sender, ModelEventSaveTextFile e);
    public delegate void ModelHandlerPressureAprox<IModel>(IModel sender, ModelEventPressureAprox e);
    public delegate void ModelHandlerDensityTar<IModel>(IModel sender, ModelEventDensityTar e);
    public delegate void ModelHandlerFlowRate<IModel>(IModel sender, ModelEventFlowRate e);
    public delegate void ModelHandlerRate<IModel>(IModel sender, ModelEventRate e);
    public delegate void ModelHandlerReturnRemote<IModel>(IModel sender, ModelEventReturnRemote e);
    public delegate void ModelHandlerSaveZeroRate<IModel>(IModel sender, ModelEventSaveZeroRate e);
    public delegate void ModelHandlerAddDensityAndRate<IModel>(IModel sender, ModelEventAddDensityAndRate e);
    public delegate void ModelHandlerCopyDensity<IModel>(IModel sender, ModelEventCopyDensity e);
    public delegate void ModelHandlerAddTarRow<IModel>(IModel sender, ModelEventAddTarRow e);
    public delegate void ModelHandlerRemoveTarRow<IModel>(IModel sender, ModelEventRemoveTarRow e);


    /// <summary>
    /// Each method pairs with one model event and takes that event's argument type, so the form can
    /// subscribe these methods directly to the Model events.
    /// </summary>
    public interface IModelObserver { // интрефейс ФОРМЫ на события модели        
        void valueStarted(IModel model, ModelEventArgs e);   
        void axisChangedVisible(IModel model, ModelEventArgsVisible e);  
        void showedAllAxis(IModel model, ModelEventShowDelete e);   
        void deletedAllAxis(IModel model, ModelEventShowDelete e);    
        void colorGraphChanged(IModel model, ModelEventColor e);    
        void zoomedGraph(IModel model, ModelEventZoom e);      
        void aproximation_Axis_6(IModel model, ModelEventAprox_6 e);      
        void aproximation_Axis_3(IModel model, ModelEventAprox_3 e);      
        void cutedAxis(IModel model, ModelEventCut e);       
        /// <summary>
        /// Model.copyDensityTable sends code 6 here when the density or rgr table, or its marker
        /// row, cannot be found.
        /// </summary>
        void error_Count(IModel model, ModelEventErrorCount e);     
        void delete_File(IModel model, ModelEventDeleteFile e); 
        void reCalculate_Graph(IModel model, ModelEventReCalculate e);
        void Read_Xml(IModel model, ModelEventReadXml e);
        void Write_Xml(IModel model, ModelEventWriteXml e);
        void Change_Xml1(IModel model, ModelEventChangeXml e);
        void Change_Xml2(IModel model, ModelEventChangeXml e);
        void Get_Text_File(IModel model, ModelEventGetTextFile e);
        void Save_Text_File(IModel model, ModelEventSaveTextFile e);
        void aproximation_Pressure(IModel model, ModelEventPressureAprox e);
        void aproximation_Density(IModel model, ModelEventDensityTar e);
        void aproximation_FlowRate(IModel model, ModelEventFlowRate e);
        void aproximation_Rate(IModel model, ModelEventRate e);
        void return_Remote(IModel model, ModelEventReturnRemote e);
        void save_ZeroRate(IModel model, ModelEventSaveZeroRate e);
        void add_DensityAndRate(IModel model, ModelEventAddDensityAndRate e);
        /// <summary>
        /// Receives the same ModelEventReadXml that Model.addXMLFile builds: the component table,
        /// the tar paths, the tar tables, the component type and the surface labels.
        /// </summary>
        void add_XMLFile(IModel model, ModelEventReadXml e);
        void copy_Density(IModel model, ModelEventCopyDensity e);        
        /// <summary>
        /// Model.addTarTableRow and removeTarTableRow raise these with argument objects built
        /// without values, so they carry no row data in those calls.
        /// </summary>
        void add_TarRow(IModel model, ModelEventAddTarRow e);
        void remove_TarRow(IModel model, ModelEventRemoveTarRow e);
    }
}
