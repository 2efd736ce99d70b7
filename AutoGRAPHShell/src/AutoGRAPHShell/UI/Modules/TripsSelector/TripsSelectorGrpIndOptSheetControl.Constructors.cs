/*
 * Builds the lookup item lists and translatable prompt strings for a grid-based editor of trip
 * splitter settings, then wires that grid up once the control loads. The parameterized constructor
 * rebuilds every list and string, calls InitializeComponent, and stores the shell, device GUID and
 * splitters. InitializeGrid, an event handler, translates and styles the control, fills device
 * parameter lists, attaches a registry-backed repository to TripsGrid, loads lookup data, records
 * a Suit node GUID, binds the splitters and enables copy-paste. Shell and DeviceGuid must be set
 * by the constructor before InitializeGrid runs, because the repository is built from them.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;
using AutoGRAPHShell.Classes;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.Modules.TripsSelector;
using AutoGRAPHShell.UI.Extenders;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
 public partial class TripsSelectorGrpIndOptSheetControl : UserControl
 {
   /// <summary>
   /// Holds one lookup item per listed TripSharerType value, in this order, for use as a lookup
   /// editor's item list.
   /// </summary>
   [Translatable]
   public LookUpEditItem[] repositoryTypeGridColumnItems = {
    new LookUpEditItem(TripSharerType.EngineSwitchOff)
    ,new LookUpEditItem(TripSharerType.EngineStart)
    ,new LookUpEditItem(TripSharerType.IgnitionOn)
    ,new LookUpEditItem(TripSharerType.IgnitionOff)
    ,new LookUpEditItem(TripSharerType.ExternalPowerOn)
    ,new LookUpEditItem(TripSharerType.ExternalPowerOff)
    ,new LookUpEditItem(TripSharerType.VoltageCheck)
    ,new LookUpEditItem(TripSharerType.LevelCheck)
    ,new LookUpEditItem(TripSharerType.SensorCheck)
    ,new LookUpEditItem(TripSharerType.GFStartStop)
    ,new LookUpEditItem(TripSharerType.DowFileChange)
   };
   [Translatable]
   public LookUpEditItem[] repositoryJoinToGridColumnItems = {
    new LookUpEditItem(TripJoinTo.Device)
    ,new LookUpEditItem(TripJoinTo.Vehicle)
   };
   /// <summary>
   /// Holds the six comparison operators. Unlike its neighbours, this field carries no Translatable
   /// attribute.
   /// </summary>
   public LookUpEditItem[] operatorLookUpEditItems = {
    new LookUpEditItem(Operator.Equal)
    ,new LookUpEditItem(Operator.NotEqual)
    ,new LookUpEditItem(Operator.Less)
    ,new LookUpEditItem(Operator.LessEqual)
    ,new LookUpEditItem(Operator.More)
    ,new LookUpEditItem(Operator.MoreEqual)
   };
   [Translatable]
   public LookUpEditItem[] repositoryGFCondGridColumnItems = {
    new LookUpEditItem(GFShareCondition.Forward)
    ,new LookUpEditItem(GFShareCondition.OneRev)
    ,new LookUpEditItem(GFShareCondition.TwoRev)
    ,new LookUpEditItem(GFShareCondition.TwoRevIn21)
    ,new LookUpEditItem(GFShareCondition.OneAndHalfRev)
   };

   /// <summary>
   /// Maps each sharer type to its grid. Readonly only blocks assignment outside initializers and
   /// constructors, so the constructor below can still replace it.
   /// </summary>
   readonly Dictionary<TripSharerType,DevExpress.XtraGrid.GridControl> GridsByType = new Dictionary<TripSharerType, DevExpress.XtraGrid.GridControl>();
   readonly List<TripSharerType> SharerTypes = new List<TripSharerType>();
   [Translatable]
   public string str_ChangeTypeQuestion = $@"Change treated types in selected trip sharer settings{Environment.NewLine}sequence to selected type?";
   [Translatable]
   public string str_SetDefaultSettingsQuestion = @"Set selected splitters filter to default?";

   /// <summary>
   /// The error flag turns any compiled call into a build error, while creation through reflection
   /// still works. This path runs only InitializeComponent, so Shell, DeviceGuid and Splitters stay
   /// unset.
   /// </summary>
   [Obsolete("Use constructor with parameters", true)]
   public TripsSelectorGrpIndOptSheetControl()
   {
    InitializeComponent();
   }

   public TripsSelectorGrpIndOptSheetControl(IAutoGRAPHShell shell,Guid deviceGuid,TripSplitters splitters)
   {
    // Assigns the same values as the field initializers. This runs before InitializeComponent, so
    // code inside that call reads populated lists.
    repositoryTypeGridColumnItems = new LookUpEditItem[]{
     new LookUpEditItem(TripSharerType.EngineSwitchOff)
     ,new LookUpEditItem(TripSharerType.EngineStart)
     ,new LookUpEditItem(TripSharerType.IgnitionOn)
     ,new LookUpEditItem(TripSharerType.IgnitionOff)
     ,new LookUpEditItem(TripSharerType.ExternalPowerOn)
     ,new LookUpEditItem(TripSharerType.ExternalPowerOff)
     ,new LookUpEditItem(TripSharerType.VoltageCheck)
     ,new LookUpEditItem(TripSharerType.LevelCheck)
     ,new LookUpEditItem(TripSharerType.SensorCheck)
     ,new LookUpEditItem(TripSharerType.GFStartStop)
     ,new LookUpEditItem(TripSharerType.DowFileChange)
    };
    repositoryJoinToGridColumnItems = new LookUpEditItem[]{
     new LookUpEditItem(TripJoinTo.Device)
     ,new LookUpEditItem(TripJoinTo.Vehicle)
    };
    operatorLookUpEditItems = new LookUpEditItem[]{
     new LookUpEditItem(Operator.Equal)
     ,new LookUpEditItem(Operator.NotEqual)
     ,new LookUpEditItem(Operator.Less)
     ,new LookUpEditItem(Operator.LessEqual)
     ,new LookUpEditItem(Operator.More)
     ,new LookUpEditItem(Operator.MoreEqual)
    };
    repositoryGFCondGridColumnItems = new LookUpEditItem[]{
     new LookUpEditItem(GFShareCondition.Forward)
     ,new LookUpEditItem(GFShareCondition.OneRev)
     ,new LookUpEditItem(GFShareCondition.TwoRev)
     ,new LookUpEditItem(GFShareCondition.TwoRevIn21)
     ,new LookUpEditItem(GFShareCondition.OneAndHalfRev)
    };
    str_ChangeTypeQuestion = $@"Change treated types in selected trip sharer settings{Environment.NewLine}sequence to selected type?";
    str_SetDefaultSettingsQuestion = @"Set selected splitters filter to default?";
    GridsByType = new Dictionary<TripSharerType, DevExpress.XtraGrid.GridControl>();
    SharerTypes = new List<TripSharerType>();
    InitializeComponent();
    Shell = shell;
    DeviceGuid = deviceGuid;
    // A null argument leaves Splitters at whatever value the property already holds.
    // InitializeGrid later skips binding if it is still null.
    if(splitters!=null)
     Splitters = splitters;
   }

   void InitializeGrid(object sender,EventArgs e)
   {
    // Design mode returns early, because everything below needs Shell and DeviceGuid, which the
    // designer's parameterless construction never sets.
    if(this.DesignMode)
     return;

    this.TranslateForm();

    this.setupStyleFormat();

    PopulateDeviceParameterLists();

    // The repository is scoped to DeviceGuid and the TernTime property type.
    TripsGrid.ExternalRepository
     = new RegistryValuePersistentRepository(Shell,TripsGrid.LookAndFeel,new[]{PropType.TernTime}
      ,DeviceGuid,null,false,false,true);

    // The cast always succeeds because ExternalRepository was assigned this type on the previous
    // statement.
    TypeColumn.ColumnEdit
     = ((RegistryValuePersistentRepository)TripsGrid.ExternalRepository).GetRepositoryItem(PropType.TernTime,null);

    InitializeLookUpData();

    // Takes the GUID of the first node returned; an empty result would throw an index exception
    // here.
    var nodes = ((AGInterfaces.IAutoGRAPHShell)Shell).GetElementNodes(ElementType.Suit,default(Guid),true);
    ElementGuid = nodes[0].GUID;

    // Binds the inner Splitters collection, not the TripSplitters object itself, so grid rows are
    // individual splitters.
    if(Splitters!=null)
     SplittersBindingSource.DataSource = Splitters.Splitters;

    // Runs last, after the binding source has data, using the global common field list.
    InitializeGridCopyPaste(AutoGRAPHShell.Classes.GlobalSettings.CommonFields);
   }

  }
}
