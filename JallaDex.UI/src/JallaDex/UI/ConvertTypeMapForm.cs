/*
 * Shows the map files that sit next to a chosen file in a grid. For each file the user picks a
 * geometry figure, a palette type and a label column, and the choices are written back to a text
 * settings file. On Load, the extension of filePath selects one of two branches. Each branch reads
 * the existing settings, matches every found file to a stored ConvertMapToMp by name or creates a
 * default one, and wraps the result in an ImportMapParam row of collectionGrid. Grid events choose
 * each row's type editor and fill the label list, and the save button turns the chosen labels into
 * indexes and writes one line per row. Callers set filePath, and AppShell, which is used for
 * logging and translation, before the form loads.
 */
using AGInterfaces;
using AGInterfaces.UI.Extenders;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Maler;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace JallaDex.UI
{
	public class ConvertTypeMapForm : XtraForm
	{
		/// <summary>
		/// Pairs a display name with a TypeGeoObject. The instances in arrayNameTypeGeoObject feed
		/// the figure lookup editor.
		/// </summary>
		public class NameTypeGeoObject
		{
			private TypeGeoObject _typeGeoObject;

			private string _name;

			public TypeGeoObject typeGeoObject
			{
				get
				{
					return this._typeGeoObject;
				}
				set
				{
					this._typeGeoObject = value;
				}
			}

			[Translatable]
			public string name
			{
				get
				{
					return this._name;
				}
				set
				{
					this._name = value;
				}
			}
		}

		/// <summary>
		/// One grid row per map file. The type and figure properties forward to mapInfo, so grid
		/// edits change the shared ConvertMapToMp directly, and mapInfo must be non-null before
		/// they are read. ColumnName keeps the chosen label by name; SaveMapTypes later turns it
		/// into mapInfo.IndexLabel.
		/// </summary>
		public class ImportMapParam
		{
			private string _fileName;

			private string _columnName;

			internal ConvertMapToMp mapInfo;

			/// <summary>
			/// Stays null when no loader exists for the file or reading its headers throws; readers
			/// check for null first.
			/// </summary>
			internal string[] columnHeaders;

			internal string outputFile;

			internal DataTable dataTable;

			internal bool isLoaded;

			public string FileName
			{
				get
				{
					return this._fileName;
				}
				set
				{
					this._fileName = value;
				}
			}

			public int type
			{
				get
				{
					return this.mapInfo.TypeObject;
				}
				set
				{
					this.mapInfo.TypeObject = value;
				}
			}

			public TypeGeoObject figure
			{
				get
				{
					return this.mapInfo.TypeFigure;
				}
				set
				{
					this.mapInfo.TypeFigure = value;
				}
			}

			public string ColumnName
			{
				get
				{
					return this._columnName;
				}
				set
				{
					this._columnName = value;
				}
			}

			/// <summary>
			/// ColumnName starts empty; Load fills it only when the stored IndexLabel falls inside
			/// the header range.
			/// </summary>
			internal ImportMapParam(string fileName, string[] columns, string fileLabels, ConvertMapToMp convertMapToMp)
			{
				this.FileName = fileName;
				this.mapInfo = convertMapToMp;
				this.columnHeaders = columns;
				this.outputFile = fileLabels;
				this.ColumnName = string.Empty;
			}
		}

		/// <summary>
		/// Cast to IAutoGRAPHShell for its Logger on error paths, and used to translate the child
		/// grid form.
		/// </summary>
		internal AGInterfaces.UI.IAutoGRAPHShell AppShell;

		/// <summary>
		/// The three palette editors are built in Load rather than in InitializeComponent, and
		/// CustomRowCellEdit hands one to each row of the type column.
		/// </summary>
		private RepositoryItemLookUpEdit repositoryItemLookUpEditPlg;

		private RepositoryItemLookUpEdit repositoryItemLookUpEditPln;

		private RepositoryItemLookUpEdit repositoryItemLookUpEditPt;

		private IContainer components;

		private SplitContainerControl splitContainerControl;

		private SimpleButton closeButton;

		private SimpleButton saveDataCacheButton;

		private GridControl gridControlMain;

		private GridView gridViewMain;

		private GridColumn gridColumnActions;

		private GridColumn gridColumnFigure;

		private GridColumn gridColumnType;

		private RepositoryItemLookUpEdit repositoryItemLookUpEditFigure;

		private GridColumn gridColumnLabel;

		private RepositoryItemComboBox repositoryItemComboBoxType;

		private RepositoryItemButtonEdit repositoryItemButtonEditActions;

		[Translatable]
		public string columnName = ResourceStringTable.GetString(18217);

		[Translatable]
		public string columnType = ResourceStringTable.GetString(18228);

		/// <summary>
		/// Order is Line, Polygon, Point; this array is the data source of
		/// repositoryItemLookUpEditFigure.
		/// </summary>
		[Translatable]
		public NameTypeGeoObject[] arrayNameTypeGeoObject = new NameTypeGeoObject[3]
		{
			new NameTypeGeoObject
			{
				name = ResourceStringTable.GetString(18227),
				typeGeoObject = TypeGeoObject.Line
			},
			new NameTypeGeoObject
			{
				name = ResourceStringTable.GetString(18234),
				typeGeoObject = TypeGeoObject.Polygon
			},
			new NameTypeGeoObject
			{
				name = ResourceStringTable.GetString(18242),
				typeGeoObject = TypeGeoObject.Point
			}
		};

		internal string filePath = string.Empty;

		/// <summary>
		/// Keeps the size and location of the last GridDataBaseForm. Size.Empty means none has been
		/// opened yet, so the next one is centered.
		/// </summary>
		internal Size savedSize = Size.Empty;

		internal Point savedLocation = Point.Empty;

		/// <summary>
		/// Data source of the grid; filled in Load, and written back in this same order by
		/// SaveMapTypes.
		/// </summary>
		private List<ImportMapParam> collectionGrid = new List<ImportMapParam>();

		/// <summary>
		/// Path of the settings file of the branch taken. It stays empty when no branch matched,
		/// and saving then just closes the form.
		/// </summary>
		private string nameFile = string.Empty;

		public ConvertTypeMapForm()
		{
			this.InitializeComponent();
		}

		private void ConvertTypeMapForm_Load(object sender, EventArgs e)
		{
			try
			{
				// With no existing file, nothing is loaded and the grid stays empty.
				if (File.Exists(this.filePath))
				{
					// The extension is lowercased before comparison, so it matches only a resource
					// string in lowercase form.
					string extension = Path.GetExtension(this.filePath).ToLower();
					string directoryName = Path.GetDirectoryName(this.filePath);
					if (extension == ResourceStringTable.GetString(18254))
					{
						// In this branch the figure column is read-only; the figure comes from the
						// settings file or from the loader.
						this.gridColumnFigure.OptionsColumn.AllowEdit = false;
						List<ConvertMapToMp> list = null;
						string labelsFile = Path.Combine(directoryName, ResourceStringTable.GetString(18261));
						this.nameFile = labelsFile;
						MapToMpResult mapToMpResult = ConvertMapToMpAll.LoadFromTxt(labelsFile);
						// On a read error the message is logged and list stays null, so every file
						// below gets a default entry.
						if (mapToMpResult.IsError)
						{
							((IAutoGRAPHShell)this.AppShell).Logger.LogError(mapToMpResult.Message);
						}
						else
						{
							list = ((mapToMpResult.ConvertMapToMpAll != null) ? mapToMpResult.ConvertMapToMpAll.ConvertMapToMps : null);
						}
						string[] files = Directory.GetFiles(directoryName, ResourceStringTable.GetString(18265));
						for (int i = 0; i < files.Length; i++)
						{
							string path = files[i];
							string fileName = Path.GetFileName(path);
							ConvertMapToMp convertMapToMp = this.GetConvertMapToMp(list, fileName);
							BaseLoader baseLoader = BaseLoader.LoaderByFileName(path);
							// No stored entry exists, so the loader detects the figure. If
							// detection throws, which includes a null loader, the figure falls
							// back to Line.
							if (convertMapToMp == null)
							{
								TypeGeoObject typeGeoObject;
								try
								{
									typeGeoObject = baseLoader.GetTypeGeoObject(path);
								}
								catch
								{
									typeGeoObject = TypeGeoObject.Line;
								}
								convertMapToMp = new ConvertMapToMp(fileName, typeGeoObject, 1048574);
							}
							string[] columns = this.GetNameGridColumn(baseLoader, path);
							ImportMapParam importMapParam = new ImportMapParam(fileName, columns, Path.ChangeExtension(path, ResourceStringTable.GetString(18279)), convertMapToMp);
							// A stored index outside the headers leaves ColumnName empty. For
							// example, IndexLabel 3 with three headers gives no label.
							if (columns != null && convertMapToMp.IndexLabel > -1 && convertMapToMp.IndexLabel < columns.Length)
							{
								importMapParam.ColumnName = columns[convertMapToMp.IndexLabel];
							}
							this.collectionGrid.Add(importMapParam);
						}
					}
					else if (extension == ResourceStringTable.GetString(18274))
					{
						// Same flow as the branch above, except that the figure column stays
						// editable and unmatched files default to Polygon without asking the
						// loader.
						List<ConvertMapToMp> convertMapToMps = null;
						string labelsFile = Path.Combine(directoryName, ResourceStringTable.GetString(18281));
						this.nameFile = labelsFile;
						MapToMpResult mapToMpResult2 = ConvertMapToMpAll.LoadFromTxt(labelsFile);
						if (mapToMpResult2.IsError)
						{
							((IAutoGRAPHShell)this.AppShell).Logger.LogError(mapToMpResult2.Message);
						}
						else
						{
							convertMapToMps = ((mapToMpResult2.ConvertMapToMpAll != null) ? mapToMpResult2.ConvertMapToMpAll.ConvertMapToMps : null);
						}
						string[] files2 = Directory.GetFiles(directoryName, ResourceStringTable.GetString(18301));
						for (int i = 0; i < files2.Length; i++)
						{
							string path2 = files2[i];
							string fileName2 = Path.GetFileName(path2);
							ConvertMapToMp convertMapToMp2 = this.GetConvertMapToMp(convertMapToMps, fileName2);
							BaseLoader baseLoader2 = BaseLoader.LoaderByFileName(path2);
							if (convertMapToMp2 == null)
							{
								convertMapToMp2 = new ConvertMapToMp(fileName2, TypeGeoObject.Polygon, 1048573);
							}
							string[] columns2 = this.GetNameGridColumn(baseLoader2, path2);
							ImportMapParam importMapParam2 = new ImportMapParam(fileName2, columns2, Path.ChangeExtension(path2, ResourceStringTable.GetString(18299)), convertMapToMp2);
							if (columns2 != null && convertMapToMp2.IndexLabel > -1 && convertMapToMp2.IndexLabel < columns2.Length)
							{
								importMapParam2.ColumnName = columns2[convertMapToMp2.IndexLabel];
							}
							this.collectionGrid.Add(importMapParam2);
						}
					}
				}
			}
			catch
			{
			}
			// This runs even when loading threw, because it sits outside the try; rows added
			// before the exception stay in the grid.
			this.repositoryItemLookUpEditFigure.DataSource = this.arrayNameTypeGeoObject;
			this.gridControlMain.DataSource = this.collectionGrid;
			// Each palette editor gets its own set of columns from CreatePaletteColumns, with the
			// same display and value members.
			this.repositoryItemLookUpEditPlg = new RepositoryItemLookUpEdit();
			this.repositoryItemLookUpEditPlg.DisplayMember = ResourceStringTable.GetString(16518);
			this.repositoryItemLookUpEditPlg.Name = "repositoryItemLookUpEditPlg";
			this.repositoryItemLookUpEditPlg.ValueMember = ResourceStringTable.GetString(16569);
			this.repositoryItemLookUpEditPlg.Columns.AddRange(this.CreatePaletteColumns());
			// Plg takes polygon items, Pln polyline items and Pt point items; CustomRowCellEdit
			// maps figures to these editors.
			this.repositoryItemLookUpEditPlg.DataSource = PaletteInfoArray.PolygonePalItems;
			this.repositoryItemLookUpEditPln = new RepositoryItemLookUpEdit();
			this.repositoryItemLookUpEditPln.DisplayMember = ResourceStringTable.GetString(16518);
			this.repositoryItemLookUpEditPln.Name = "repositoryItemLookUpEditPln";
			this.repositoryItemLookUpEditPln.ValueMember = ResourceStringTable.GetString(16569);
			this.repositoryItemLookUpEditPln.Columns.AddRange(this.CreatePaletteColumns());
			this.repositoryItemLookUpEditPln.DataSource = PaletteInfoArray.PolylinePalItems;
			this.repositoryItemLookUpEditPt = new RepositoryItemLookUpEdit();
			this.repositoryItemLookUpEditPt.DisplayMember = ResourceStringTable.GetString(16518);
			this.repositoryItemLookUpEditPt.Name = "repositoryItemLookUpEditPt";
			this.repositoryItemLookUpEditPt.ValueMember = ResourceStringTable.GetString(16569);
			this.repositoryItemLookUpEditPt.Columns.AddRange(this.CreatePaletteColumns());
			this.repositoryItemLookUpEditPt.DataSource = PaletteInfoArray.PointPalItems;
		}

		/// <summary>
		/// Builds a narrow, centered, unsortable column captioned columnType and a second column
		/// captioned columnName. Its field name matches the DisplayMember used for the palette
		/// editors.
		/// </summary>
		private LookUpColumnInfo[] CreatePaletteColumns()
		{
			return new LookUpColumnInfo[2]
			{
				new LookUpColumnInfo(ResourceStringTable.GetString(16547), this.columnType)
				{
					Alignment = HorzAlignment.Center,
					AllowSort = DefaultBoolean.False,
					Width = 15
				},
				new LookUpColumnInfo(ResourceStringTable.GetString(16518), this.columnName)
			};
		}

		private void saveDataCacheButton_Click(object sender, EventArgs e)
		{
			// A failed save keeps the form open so the user can retry; the error has already been
			// logged. With no settings path the form simply closes.
			if (!string.IsNullOrEmpty(this.nameFile) && !this.SaveMapTypes(this.nameFile))
			{
				return;
			}
			base.Close();
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void ConvertTypeMapForm_FormClosed(object sender, FormClosedEventArgs e)
		{
		}

		private void ConvertTypeMapForm_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			// Only the type column gets a per-row editor; other columns keep their designer
			// editors.
			if (e.Column != this.gridColumnType)
			{
				return;
			}
			ImportMapParam importMapParam = this.gridViewMain.GetRow(e.RowHandle) as ImportMapParam;
			if (importMapParam == null)
			{
				return;
			}
			// A figure outside these three leaves the cell with its default editor.
			switch (importMapParam.figure)
			{
			case TypeGeoObject.Line:
				e.RepositoryItem = this.repositoryItemLookUpEditPln;
				break;
			case TypeGeoObject.Polygon:
				e.RepositoryItem = this.repositoryItemLookUpEditPlg;
				break;
			case TypeGeoObject.Point:
				e.RepositoryItem = this.repositoryItemLookUpEditPt;
				break;
			}
		}

		private void ConvertTypeMapForm_ShowingEditor(object sender, CancelEventArgs e)
		{
			if (this.gridViewMain.FocusedColumn != this.gridColumnLabel)
			{
				return;
			}
			ImportMapParam importMapParam = this.gridViewMain.GetRow(this.gridViewMain.FocusedRowHandle) as ImportMapParam;
			if (importMapParam == null)
			{
				return;
			}
			// One combo serves all rows, so it is cleared and refilled each time a label editor
			// opens. Otherwise the previous row's headers would show.
			this.repositoryItemComboBoxType.Items.Clear();
			if (importMapParam.columnHeaders != null)
			{
				this.repositoryItemComboBoxType.Items.AddRange(importMapParam.columnHeaders);
			}
		}

		private void repositoryItemButtonEditActions_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// Only the first button reacts; the editor is built with a single button.
			if (e.Button.Index != 0)
			{
				return;
			}
			ImportMapParam importMapParam = this.gridViewMain.GetRow(this.gridViewMain.FocusedRowHandle) as ImportMapParam;
			if (importMapParam == null)
			{
				return;
			}
			GridDataBaseForm form = new GridDataBaseForm();
			this.AppShell.TranslateForm(form);
			form.ImportParam = importMapParam;
			// The first dialog opens centered; later ones reuse the bounds recorded by
			// GridDataBaseForm_FormClosed.
			if (!this.savedSize.IsEmpty)
			{
				form.StartPosition = FormStartPosition.Manual;
				form.Size = this.savedSize;
				form.Location = this.savedLocation;
			}
			else
			{
				form.StartPosition = FormStartPosition.CenterScreen;
			}
			form.Bounds = GraphicsExtenders.getCorrectedBounds(form.Bounds, BoundsSpecified.Location, Screen.GetBounds(this));
			form.FormClosed += new FormClosedEventHandler(this.GridDataBaseForm_FormClosed);
			// Modal. FormClosed fires before Dispose, so the size and location are captured while
			// still valid.
			form.ShowDialog(this);
			form.Dispose();
		}

		private void GridDataBaseForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// This handler is attached only to GridDataBaseForm instances, so sender is an
			// XtraForm here.
			this.savedSize = (sender as XtraForm).Size;
			this.savedLocation = (sender as XtraForm).Location;
		}

		private bool SaveMapTypes(string path)
		{
			try
			{
				// An empty grid writes nothing and still returns true, leaving any existing file
				// as it was.
				if (this.collectionGrid.Count > 0)
				{
					string[] lines = new string[this.collectionGrid.Count];
					for (int i = 0; i < this.collectionGrid.Count; i++)
					{
						ImportMapParam importMapParam = this.collectionGrid[i];
						if (importMapParam.columnHeaders != null)
						{
							// Array.IndexOf returns -1 when ColumnName is empty or not among the
							// headers. For example, ColumnName "" gives IndexLabel -1.
							importMapParam.mapInfo.IndexLabel = Array.IndexOf(importMapParam.columnHeaders, importMapParam.ColumnName);
						}
						else
						{
							importMapParam.mapInfo.IndexLabel = -1;
						}
						lines[i] = importMapParam.mapInfo.ToString();
					}
					// Overwrites the whole file, one ConvertMapToMp.ToString line per row, in code
					// page 1251.
					File.WriteAllLines(path, lines, Encoding.GetEncoding(1251));
				}
				return true;
			}
			catch (Exception ex)
			{
				((IAutoGRAPHShell)this.AppShell).Logger.LogError(ex.Message);
			}
			// The result is false when the write failed; the error is logged.
			return false;
		}

		/// <summary>
		/// Linear search, where the first entry whose EqualsName matches wins; a null list yields
		/// null.
		/// </summary>
		private ConvertMapToMp GetConvertMapToMp(List<ConvertMapToMp> list, string name)
		{
			ConvertMapToMp result = null;
			if (list == null)
			{
				return result;
			}
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].EqualsName(name))
				{
					result = list[i];
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// A null loader or an exception gives null headers, which callers treat as having no label
		/// choices.
		/// </summary>
		private string[] GetNameGridColumn(BaseLoader baseLoader, string path)
		{
			string[] result = null;
			if (baseLoader != null)
			{
				try
				{
					result = baseLoader.GetNameGridColumn(path);
				}
				catch
				{
					result = null;
				}
			}
			return result;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. Column FieldName values and lookup members come from resource strings
		/// and must name properties of ImportMapParam and NameTypeGeoObject for binding to work.
		/// </summary>
		private void InitializeComponent()
		{
			this.splitContainerControl = new SplitContainerControl();
			this.gridControlMain = new GridControl();
			this.gridViewMain = new GridView();
			this.gridColumnActions = new GridColumn();
			this.repositoryItemButtonEditActions = new RepositoryItemButtonEdit();
			this.gridColumnFigure = new GridColumn();
			this.repositoryItemLookUpEditFigure = new RepositoryItemLookUpEdit();
			this.gridColumnType = new GridColumn();
			this.gridColumnLabel = new GridColumn();
			this.repositoryItemComboBoxType = new RepositoryItemComboBox();
			this.saveDataCacheButton = new SimpleButton();
			this.closeButton = new SimpleButton();
			((ISupportInitialize)this.splitContainerControl).BeginInit();
			this.splitContainerControl.SuspendLayout();
			((ISupportInitialize)this.gridControlMain).BeginInit();
			((ISupportInitialize)this.gridViewMain).BeginInit();
			((ISupportInitialize)this.repositoryItemButtonEditActions).BeginInit();
			((ISupportInitialize)this.repositoryItemLookUpEditFigure).BeginInit();
			((ISupportInitialize)this.repositoryItemComboBoxType).BeginInit();
			this.SuspendLayout();
			this.splitContainerControl.Dock = DockStyle.Fill;
			this.splitContainerControl.FixedPanel = SplitFixedPanel.Panel2;
			this.splitContainerControl.Horizontal = false;
			this.splitContainerControl.Location = new Point(0, 0);
			this.splitContainerControl.Name = "splitContainerControl";
			this.splitContainerControl.Panel1.Controls.Add(this.gridControlMain);
			this.splitContainerControl.Panel1.Text = ResourceStringTable.GetString(16823);
			this.splitContainerControl.Panel2.Controls.Add(this.saveDataCacheButton);
			this.splitContainerControl.Panel2.Controls.Add(this.closeButton);
			this.splitContainerControl.Panel2.Text = ResourceStringTable.GetString(16828);
			this.splitContainerControl.Size = new Size(507, 403);
			this.splitContainerControl.SplitterPosition = 52;
			this.splitContainerControl.TabIndex = 0;
			this.gridControlMain.Cursor = Cursors.Default;
			this.gridControlMain.Dock = DockStyle.Fill;
			this.gridControlMain.Location = new Point(0, 0);
			this.gridControlMain.MainView = this.gridViewMain;
			this.gridControlMain.Name = ResourceStringTable.GetString(16591);
			this.gridControlMain.RepositoryItems.AddRange(new RepositoryItem[3]
			{
				this.repositoryItemLookUpEditFigure,
				this.repositoryItemComboBoxType,
				this.repositoryItemButtonEditActions
			});
			this.gridControlMain.Size = new Size(507, 346);
			this.gridControlMain.TabIndex = 0;
			this.gridControlMain.ViewCollection.AddRange(new BaseView[1]
			{
				this.gridViewMain
			});
			this.gridViewMain.Columns.AddRange(new GridColumn[4]
			{
				this.gridColumnActions,
				this.gridColumnFigure,
				this.gridColumnType,
				this.gridColumnLabel
			});
			this.gridViewMain.GridControl = this.gridControlMain;
			this.gridViewMain.Name = "gridViewMain";
			this.gridViewMain.OptionsView.ShowGroupPanel = false;
			this.gridViewMain.OptionsView.ShowIndicator = false;
			this.gridViewMain.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.ConvertTypeMapForm_CustomRowCellEdit);
			this.gridViewMain.ShowingEditor += new CancelEventHandler(this.ConvertTypeMapForm_ShowingEditor);
			this.gridColumnActions.Caption = ResourceStringTable.GetString(16489);
			this.gridColumnActions.ColumnEdit = this.repositoryItemButtonEditActions;
			this.gridColumnActions.FieldName = ResourceStringTable.GetString(16500);
			this.gridColumnActions.Name = ResourceStringTable.GetString(16511);
			this.gridColumnActions.OptionsColumn.AllowMove = false;
			this.gridColumnActions.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
			this.gridColumnActions.Visible = true;
			this.gridColumnActions.VisibleIndex = 0;
			this.repositoryItemButtonEditActions.AutoHeight = false;
			this.repositoryItemButtonEditActions.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton()
			});
			this.repositoryItemButtonEditActions.Name = ResourceStringTable.GetString(16616);
			this.repositoryItemButtonEditActions.TextEditStyle = TextEditStyles.HideTextEditor;
			this.repositoryItemButtonEditActions.ButtonClick += new ButtonPressedEventHandler(this.repositoryItemButtonEditActions_ButtonClick);
			this.gridColumnFigure.Caption = ResourceStringTable.GetString(16430);
			this.gridColumnFigure.ColumnEdit = this.repositoryItemLookUpEditFigure;
			this.gridColumnFigure.FieldName = ResourceStringTable.GetString(16439);
			this.gridColumnFigure.Name = ResourceStringTable.GetString(16444);
			this.gridColumnFigure.OptionsColumn.AllowMove = false;
			this.gridColumnFigure.OptionsColumn.FixedWidth = true;
			this.gridColumnFigure.OptionsFilter.AllowFilter = false;
			this.gridColumnFigure.Visible = true;
			this.gridColumnFigure.VisibleIndex = 1;
			this.gridColumnFigure.Width = 100;
			this.repositoryItemLookUpEditFigure.AutoHeight = false;
			this.repositoryItemLookUpEditFigure.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.repositoryItemLookUpEditFigure.Columns.AddRange(new LookUpColumnInfo[1]
			{
				new LookUpColumnInfo(ResourceStringTable.GetString(16779), ResourceStringTable.GetString(16489))
			});
			this.repositoryItemLookUpEditFigure.DisplayMember = ResourceStringTable.GetString(16779);
			this.repositoryItemLookUpEditFigure.Name = "repositoryItemLookUpEditTypeFigures";
			this.repositoryItemLookUpEditFigure.ValueMember = ResourceStringTable.GetString(16801);
			this.gridColumnType.Caption = ResourceStringTable.GetString(16794);
			this.gridColumnType.FieldName = ResourceStringTable.GetString(16397);
			this.gridColumnType.Name = ResourceStringTable.GetString(16392);
			this.gridColumnType.OptionsColumn.AllowMove = false;
			this.gridColumnType.Visible = true;
			this.gridColumnType.VisibleIndex = 2;
			this.gridColumnLabel.Caption = ResourceStringTable.GetString(16401);
			this.gridColumnLabel.ColumnEdit = this.repositoryItemComboBoxType;
			this.gridColumnLabel.FieldName = ResourceStringTable.GetString(16607);
			this.gridColumnLabel.Name = ResourceStringTable.GetString(16608);
			this.gridColumnLabel.OptionsColumn.AllowMove = false;
			this.gridColumnLabel.Visible = true;
			this.gridColumnLabel.VisibleIndex = 3;
			this.repositoryItemComboBoxType.AutoHeight = false;
			this.repositoryItemComboBoxType.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.repositoryItemComboBoxType.Name = "repositoryItemComboBoxType";
			this.saveDataCacheButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.saveDataCacheButton.Location = new Point(277, 17);
			this.saveDataCacheButton.Name = ResourceStringTable.GetString(16465);
			this.saveDataCacheButton.Size = new Size(106, 23);
			this.saveDataCacheButton.TabIndex = 1;
			this.saveDataCacheButton.Text = "Сохранить базу";
			this.saveDataCacheButton.Click += new EventHandler(this.saveDataCacheButton_Click);
			this.closeButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.closeButton.Location = new Point(389, 17);
			this.closeButton.Name = ResourceStringTable.GetString(16837);
			this.closeButton.Size = new Size(106, 23);
			this.closeButton.TabIndex = 0;
			this.closeButton.Text = ResourceStringTable.GetString(16844);
			this.closeButton.Click += new EventHandler(this.closeButton_Click);
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(507, 403);
			this.Controls.Add(this.splitContainerControl);
			this.Name = "ConvertTypeMapForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Взаимное преобразование карт";
			this.FormClosed += new FormClosedEventHandler(this.ConvertTypeMapForm_FormClosed);
			this.Load += new EventHandler(this.ConvertTypeMapForm_Load);
			((ISupportInitialize)this.splitContainerControl).EndInit();
			this.splitContainerControl.ResumeLayout(false);
			((ISupportInitialize)this.gridControlMain).EndInit();
			((ISupportInitialize)this.gridViewMain).EndInit();
			((ISupportInitialize)this.repositoryItemButtonEditActions).EndInit();
			((ISupportInitialize)this.repositoryItemLookUpEditFigure).EndInit();
			((ISupportInitialize)this.repositoryItemComboBoxType).EndInit();
			this.ResumeLayout(false);
		}
	}
}
