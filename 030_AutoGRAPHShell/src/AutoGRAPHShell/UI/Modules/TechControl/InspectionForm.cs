/*
 * Runs a dialog for recording an inspection: its date and time, a name, a comment, a read-only
 * list of inspection objects and an editable grid of per-parameter values. The constructor stores
 * the caller's inputs. On load the form shows the current time in the given zone and, when initial
 * values exist, fetches parameter mileages for the chosen time and starts reloading on every date
 * or time change. Each reload cancels the previous one, runs the fetch on a worker thread and
 * fills the grid on the UI thread. After the dialog closes, the caller reads the entered name,
 * comment, mileages and corrections through the public properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using AGInterfaces;
using AutoGRAPHShell.Modules.TechControl;
using DevExpress.XtraLayout;
using System.ComponentModel;

namespace AutoGRAPHShell.UI.Modules.TechControl
{
	public partial class InspectionForm:XtraForm
	{
		[Translatable]
		public string NoDataStr=@"Нет данных";
		#region Private Fields
		
		private readonly TimeZoneInfo zone;
		private readonly Func<DateTime,CancellationToken,PrmMileage[]> getPrmMileagesFunc;
		/// <summary>
		/// Keyed by parameter name; only fetched parameters found here get a grid row. When it is
		/// empty the grid is disabled and no fetch is ever started.
		/// </summary>
		private readonly Dictionary<string,double> initialValues;
		/// <summary>
		/// Grid data source, cleared and refilled on each reload and read by the result properties.
		/// </summary>
		private readonly BindingList<ParameterValue> bsource=new BindingList<ParameterValue>();
		private readonly DevPrmInfo[] devPrmInfos;
		/// <summary>
		/// Replaced on every reload; cancelling the old one makes a slower, earlier fetch drop its
		/// results instead of overwriting newer rows.
		/// </summary>
		private CancellationTokenSource tokenSource;
		private readonly IAutoGRAPHShell shellProvider;
		private readonly IDataViewerFormatters formatters;
		#endregion  
		#region Constructors
		[Obsolete("Use constructor with parameters",true)]
		public InspectionForm()
		{
			InitializeComponent();
		}
		
		public InspectionForm(IAutoGRAPHShell shellProvider,TimeZoneInfo timeZone,Dictionary<string,double> initialValues,DevPrmInfo[] devPrmInfos,string[] inspectionObjects,Func<DateTime,CancellationToken,PrmMileage[]> getPrmMileagesFunc)
		{
			InitializeComponent();
			zone=timeZone;
			this.getPrmMileagesFunc=getPrmMileagesFunc;
			this.initialValues=initialValues;
			this.devPrmInfos=devPrmInfos;
			this.shellProvider=shellProvider;
			formatters=this.shellProvider.GetFormatters();
			customValueSpinEdit.MaxValue=decimal.MaxValue;
			customValueSpinEdit.MinValue=0;
			// Joins the objects with ", ", e.g. {"A","B"} gives "A, B"; a null or empty array
			// leaves the memo empty.
			memoEdit1.Text=inspectionObjects!=null&&inspectionObjects.Any()?inspectionObjects.Aggregate((s,s1)=>s+", "+s1):null;
            
			gridLayoutItem.Enabled=initialValues.Any();
		}

		private void DateForm_Load(object sender,EventArgs e)
			{
			// The date part goes to the date editor and the full value to the time editor, both in
			// the supplied zone rather than local time.
			var now=TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow,zone);
			timeEdit.Time=now;
			dtInspection.EditValue=now.Date;
			if(initialValues.Any())
				{
				RefreshInspectionDateTime();
				dtInspection.EditValueChanged+=dateEdit_EditValueChanged;
				timeEdit.EditValueChanged+=timeEdit_EditValueChanged;//если это сразу подписать на событие, то оно начинает вызываться ещё до процедуры инициализации в методе DateForm_Load, что приводит к трудноуловимым багам
				}

			gridControl.DataSource=bsource;
			layoutControl.ActiveControl=okButton;
			}

		private void RefreshInspectionDateTime()
			{
			// Only cancels; the previous source is not disposed here.
			if(tokenSource!=null)
				tokenSource.Cancel();
			
			gridView.ShowLoadingPanel();
			tokenSource=new CancellationTokenSource();
			var token=tokenSource.Token;
			okButton.Enabled=false;//перезагружаем значения для нового времени -- записать лог нельзя до окончания загрузки
           
			// The fetch runs on the thread pool, while the continuation runs on the UI
			// synchronization context captured here, so the binding list and grid are changed only
			// on the UI thread. With OnlyOnRanToCompletion, a fetch that throws or is cancelled
			// skips the continuation entirely.
			System.Threading.Tasks.Task
				.Factory
				.StartNew(()=>getPrmMileagesFunc(InspectionDateTime,token),token)
				.ContinueWith(task=>
				{
					var mileages=task.Result;
					bsource.Clear();
					// The token is checked per row, so a superseded load stops early; the partly
					// filled list is cleared again by the newer load's continuation.
					for (var i=0;i!=mileages.Length;++i)
					{
						var prmMileage=mileages[i];
						if (token.IsCancellationRequested)
							return;
						// The "TimeOfLastTO" entry never becomes a row, and nor does any parameter
						// without an initial value.
						if (prmMileage.Name!="TimeOfLastTO")
							if (initialValues.ContainsKey(prmMileage.Name))
								bsource.Add(new ParameterValue(prmMileage,InspectionDateTime,initialValues[prmMileage.Name]));
					}
					if (token.IsCancellationRequested)
						return;
					gridView.HideLoadingPanel();
					okButton.Enabled=CanSubmit();
				},token,TaskContinuationOptions.OnlyOnRanToCompletion,TaskScheduler.FromCurrentSynchronizationContext());
			}
		
		public string InspectionName=>tePartOfName.Text;
		
		public string Comment=>memoEdit.Text;
		
		public PrmMileage[] PrmMileages=>bsource.Select(a=>a.ToPrmMileage()).ToArray();

		/// <summary>
		/// ToDictionary throws if two rows share a name.
		/// </summary>
		public Dictionary<string,double> Corrections=>bsource.ToDictionary(a=>a.Name,a=>a.Correction);
		#endregion                                                                   

		#region Aux

		/// <summary>
		/// Name cells show the matching caption plus unit, e.g. caption and unit "km" give "caption
		/// km"; a name with no match keeps its raw text. Value cells show NoDataStr when empty,
		/// otherwise the parameter's format is applied if it has one.
		/// </summary>
		private void GridView_CustomColumnDisplayText(object sender,DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
			{
			if (ReferenceEquals(e.Column,nameColGv))
				{
                string nameParameters=e.Value as string;
				var prmInfo=devPrmInfos.FirstOrDefault(f=>f.alias==nameParameters);
				if (prmInfo==null)
					return;
				var s=prmInfo.caption;
				if (!string.IsNullOrWhiteSpace(prmInfo.unit))
					s+=@" "+prmInfo.unit;
				e.DisplayText=s;
				return;
				}

			if (ReferenceEquals(e.Column,colValueGV))
				{
				if (e.Value==null)
					{
                    e.DisplayText=NoDataStr;
					return;
					}
				// ListSourceRowIndex indexes the binding list directly because it is the grid's
				// data source.
				var name=bsource[e.ListSourceRowIndex].Name;
                var prmInfo=devPrmInfos.FirstOrDefault(pi=>pi.alias==name);
				if (prmInfo!=null&&prmInfo.format!=null)
					{
                    e.DisplayText=formatters.ToCustomString(e.Value,prmInfo.format);
					}
			}
		}
		
		/// <summary>
		/// Required parameters are bold, those flagged byDesigner italic, and both flags combine
		/// into bold italic.
		/// </summary>
		private void GridView_RowCellStyle(object sender,DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
			{
			if (!ReferenceEquals(e.Column,nameColGv)) return;
			DevPrmInfo prmInfo;
			var fontStyle=FontStyle.Regular;
			if ((prmInfo=devPrmInfos.FirstOrDefault(d=>d.alias==(string)e.CellValue))!=null)
			{
				if (prmInfo.required) 
					fontStyle|=FontStyle.Bold;
				if (prmInfo.byDesigner)
					fontStyle|=FontStyle.Italic;
				e.Appearance.Font=new System.Drawing.Font(e.Appearance.Font,fontStyle);
			}
			}
		
		/// <summary>
		/// Cancels any load still in progress so its continuation does not fill the closed form.
		/// </summary>
		private void InspectionForm_FormClosed(object sender,System.Windows.Forms.FormClosedEventArgs e)
			{
			if (tokenSource==null)
				return;
			tokenSource.Cancel();
			tokenSource.Dispose();
			}

		private void GridView_CellValueChanged(object sender,DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
			{
			okButton.Enabled=CanSubmit();
			}

		/// <summary>
		/// Each row needs a loaded Value or a CustomValue of at least zero; a null CustomValue
		/// compares false. An empty list allows submitting.
		/// </summary>
		private bool CanSubmit()=>bsource.All(a=>a.Value.HasValue||a.CustomValue>=0);
		
		protected override void Dispose(bool disposing)
			{
			if (disposing&&(components!=null))
				components.Dispose();
			base.Dispose(disposing);
			}
		#endregion
		#region Event Handlers
		private void dateEdit_EditValueChanged(object sender,EventArgs e)=>RefreshInspectionDateTime();
		private void timeEdit_EditValueChanged(object sender,EventArgs e)=>RefreshInspectionDateTime();
		#endregion
		/// <summary>
		/// One grid row: the fetched correction for a parameter, its initial value, and the user's
		/// optional replacement value.
		/// </summary>
		public class ParameterValue
		{
			public string Name { get; set; }
			/// <summary>
			/// Lifted addition: null when the fetched mileage had no value, e.g. initial 1000 plus
			/// correction 250 gives 1250.
			/// </summary>
			public double? Value => initialValue+correction;
			public double? CustomValue { get; set; }
			/// <summary>
			/// Difference between the user's value and the current total, e.g. 1300 − 1250 = 50;
			/// zero when either is missing or the user's value is not positive.
			/// </summary>
			public double Correction
				{
				get
					{
					if (!Value.HasValue||!CustomValue.HasValue||CustomValue<=0)
						return 0;
					return CustomValue.Value-Value.GetValueOrDefault();
					}
				}
			private readonly double? correction;
			private readonly double initialValue;
			private readonly DateTime date;

			public ParameterValue(PrmMileage mileage,DateTime dt,double initial)
				{
				Name=mileage.Name;
				date=dt;
				correction=mileage.Value;
				initialValue=initial;
				}

			public PrmMileage ToPrmMileage()
				{
				// A positive user value is stored relative to the initial value, e.g. 1300 − 1000
				// = 300; otherwise the fetched correction is kept unchanged.
				return new PrmMileage(Name,date,CustomValue!=null&&CustomValue>0?CustomValue.Value-initialValue:correction);
				}
		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components=null;
		private DevExpress.XtraEditors.MemoEdit memoEdit;
		private DevExpress.XtraLayout.LayoutControl layoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
		private DevExpress.XtraLayout.LayoutControlItem commentLayoutItem;
		private DevExpress.XtraEditors.SimpleButton cancelButton;
		private DevExpress.XtraEditors.SimpleButton okButton;
		private DevExpress.XtraLayout.LayoutControlItem okButtonLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem cancelButtonLayoutItem;
		private DevExpress.XtraLayout.EmptySpaceItem buttonsEmptySpace;
		private DevExpress.XtraEditors.TimeEdit timeEdit;
		private DevExpress.XtraEditors.DateEdit dtInspection;
		private DevExpress.XtraLayout.LayoutControlItem dateLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem timeLayoutItem;
		private DevExpress.XtraLayout.EmptySpaceItem dateTimeEmptySpace;
		private DevExpress.XtraLayout.SimpleLabelItem dateLabelItem;
		private DevExpress.XtraGrid.GridControl gridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView;
		private DevExpress.XtraGrid.Columns.GridColumn nameColGv;
		private DevExpress.XtraGrid.Columns.GridColumn colValueGV;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit customValueSpinEdit;
		private DevExpress.XtraLayout.LayoutControlItem gridLayoutItem;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit valueButtonEdit;
		private DevExpress.XtraGrid.Columns.GridColumn colCustomValueGv;
		private DevExpress.XtraEditors.TextEdit tePartOfName;
		private DevExpress.XtraLayout.LayoutControlItem nameLayoutItem;
		private DevExpress.XtraEditors.MemoEdit memoEdit1;
		private DevExpress.XtraLayout.LayoutControlItem objectsLayoutItem;

		private void InitializeComponent()
		{
			this.memoEdit=new DevExpress.XtraEditors.MemoEdit();
			this.layoutControl=new DevExpress.XtraLayout.LayoutControl();
			this.memoEdit1=new DevExpress.XtraEditors.MemoEdit();
			this.tePartOfName=new DevExpress.XtraEditors.TextEdit();
			this.gridControl=new DevExpress.XtraGrid.GridControl();
			this.gridView=new DevExpress.XtraGrid.Views.Grid.GridView();
			this.nameColGv=new DevExpress.XtraGrid.Columns.GridColumn();
			this.colValueGV=new DevExpress.XtraGrid.Columns.GridColumn();
			this.valueButtonEdit=new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.colCustomValueGv=new DevExpress.XtraGrid.Columns.GridColumn();
			this.customValueSpinEdit=new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.timeEdit=new DevExpress.XtraEditors.TimeEdit();
			this.dtInspection=new DevExpress.XtraEditors.DateEdit();
			this.cancelButton=new DevExpress.XtraEditors.SimpleButton();
			this.okButton=new DevExpress.XtraEditors.SimpleButton();
			this.layoutControlGroup=new DevExpress.XtraLayout.LayoutControlGroup();
			this.commentLayoutItem=new DevExpress.XtraLayout.LayoutControlItem();
			this.okButtonLayoutItem=new DevExpress.XtraLayout.LayoutControlItem();
			this.cancelButtonLayoutItem=new DevExpress.XtraLayout.LayoutControlItem();
			this.buttonsEmptySpace=new DevExpress.XtraLayout.EmptySpaceItem();
			this.dateLayoutItem=new DevExpress.XtraLayout.LayoutControlItem();
			this.timeLayoutItem=new DevExpress.XtraLayout.LayoutControlItem();
			this.dateTimeEmptySpace=new DevExpress.XtraLayout.EmptySpaceItem();
			this.dateLabelItem=new DevExpress.XtraLayout.SimpleLabelItem();
			this.gridLayoutItem=new DevExpress.XtraLayout.LayoutControlItem();
			this.nameLayoutItem=new DevExpress.XtraLayout.LayoutControlItem();
			this.objectsLayoutItem=new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
			this.layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tePartOfName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.valueButtonEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.customValueSpinEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timeEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtInspection.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtInspection.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.commentLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.okButtonLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButtonLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonsEmptySpace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timeLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateTimeEmptySpace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateLabelItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nameLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.objectsLayoutItem)).BeginInit();
			this.SuspendLayout();
			// 
			// memoEdit
			// 
			this.memoEdit.Location=new System.Drawing.Point(2,170);
			this.memoEdit.Name="memoEdit";
			this.memoEdit.Size=new System.Drawing.Size(355,52);
			this.memoEdit.StyleController=this.layoutControl;
			this.memoEdit.TabIndex=0;
			// 
			// layoutControl
			// 
			this.layoutControl.AllowCustomization=false;
			this.layoutControl.Controls.Add(this.memoEdit1);
			this.layoutControl.Controls.Add(this.tePartOfName);
			this.layoutControl.Controls.Add(this.gridControl);
			this.layoutControl.Controls.Add(this.timeEdit);
			this.layoutControl.Controls.Add(this.dtInspection);
			this.layoutControl.Controls.Add(this.cancelButton);
			this.layoutControl.Controls.Add(this.okButton);
			this.layoutControl.Controls.Add(this.memoEdit);
			this.layoutControl.Dock=System.Windows.Forms.DockStyle.Fill;
			this.layoutControl.Location=new System.Drawing.Point(0,0);
			this.layoutControl.Name="layoutControl";
			this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize=new System.Drawing.Rectangle(186,354,250,350);
			this.layoutControl.Root=this.layoutControlGroup;
			this.layoutControl.Size=new System.Drawing.Size(359,479);
			this.layoutControl.TabIndex=1;
			// 
			// memoEdit1
			// 
			this.memoEdit1.Location=new System.Drawing.Point(2,99);
			this.memoEdit1.Name="memoEdit1";
			this.memoEdit1.Properties.Appearance.Options.UseTextOptions=true;
			this.memoEdit1.Properties.Appearance.TextOptions.WordWrap=DevExpress.Utils.WordWrap.NoWrap;
			this.memoEdit1.Properties.ReadOnly=true;
			this.memoEdit1.Size=new System.Drawing.Size(355,51);
			this.memoEdit1.StyleController=this.layoutControl;
			this.memoEdit1.TabIndex=10;
			// 
			// tePartOfName
			// 
			this.tePartOfName.Location=new System.Drawing.Point(2,59);
			this.tePartOfName.Name="tePartOfName";
			this.tePartOfName.Size=new System.Drawing.Size(355,20);
			this.tePartOfName.StyleController=this.layoutControl;
			this.tePartOfName.TabIndex=9;
			// 
			// gridControl
			// 
			this.gridControl.Location=new System.Drawing.Point(2,242);
			this.gridControl.MainView=this.gridView;
			this.gridControl.Name="gridControl";
			this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.customValueSpinEdit,
			this.valueButtonEdit});
			this.gridControl.Size=new System.Drawing.Size(355,209);
			this.gridControl.TabIndex=8;
			this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridView});
			// 
			// gridView
			// 
			this.gridView.Appearance.HeaderPanel.Options.UseTextOptions=true;
			this.gridView.Appearance.HeaderPanel.TextOptions.HAlignment=DevExpress.Utils.HorzAlignment.Center;
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.nameColGv,
			this.colValueGV,
			this.colCustomValueGv});
			this.gridView.GridControl=this.gridControl;
			this.gridView.Name="gridView";
			this.gridView.OptionsView.ShowGroupPanel=false;
			this.gridView.OptionsView.ShowIndicator=false;
			this.gridView.RowCellStyle+=new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.GridView_RowCellStyle);
			this.gridView.CellValueChanged+=new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GridView_CellValueChanged);
			this.gridView.CustomColumnDisplayText+=new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.GridView_CustomColumnDisplayText);
			// 
			// nameColGv
			// 
			this.nameColGv.Caption="Параметр";
			this.nameColGv.FieldName="Name";
			this.nameColGv.Name="nameColGv";
			this.nameColGv.OptionsColumn.AllowEdit=false;
			this.nameColGv.OptionsColumn.AllowFocus=false;
			this.nameColGv.Visible=true;
			this.nameColGv.VisibleIndex=0;
			// 
			// colValueGV
			// 
			this.colValueGV.Caption="Value";
			this.colValueGV.ColumnEdit=this.valueButtonEdit;
			this.colValueGV.FieldName="Value";
			this.colValueGV.Name="colValueGV";
			this.colValueGV.OptionsColumn.AllowEdit=false;
			this.colValueGV.OptionsColumn.AllowFocus=false;
			this.colValueGV.Visible=true;
			this.colValueGV.VisibleIndex=1;
			// 
			// valueButtonEdit
			// 
			this.valueButtonEdit.AutoHeight=false;
			this.valueButtonEdit.Name="valueButtonEdit";
			this.valueButtonEdit.TextEditStyle=DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			// 
			// colCustomValueGv
			// 
			this.colCustomValueGv.Caption="Новое значение";
			this.colCustomValueGv.ColumnEdit=this.customValueSpinEdit;
			this.colCustomValueGv.FieldName="CustomValue";
			this.colCustomValueGv.Name="colCustomValueGv";
			this.colCustomValueGv.Visible=true;
			this.colCustomValueGv.VisibleIndex=2;
			// 
			// customValueSpinEdit
			// 
			this.customValueSpinEdit.AllowNullInput=DevExpress.Utils.DefaultBoolean.True;
			this.customValueSpinEdit.AutoHeight=false;
			this.customValueSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.customValueSpinEdit.Mask.UseMaskAsDisplayFormat=true;
			this.customValueSpinEdit.Name="customValueSpinEdit";
			// 
			// timeEdit
			// 
			this.timeEdit.EditValue=new System.DateTime(0L);
			this.timeEdit.Location=new System.Drawing.Point(154,19);
			this.timeEdit.Name="timeEdit";
			this.timeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.timeEdit.Properties.Mask.EditMask="T";
			this.timeEdit.Size=new System.Drawing.Size(82,20);
			this.timeEdit.StyleController=this.layoutControl;
			this.timeEdit.TabIndex=7;
			// 
			// dtInspection
			// 
			this.dtInspection.EditValue=null;
			this.dtInspection.Location=new System.Drawing.Point(2,19);
			this.dtInspection.Name="dtInspection";
			this.dtInspection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dtInspection.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dtInspection.Properties.EditValueChangedFiringMode=DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.dtInspection.Size=new System.Drawing.Size(148,20);
			this.dtInspection.StyleController=this.layoutControl;
			this.dtInspection.TabIndex=6;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult=System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location=new System.Drawing.Point(276,455);
			this.cancelButton.Name="cancelButton";
			this.cancelButton.Size=new System.Drawing.Size(81,22);
			this.cancelButton.StyleController=this.layoutControl;
			this.cancelButton.TabIndex=5;
			this.cancelButton.Text="Отмена";
			// 
			// okButton
			// 
			this.okButton.DialogResult=System.Windows.Forms.DialogResult.OK;
			this.okButton.Location=new System.Drawing.Point(190,455);
			this.okButton.Name="okButton";
			this.okButton.Size=new System.Drawing.Size(82,22);
			this.okButton.StyleController=this.layoutControl;
			this.okButton.TabIndex=4;
			this.okButton.Text="ОК";
			// 
			// layoutControlGroup
			// 
			this.layoutControlGroup.EnableIndentsWithoutBorders=DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup.GroupBordersVisible=false;
			this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.commentLayoutItem,
			this.okButtonLayoutItem,
			this.cancelButtonLayoutItem,
			this.buttonsEmptySpace,
			this.dateLayoutItem,
			this.timeLayoutItem,
			this.dateTimeEmptySpace,
			this.dateLabelItem,
			this.gridLayoutItem,
			this.nameLayoutItem,
			this.objectsLayoutItem});
			this.layoutControlGroup.Location=new System.Drawing.Point(0,0);
			this.layoutControlGroup.Name="layoutControlGroup";
			this.layoutControlGroup.Padding=new DevExpress.XtraLayout.Utils.Padding(0,0,0,0);
			this.layoutControlGroup.Size=new System.Drawing.Size(359,479);
			this.layoutControlGroup.TextVisible=false;
			// 
			// commentLayoutItem
			// 
			this.commentLayoutItem.Control=this.memoEdit;
			this.commentLayoutItem.CustomizationFormText="commentLayoutItem";
			this.commentLayoutItem.Location=new System.Drawing.Point(0,152);
			this.commentLayoutItem.Name="commentLayoutItem";
			this.commentLayoutItem.Size=new System.Drawing.Size(359,72);
			this.commentLayoutItem.Text="Комментарий:";
			this.commentLayoutItem.TextLocation=DevExpress.Utils.Locations.Top;
			this.commentLayoutItem.TextSize=new System.Drawing.Size(123,13);
			// 
			// okButtonLayoutItem
			// 
			this.okButtonLayoutItem.Control=this.okButton;
			this.okButtonLayoutItem.Location=new System.Drawing.Point(188,453);
			this.okButtonLayoutItem.Name="okButtonLayoutItem";
			this.okButtonLayoutItem.Size=new System.Drawing.Size(86,26);
			this.okButtonLayoutItem.TextSize=new System.Drawing.Size(0,0);
			this.okButtonLayoutItem.TextVisible=false;
			// 
			// cancelButtonLayoutItem
			// 
			this.cancelButtonLayoutItem.Control=this.cancelButton;
			this.cancelButtonLayoutItem.Location=new System.Drawing.Point(274,453);
			this.cancelButtonLayoutItem.Name="cancelButtonLayoutItem";
			this.cancelButtonLayoutItem.Size=new System.Drawing.Size(85,26);
			this.cancelButtonLayoutItem.TextSize=new System.Drawing.Size(0,0);
			this.cancelButtonLayoutItem.TextVisible=false;
			// 
			// buttonsEmptySpace
			// 
			this.buttonsEmptySpace.AllowHotTrack=false;
			this.buttonsEmptySpace.Location=new System.Drawing.Point(0,453);
			this.buttonsEmptySpace.Name="buttonsEmptySpace";
			this.buttonsEmptySpace.Size=new System.Drawing.Size(188,26);
			this.buttonsEmptySpace.TextSize=new System.Drawing.Size(0,0);
			// 
			// dateLayoutItem
			// 
			this.dateLayoutItem.Control=this.dtInspection;
			this.dateLayoutItem.Location=new System.Drawing.Point(0,17);
			this.dateLayoutItem.Name="dateLayoutItem";
			this.dateLayoutItem.Size=new System.Drawing.Size(152,24);
			this.dateLayoutItem.TextSize=new System.Drawing.Size(0,0);
			this.dateLayoutItem.TextVisible=false;
			// 
			// timeLayoutItem
			// 
			this.timeLayoutItem.Control=this.timeEdit;
			this.timeLayoutItem.Location=new System.Drawing.Point(152,17);
			this.timeLayoutItem.Name="timeLayoutItem";
			this.timeLayoutItem.Size=new System.Drawing.Size(86,24);
			this.timeLayoutItem.TextSize=new System.Drawing.Size(0,0);
			this.timeLayoutItem.TextVisible=false;
			// 
			// dateTimeEmptySpace
			// 
			this.dateTimeEmptySpace.AllowHotTrack=false;
			this.dateTimeEmptySpace.Location=new System.Drawing.Point(238,17);
			this.dateTimeEmptySpace.Name="dateTimeEmptySpace";
			this.dateTimeEmptySpace.Size=new System.Drawing.Size(121,24);
			this.dateTimeEmptySpace.TextSize=new System.Drawing.Size(0,0);
			// 
			// dateLabelItem
			// 
			this.dateLabelItem.AllowHotTrack=false;
			this.dateLabelItem.Location=new System.Drawing.Point(0,0);
			this.dateLabelItem.Name="dateLabelItem";
			this.dateLabelItem.Size=new System.Drawing.Size(359,17);
			this.dateLabelItem.Text="Дата и время ТО:";
			this.dateLabelItem.TextSize=new System.Drawing.Size(123,13);
			// 
			// gridLayoutItem
			// 
			this.gridLayoutItem.Control=this.gridControl;
			this.gridLayoutItem.Location=new System.Drawing.Point(0,224);
			this.gridLayoutItem.Name="gridLayoutItem";
			this.gridLayoutItem.Size=new System.Drawing.Size(359,229);
			this.gridLayoutItem.Text="Параметры:";
			this.gridLayoutItem.TextLocation=DevExpress.Utils.Locations.Top;
			this.gridLayoutItem.TextSize=new System.Drawing.Size(123,13);
			// 
			// nameLayoutItem
			// 
			this.nameLayoutItem.Control=this.tePartOfName;
			this.nameLayoutItem.Location=new System.Drawing.Point(0,41);
			this.nameLayoutItem.Name="nameLayoutItem";
			this.nameLayoutItem.Size=new System.Drawing.Size(359,40);
			this.nameLayoutItem.Text="Название:";
			this.nameLayoutItem.TextLocation=DevExpress.Utils.Locations.Top;
			this.nameLayoutItem.TextSize=new System.Drawing.Size(123,13);
			// 
			// objectsLayoutItem
			// 
			this.objectsLayoutItem.Control=this.memoEdit1;
			this.objectsLayoutItem.Location=new System.Drawing.Point(0,81);
			this.objectsLayoutItem.Name="objectsLayoutItem";
			this.objectsLayoutItem.Size=new System.Drawing.Size(359,71);
			this.objectsLayoutItem.Text="Объекты ТО:";
			this.objectsLayoutItem.TextLocation=DevExpress.Utils.Locations.Top;
			this.objectsLayoutItem.TextSize=new System.Drawing.Size(123,13);
			// 
			// InspectionForm
			// 
			this.AcceptButton=this.okButton;
			this.AutoScaleDimensions=new System.Drawing.SizeF(6F,13F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton=this.cancelButton;
			this.ClientSize=new System.Drawing.Size(359,479);
			this.Controls.Add(this.layoutControl);
			this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name="InspectionForm";
			this.ShowIcon=false;
			this.ShowInTaskbar=false;
			this.StartPosition=System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text="Проведение ТО";
			this.FormClosed+=new System.Windows.Forms.FormClosedEventHandler(this.InspectionForm_FormClosed);
			this.Load+=new System.EventHandler(this.DateForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.memoEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
			this.layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tePartOfName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueButtonEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.customValueSpinEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timeEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtInspection.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtInspection.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.commentLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.okButtonLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButtonLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonsEmptySpace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timeLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateTimeEmptySpace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateLabelItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nameLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.objectsLayoutItem)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
