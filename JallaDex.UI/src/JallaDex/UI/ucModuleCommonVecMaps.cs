/*
 * Edits the list of local map files kept in the common module settings, using a grid with add,
 * delete and import buttons and drag-and-drop onto the grid. GetControlSettings takes the shell
 * and the incoming settings and rebuilds absolute paths; Load binds the list to the grid;
 * SetControlSettings hands the edited list back. Every addition goes through AddMapFiles, which
 * filters by extension and skips duplicates. The static AddMapsToSettings and
 * RemoveMapFromSettings change stored application settings on a clone and save only when the list
 * changed.
 */
using System;
using System.IO;
using System.Drawing;
using System.Linq;
using Maler;
using AGInterfaces;
using TranslatableForms = AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using JallaDex.UI.Classes;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace JallaDex.UI
{
	public partial class ucModuleCommonVecMaps : TranslatableForms.ModuleControl
	{
		#region Private Variables

		/// <summary>
		/// Assigned only in GetControlSettings; Load and the add and import handlers read it, so
		/// that event must have run before they do.
		/// </summary>
		private TranslatableForms.IAutoGRAPHShell shell;
		private bool autoLoadCommonMaps;
		/// <summary>
		/// Working settings whose LocalListMaps list is the grid's data source; it is replaced by
		/// GetControlSettings and read back by SetControlSettings.
		/// </summary>
		private setModuleCommon moduleSettings = new setModuleCommon();
		
		/// <summary>
		/// Lookup source for the map type column, bound in Load, which also sizes the drop-down to
		/// its length.
		/// </summary>
		internal classIndexName[] mapTypes;
		internal classIndexName[] borderTypes;
		
		[TranslatableAttribute()]
		public string FilterOpenFileDialog = ResourceStringTable.GetString(28435);
		
		/// <summary>
		/// Three choices with indices 0 to 2, bound in Load as the lookup source of the border mode
		/// column.
		/// </summary>
		[TranslatableAttribute()]
		public classIndexName[] arrayTypeBorderMap = new[] {
					   new classIndexName(){name = ResourceStringTable.GetString(26648), index = 0},
					   new classIndexName(){name = ResourceStringTable.GetString(26659), index = 1},
					   new classIndexName(){name = ResourceStringTable.GetString(26672), index = 2}};

		/// <summary>
		/// Editor without controls, given to map option cells of files that do not take that
		/// option.
		/// </summary>
		private RepositoryItem emptyRepositoryItem = new RepositoryItem();
		
		// Ort des Fensters 
		internal Point editorLocation = Point.Empty;

		#endregion

		#region Konstruktor

		/// <summary>
		/// The designer wires all grid, button, drag-and-drop and settings events.
		/// </summary>
		public ucModuleCommonVecMaps()
		{
			InitializeComponent();
		}

		#endregion

		#region Event-Methoden

		//Löschen des gespeicherten Pfades
		private void btnDelete_Click(object sender, EventArgs e)
		{
			// Removes the focused entry from the bound list; RefreshData is needed because the
			// list raises no change notification the grid would see.
			ClassWithGeneralInformationMap row = gridViewMaps.GetFocusedRow() as ClassWithGeneralInformationMap;

			if(row != null)
			{
				moduleSettings.LocalListMaps.Remove(row);

				gridViewMaps.RefreshData();
			}
		}

		private void ucModuleCommonVecMaps_Load(object sender, EventArgs e)
		{
			string[] local;

			// Any exception from the folder lookup is swallowed, so the grid still gets bound
			// below.
			try
			{
				// Fills the list from the common data folder only when no saved list exists and
				// auto-loading is enabled; an empty folder leaves the list null.
				if(moduleSettings.LocalListMaps == null && autoLoadCommonMaps)
				{
					if((local = Directory.GetFiles(Path.Combine(shell.CommonDataFolder, ResourceStringTable.GetString(26693)))) != null)
					{
						if(local.Length > 0)
						{
							moduleSettings.LocalListMaps = new List<ClassWithGeneralInformationMap>();

							AddMapFiles((IAutoGRAPHShell)shell, local, false, moduleSettings);
						}
					}
				}
			}
			catch
			{
			}

			// The filter is a hidden string, whose placeholder (no '|') the dialog refuses: the dialog has no filter.
			// openFileDialog1.Filter = FilterOpenFileDialog;

			gridMaps.DataSource = moduleSettings.LocalListMaps;
			// Load reads mapTypes.Length, so mapTypes must be set before the control loads.
			repositoryItemLookUpEditMapType.DataSource = mapTypes;
			repositoryItemLookUpEditMapType.DropDownRows = mapTypes.Length;
			repositoryItemLookUpEditBorderMode.DataSource = arrayTypeBorderMap;
			repositoryItemLookUpEditBorderMode.DropDownRows = arrayTypeBorderMap.Length;
		}

		//Für Dialog und Übernahme Pfade in Einstellungsstruktur
		private void btnAddFiles_Click(object sender, EventArgs e)
		{
			string directoryName;
			// Chooses the dialog's start folder: the focused entry's file if it exists, otherwise
			// its nearest existing parent folder, otherwise a subfolder of the common data folder.
			ClassWithGeneralInformationMap row = gridViewMaps.GetFocusedRow() as ClassWithGeneralInformationMap;

			if(row != null)
			{
				if(File.Exists(row.AbsFileName))
				{
					openFileDialog1.InitialDirectory = Path.GetDirectoryName(row.AbsFileName);
					openFileDialog1.FileName = Path.GetFileName(row.AbsFileName);
				}
				else
				{
					string strDirectoryPattern = Path.GetDirectoryName(row.AbsFileName);
					// Walks up one folder per pass; for a missing folder under a root where only
					// its grandparent exists, the second cut reaches that grandparent and it is
					// used. With no separator left, the loop ends and the start folder stays as it
					// was.
					while(true)
					{
						if(Directory.Exists(strDirectoryPattern))
						{
							openFileDialog1.InitialDirectory = strDirectoryPattern;
							break;
						}
						int nLastIndexOf = strDirectoryPattern.LastIndexOf(Path.DirectorySeparatorChar);
						if(nLastIndexOf > -1)
						{
							strDirectoryPattern = strDirectoryPattern.Substring(0, nLastIndexOf);
						}
						else
						{ 
							break;
						}
					}
				}
			}
			else
			{
				string localZMap = Path.Combine(shell.CommonDataFolder, ResourceStringTable.GetString(26688));
				if(Directory.Exists(localZMap)) openFileDialog1.InitialDirectory = localZMap;
				else openFileDialog1.InitialDirectory = shell.CommonDataFolder;
				openFileDialog1.FileName = "";
			}

			if(openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// The first addition can occur before any list exists, so one is created and bound
				// here.
				if(moduleSettings.LocalListMaps == null)
				{
					moduleSettings.LocalListMaps = new List<ClassWithGeneralInformationMap>();
					gridMaps.DataSource = moduleSettings.LocalListMaps;
				}

				// Remembers the chosen folder for the next dialog. All selected files share one
				// folder, so full paths are rebuilt from it and SafeFileNames.
				openFileDialog1.InitialDirectory = directoryName = Path.GetDirectoryName(openFileDialog1.FileName);
				
				string[] array = new string[openFileDialog1.SafeFileNames.Length];
				for(int index = 0; index < openFileDialog1.SafeFileNames.Length; index++)
				{
					array[index] = Path.Combine(directoryName, openFileDialog1.SafeFileNames[index]);
				}

				AddMapFiles((IAutoGRAPHShell)shell, array, true, moduleSettings);

				gridViewMaps.RefreshData();
			}
		}

		/// <summary>
		/// Only data cells of the path column are touched; the shown text is shortened to fit the
		/// column's visible width, while the cell value stays the full path.
		/// </summary>
		private void gridViewMaps_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			if(e.RowHandle < 0 || e.Column != colPath)
			{
				return;
			}

			e.DisplayText = InterfaceFunctions.MinimizingPath((string)e.CellValue, ((CustomDrawEventArgs)e).Graphics, gridMaps.Font, e.Column.VisibleWidth);
		}

		private void gridMaps_DragEnter(object sender, DragEventArgs e)
		{
			//Dateiformat festlegen , auf die eine Reaktion erfolgen soll - ggf. alle möglichen Formate
			if(e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				//Kopieren erlauben
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				//Kein Erfolg
				e.Effect = DragDropEffects.None;
			}
		}

		private void gridMaps_DragDrop(object sender, DragEventArgs e)
		{
			// Dropped files take the same route as files chosen in the dialog.
			string[] array = e.Data.GetData(DataFormats.FileDrop) as string[];

			if(array != null && array.Length > 0)
			{
				if(moduleSettings.LocalListMaps == null)
				{
					moduleSettings.LocalListMaps = new List<ClassWithGeneralInformationMap>();
					gridMaps.DataSource = moduleSettings.LocalListMaps;
				}

				AddMapFiles((IAutoGRAPHShell)shell, array, true, moduleSettings);

				gridViewMaps.RefreshData();
			}
		}

		// Import
		private void btnImport_Click(object sender, EventArgs e)
		{
			ClassWithGeneralInformationMap row = gridViewMaps.GetFocusedRow() as ClassWithGeneralInformationMap;
			
			if(row != null)
			{
				// Opens the import dialog for the focused file at the last remembered position, or
				// centered on the screen when none is stored yet.
				ConvertTypeMapForm convertTypeMapForm = new ConvertTypeMapForm();

				shell.TranslateForm(convertTypeMapForm);
				convertTypeMapForm.AppShell = shell;
				convertTypeMapForm.filePath = row.AbsFileName;

				if(!editorLocation.IsEmpty)
				{
					convertTypeMapForm.StartPosition = FormStartPosition.Manual;
					convertTypeMapForm.Location = editorLocation;
				}
				else
				{
					convertTypeMapForm.StartPosition = FormStartPosition.CenterScreen;
				}
				// Moves the bounds so the dialog stays on the screen that shows this control.
				convertTypeMapForm.Bounds = convertTypeMapForm.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));
				convertTypeMapForm.FormClosed += convertTypeMapFormNew_FormClosed;
				convertTypeMapForm.ShowDialog(this);
				// A form shown with ShowDialog is not disposed on close, so it is disposed here
				// after its position has been saved by FormClosed.
				convertTypeMapForm.Dispose();
			}
		}

		// Position des Import-Fensters merken
		private void convertTypeMapFormNew_FormClosed(object sender, FormClosedEventArgs e)
		{
			ConvertTypeMapForm convertTypeMapForm = sender as ConvertTypeMapForm;

			// Kept in editorLocation for the next import dialog.
			editorLocation = convertTypeMapForm.Location;
		}

		private void gridViewMaps_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			ClassWithGeneralInformationMap row = gridViewMaps.GetFocusedRow() as ClassWithGeneralInformationMap;

			if(row != null)
			{
				string extension = Path.GetExtension(row.AbsFileName).ToLower();
				// Import is possible only for vector map files; when no row is focused the button
				// keeps its state.
				btnImport.Enabled = VectorMapControl.IsVectorMapFile(extension);
			}
		}

		private void gridViewMaps_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			if(e.RowHandle < 0 || e.Column != colMapOption)
			{
				return;
			}

			ClassWithGeneralInformationMap row = gridViewMaps.GetRow(e.RowHandle) as ClassWithGeneralInformationMap;
			if(row == null)
			{
				return;
			}

			string extension = Path.GetExtension(row.AbsFileName).ToLower();
			// A data row gets the check editor only when its extension is a map file extension;
			// otherwise the empty item shows no editor.
			e.RepositoryItem = VectorMapControl.IsMapFileExtension(extension) ? repositoryItemCheckEditMapOption : emptyRepositoryItem;
		}

		#endregion

		#region Interface-Methoden

		internal static void AddMapsToSettings(TranslatableForms.IAutoGRAPHShell shell, string[] fileNames)
		{
			IAutoGRAPHSettings[] param = ((IAutoGRAPHShell)shell).GetMySettings(SettingsType.Application, ElementType.WindowsForms, new Guid(), InheritType.InheritAll);
			
			if(param != null && param.Length > 0)
			{
				// Changes go to a clone, so the stored settings stay unchanged until SetMySettings
				// saves them, and only if a file was added.
				param = shell.CloneObject(param) as IAutoGRAPHSettings[];

				setModuleCommon with = param[0] as setModuleCommon;

				if(with != null)
				{
					if(with.LocalListMaps != null && with.LocalListMaps.Count > 0)
					{
						// Absolute paths are rebuilt first, since matching in AddMapFiles and
						// RemoveMapFromSettings compares AbsFileName.
						RefreshMapPaths((IAutoGRAPHShell)shell, with);
					}
					else if(with.LocalListMaps == null)
					{
						with.LocalListMaps = new List<ClassWithGeneralInformationMap>();
					}

					if(AddMapFiles((IAutoGRAPHShell)shell, fileNames, true, with))
					{
						((IAutoGRAPHShell)shell).SetMySettings(param, SettingsType.Application, ElementType.WindowsForms, new Guid());
					}
				}
			}
		}

		internal static void RemoveMapFromSettings(TranslatableForms.IAutoGRAPHShell shell, string fileName)
		{
			IAutoGRAPHSettings[] param = ((IAutoGRAPHShell)shell).GetMySettings(SettingsType.Application, ElementType.WindowsForms, new Guid(), InheritType.InheritAll);

			if(param != null && param.Length > 0)
			{
				param = shell.CloneObject(param) as IAutoGRAPHSettings[];

				setModuleCommon with = param[0] as setModuleCommon;

				if(with != null)
				{
					if(with.LocalListMaps != null && with.LocalListMaps.Count > 0)
					{
						RefreshMapPaths((IAutoGRAPHShell)shell, with);
					}
					else if(with.LocalListMaps == null)
					{
						with.LocalListMaps = new List<ClassWithGeneralInformationMap>();
					}

					bool mappresent = false;

					// Matching ignores case; only the first match is removed and settings are
					// saved only when one was found.
					fileName = fileName.ToLower();

					for(int index = 0; index < with.LocalListMaps.Count; index++)
					{
						if(with.LocalListMaps[index].AbsFileName.ToLower() == fileName)
						{
							with.LocalListMaps.RemoveAt(index);
							mappresent = true;
							break;
						}
					}

					if(mappresent)
					{
						((IAutoGRAPHShell)shell).SetMySettings(param, SettingsType.Application, ElementType.WindowsForms, new Guid());
					}
				}
			}
		}

		//Pfad in Einstellungsstruktur übertragen.
		private static bool AddMapFiles(IAutoGRAPHShell shell, string[] fileNames, bool useMap, setModuleCommon settings)
		{
			// Returns true when at least one entry was added; callers use it to decide whether to
			// save.
			bool added = false;

			for(int i = 0; i < fileNames.Length; i++)
			{
				string fileName = fileNames[i];
				string extension = Path.GetExtension(fileName).ToLower();

				// A file is kept when its extension passes either of the two checks; all others
				// are skipped.
				if(!VectorMapControl.IsMapFileExtension(extension) && !RasterMapLayer.IsEmptyName(extension))
				{
					continue;
				}

				bool isVectorMap = VectorMapControl.IsVectorMapFile(extension);
				string path = isVectorMap ? Path.GetDirectoryName(fileName) : string.Empty;

				int idx;

				// Vector maps match any stored vector map in the same folder, so two vector files
				// from one folder give a single entry; other files match only an entry with the
				// identical, case-sensitive path.
				for(idx = 0; idx < settings.LocalListMaps.Count; idx++)
				{
					if(isVectorMap)
					{
						string value = settings.LocalListMaps[idx].AbsFileName;
						if(VectorMapControl.IsVectorMapFile(Path.GetExtension(value).ToLower()) && path == Path.GetDirectoryName(value))
						{
							break;
						}
					}
					else if(settings.LocalListMaps[idx].AbsFileName == fileName)
					{
						break;
					}
				}

				// The loop ran past the end, so no match exists and a new entry is added.
				if(idx == settings.LocalListMaps.Count)
				{
					added = true;
					string commonDataFolder = shell.CommonDataFolder;
					// Each entry stores the path relative to the common data folder and the
					// absolute path, marked with the common maps base folder.
					string relativeFileName = shell.GetRelativeFileName(commonDataFolder, fileName, true);
					settings.LocalListMaps.Add(new ClassWithGeneralInformationMap(relativeFileName, fileName, BaseFolderLocalMap.wgwvecCommonMaps) { bUseMap = useMap });
				}
			}

			return added;
		}

		internal static void RefreshMapPaths(IAutoGRAPHShell shell, setModuleCommon settings)
		{
			for(int i = 0; i < settings.LocalListMaps.Count; i++)
			{
				ClassWithGeneralInformationMap map = settings.LocalListMaps[i];
				
				// Rebuilds each absolute path from the stored relative name and its base folder.
				map.AbsFileName = MapViewport.ResolveMapFolder(shell, map.FileName, map.baseFolderLocalMap);
			}
		}

		private void ucModuleCommonVecMaps_GetControlSettings(object sender, TranslatableForms.ControlSettingsEventArgs e)
		{
			setModuleCommon with = e.SettingsObject as setModuleCommon;

			if(with == null)
			{
				return;
			}

			shell = e.ShellProvider;
			// The grid edits a new settings object built from the incoming one, and
			// SetControlSettings writes its list back.
			moduleSettings = new setModuleCommon(with);

			if(moduleSettings.LocalListMaps != null && moduleSettings.LocalListMaps.Count > 0)
			{
				RefreshMapPaths((IAutoGRAPHShell)shell, moduleSettings);
			}
		}

		private void ucModuleCommonVecMaps_SetControlSettings(object sender, TranslatableForms.ControlSettingsEventArgs e)
		{
			setModuleCommon with = e.SettingsObject as setModuleCommon;

			if(with == null)
			{
				return;
			}

			// When the list is still null, the incoming settings keep their own list.
			if(moduleSettings.LocalListMaps != null)
			{
				with.LocalListMaps = moduleSettings.LocalListMaps;
			}
		}

		#endregion
	}
}
