/*
 * Builds and maintains the module's map lists. LoadMapLists rebuilds mapFiles from the local and
 * online lists in the settings and keeps the validity of previously loaded vector entries through
 * dataRowsSecondary. It then feeds the sorted lookup and the checked layer combo.
 * RefreshSelectedMap shows the first entry that is not a vector map. The other methods update
 * toolbar captions, the visibility submenu, route status and the map list menu.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using JallaDex.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using GeoClasses;

namespace JallaDex.UI
{
  public partial class ucModulMap : ModuleControl
  {
    /// <summary>
    /// Replaces each entry's ShortFileName according to lookUpView: the bare file name for Name, or
    /// for GeneralInformation the map name read from the settings' vector or raster map arrays.
    /// </summary>
    private void UpdateMapFileNames(setModuleCommon settings)
    {
      for (Int32 i = 0; i < this.mapFiles.Count; i++)
      {
        string shortName;
        switch (this.lookUpView)
        {
          case ViewLookUp.Name: shortName = System.IO.Path.GetFileName(mapFiles[i].ShortFileName); break;
          case ViewLookUp.GeneralInformation:
            List<ClassWithGeneralInformationMap> mapInfos = mapFiles[i].GeneralInfoClasses;
            // The entry's Level selects which general-info record applies, and its
            // IndexArrayHandle indexes the settings' map arrays.
            int indexArrayHandle = mapInfos[mapFiles[i].Level].IndexArrayHandle;
            AGMapType typeMapFile = mapInfos[mapFiles[i].Level].typeMapFile;
            switch (typeMapFile)
            {
              // Road maps are named from arrayVectorMaps and raster maps from arrayRasterMaps; any
              // other type yields an empty name.
              case AGMapType.AGRoadMapFile: shortName = VectorMapControl.GetMapName(settings.arrayVectorMaps[indexArrayHandle].objectMap); break;
              case AGMapType.AGRasterMapFile: shortName = RasterMapLayer.GetMapName(settings.arrayRasterMaps[indexArrayHandle].objectMap); break;
              default: shortName = string.Empty;    break;
            }
            break;
          default: shortName = string.Empty;          break;
        }
        // An empty name never overwrites, so an unresolved entry keeps its previous short name.
        if (!String.IsNullOrEmpty(shortName)) mapFiles[i].ShortFileName = shortName;
      }
    }

    /// <summary>
    /// Refreshes the toolbar state, then sets the load time caption. The map's timeLoadMap is
    /// formatted in only when ApplyMapTypeCaptions returns true and a map is given; otherwise
    /// resource 8000 plus the milliseconds suffix is shown.
    /// </summary>
    private void UpdateLoadTimeCaption(ClassWithGeneralInformationMap selectedExpression, AGMapType typeMap)
    {
      mapViewer.MapViewport.UpdateToolbarState(this);
      altitudeStatus.Caption = mapViewer.MapViewport.ApplyMapTypeCaptions(this, arrayProjection, arrayAGMapType, statusGraph, typeMap)
                                      ? (selectedExpression == null
                                           ? ResourceStringTable.GetString(8000) + strMilliSeconds
                                           : String.Format(ResourceStringTable.GetString(8013), selectedExpression.timeLoadMap, strMilliSeconds))
                                       : ResourceStringTable.GetString(8000) + strMilliSeconds;
    }

    private void UpdateLoadTimeForMap(ClassWithGeneralInformationMap selectedMap)
    {
      // With no selected map, InternetMapFile is passed as the type for the captions.
      AGMapType _type = selectedMap != null ? selectedMap.typeMapFile : AGMapType.InternetMapFile;
      UpdateLoadTimeCaption(selectedMap, _type);
    }

    /// <summary>
    /// Shows the first entry whose current level is not a vector map. An Internet map is handed to
    /// StartMapLoader and yields false, any other type yields true; false also when not
    /// initialized.
    /// </summary>
    private bool RefreshSelectedMap()
    {
      bool retVal = false;
      if (isInitialized)
      {
        Int32 i = 0;
        for (; i < this.mapFiles.Count; ++i)
        {
          ClassWithGeneralInformationMap localListMap = this.mapFiles[i].GeneralInfoClasses[this.mapFiles[i].Level];
          // Vector map entries are never shown as the main map here.
          if (localListMap.typeMapFile == AGMapType.AGVectorMapFile)
            continue;
          if (localListMap.typeMapFile == AGMapType.InternetMapFile)
            this.StartMapLoader(localListMap);
          else
            retVal = true;
          fileNameEditItem.EditValue = localListMap.AbsFileName;
          this.ShowMapOfType(localListMap.typeMapFile, localListMap, this.moduleCommon);
          break;
        }
        // Reached when every entry was skipped; it falls back to the first entry, so mapFiles must
        // hold at least one entry at this point.
        if (i == this.mapFiles.Count)
        {
          ClassWithGeneralInformationMap localListMap = this.mapFiles[0].GeneralInfoClasses[this.mapFiles[0].Level];
          fileNameEditItem.EditValue = localListMap.AbsFileName;
          this.ShowMapOfType(localListMap.typeMapFile, localListMap, this.moduleCommon);
          retVal = true;
        }
      }
      return retVal;
    }

    /// <summary>
    /// Rebuilds mapFiles and loadedDataRows from the settings and returns false when no entry
    /// results. Old vector entries are parked in dataRowsSecondary so their IsValid flag carries
    /// over to an equal new entry; the parked list is cleared afterwards.
    /// </summary>
    private bool LoadMapLists(setModuleCommon mapSettings)
    {
      this.mapFiles.Clear();
      if (this.loadedDataRows.Count > 0)
        this.dataRowsSecondary.AddRange(this.loadedDataRows);
      this.loadedDataRows.Clear();
      this.carIdList.Clear();
      int usedLocalMaps = 0;
      if (mapSettings != null)
      {
        if (mapSettings.LocalListMaps != null)
        {
          for (int i = 0; i < mapSettings.LocalListMaps.Count; ++i)
          {
            if (mapSettings.LocalListMaps[i].bUseMap)
            {
              string mapFilePath = mapSettings.LocalListMaps[i].AbsFileName;
              string mapTypeName = this.arrayAGMapType[(int)mapSettings.LocalListMaps[i].typeMapFile];
              string posibilityToReduceText;
              // MinimizingPath fits the path into the edit item's width less 10 pixels, measured
              // with a Graphics from the bar manager's form that is disposed right after.
              using (var graphics = this.barManager.Form.CreateGraphics())
                posibilityToReduceText = InterfaceFunctions.MinimizingPath(mapFilePath, graphics, this.fileNameEditItem.Font, this.fileNameEditItem.Width - 10);

              MapFileEntry _mapFile = new MapFileEntry(mapFilePath, i, posibilityToReduceText, mapSettings.LocalListMaps, mapTypeName, mapSettings.LocalListMaps[i].MasterName);
              this.mapFiles.Add(_mapFile);

              if (mapSettings.LocalListMaps[i].IsVectorMap)
              {
                // IndexOf matches by MapFileEntry equality, so validity carries over only to an
                // entry that compares equal to an old one.
                int index = this.dataRowsSecondary.IndexOf(_mapFile);
                if ((index > -1) && (dataRowsSecondary[index].IsValid))
                  _mapFile.IsValid = true;

                this.loadedDataRows.Add(_mapFile);
              }
              ++usedLocalMaps;
            }
          }
        }
        if (mapSettings.OnLineListMap != null)
        {
          for (int i = 0; i < mapSettings.OnLineListMap.Count; ++i)
          {
            // Online entries are taken only when enabled and not of InternetMapFile type.
            if (mapSettings.OnLineListMap[i].bUseMap && mapSettings.OnLineListMap[i].typeMapFile != AGMapType.InternetMapFile)
            {
              int onLineMapType = mapSettings.OnLineListMap[i].TypeOnLineMap;
              // Types that IsParentMapType rejects go into carIdList and get no list entry.
              if (!MapTileLoader.IsParentMapType(onLineMapType)) { carIdList.Add(onLineMapType); continue; }
              string mapFilePath = mapSettings.OnLineListMap[i].AbsFileName;
              string mapTypeName = this.arrayAGMapType[(int)mapSettings.OnLineListMap[i].typeMapFile];
              // For online maps the displayed text is shortened from UnSerializationFileName
              // rather than AbsFileName.
              string fileToFindPhysicalSizing = mapSettings.OnLineListMap[i].UnSerializationFileName;
              string posibilityToReduceText;
              using (var graphics = this.barManager.Form.CreateGraphics())
                posibilityToReduceText = InterfaceFunctions.MinimizingPath(fileToFindPhysicalSizing, graphics, this.fileNameEditItem.Font, this.fileNameEditItem.Width - 10);
              mapFiles.Add(new MapFileEntry(mapFilePath, i, posibilityToReduceText, mapSettings.OnLineListMap, mapTypeName, mapSettings.OnLineListMap[i].MasterName));
            }
          }
        }
        this.UpdateMapFileNames(mapSettings);
      }
      this.dataRowsSecondary.Clear();
      // The track menu is enabled only when at least one local map was used.
      if (usedLocalMaps > 0)
        SetTrackMenuEnabled(true);
      else SetTrackMenuEnabled(false);

      this.CollectObjectMaps(mapSettings);
      this.FillCheckedMapList();
      // The data source is cleared first, so an empty result leaves the lookup without a stale
      // list.
      mapFileLookUp.DataSource = null;
      if (mapFiles.Count <= 0)
        return false;
      // Sorting builds a new list by ShortFileName, which UpdateMapFileNames has already
      // finalized.
      mapFiles = mapFiles.OrderBy(item => item.ShortFileName).ToList();
      mapFileLookUp.DataSource = mapFiles;
      // Drop-down rows are clamped to 5..20: 3 entries show 5 rows, 12 show 12, 30 show 20.
      mapFileLookUp.DropDownRows = mapFiles.Count > 20 ? 20 : (mapFiles.Count < 5 ? 5 : mapFiles.Count);
      return true;
    }

    /// <summary>
    /// Clears both controls, then adds one checked item per loaded vector entry, checked when
    /// IsValid. playbackEditItem gets the valid entries' AbsFileName joined by the resource 8022
    /// separator.
    /// </summary>
    private void FillCheckedMapList()
    {
      this.playbackEditItem.EditValue = (object) string.Empty;
      this.layerCheckedComboBox.Items.Clear();
      if (this.loadedDataRows.Count <= 0)
        return;
      CheckedListBoxItem[] checkedListBoxItemArray = new CheckedListBoxItem[this.loadedDataRows.Count];
      string checkedFileNames = string.Empty;
      for (int index = 0; index < this.loadedDataRows.Count; ++index)
      {
        MapFileEntry mapFile = this.loadedDataRows[index];
        checkedListBoxItemArray[index] = new CheckedListBoxItem((object) mapFile, mapFile.ShortFileName, mapFile.IsValid ? CheckState.Checked : CheckState.Unchecked, true);
        if (mapFile.IsValid)
          checkedFileNames += checkedFileNames.Length > 0 ? ResourceStringTable.GetString(8022) + mapFile.AbsFileName : mapFile.AbsFileName;
      }
      this.layerCheckedComboBox.Items.AddRange(checkedListBoxItemArray);
      this.playbackEditItem.EditValue = (object) checkedFileNames;
      // Same 5..20 clamp as the map lookup.
      this.layerCheckedComboBox.DropDownRows = this.loadedDataRows.Count > 20 ? 20 : (this.loadedDataRows.Count >= 5 ? this.loadedDataRows.Count : 5);
    }

    /// <summary>
    /// Sets the edit value only when the name is found by FindLocalMap or FindMapInGroups; an empty
    /// name returns false at once.
    /// </summary>
    private bool TrySelectMapFile(string fileName, setModuleCommon settings)
    {
      if (String.IsNullOrEmpty(fileName))
        return false;
      if (this.FindLocalMap(fileName, settings) == null && this.FindMapInGroups(fileName, settings) == null)
        return false;
      fileNameEditItem.EditValue = fileName;
      return true;
    }

    /// <summary>
    /// Adds one check item per stored VisibilityInfo, with the record in Tag for the click handler.
    /// Disabled entries are hidden rather than skipped, so item i still matches record i.
    /// </summary>
    private void BuildVisibilityMenu()
    {
      VisibilityInfo[]       _arrayVisibilitySettingsMapMenu = this.visibilityStore.GetVisibilitySettingStore();
      if (_arrayVisibilitySettingsMapMenu != null)
      {
        BarItem[] items = new BarItem[_arrayVisibilitySettingsMapMenu.Length];
        for (Int32 i = 0; i < _arrayVisibilitySettingsMapMenu.Length; i++)
        {
          VisibilityInfo _visibilityInfo = _arrayVisibilitySettingsMapMenu[i];
          BarCheckItem bi = new BarCheckItem(barManager);
          bi.Tag = _visibilityInfo;
          bi.Checked = _visibilityInfo.check;
          bi.ItemClick += MyCustomMenuItemClick;
          // Keeps the submenu open so several entries can be toggled in a row.
          bi.CloseSubMenuOnClick = false;

          bi.Caption = _visibilityInfo.desc;

          bi.Visibility = _visibilityInfo.enabled ? BarItemVisibility.Always : BarItemVisibility.Never;
          items[i] = bi;
        }
        toolsSubItem.AddItems(items);
        // BeginGroup is set after AddItems because the links exist only then; index i matches
        // record i only when the submenu held no links before.
        for (Int32 i = 0; i < items.Length; i++)
        {
          toolsSubItem.LinksPersistInfo[i].Link.BeginGroup = _arrayVisibilitySettingsMapMenu[i].begingroup;
        }
      }
    }

    /// <summary>
    /// Detaches the click handler and removes every submenu item from the bar manager.
    /// </summary>
    private void ClearVisibilityMenu()
    {
      // The loop relies on each removal shrinking LinksPersistInfo, since it always reads index 0.
      while (toolsSubItem.LinksPersistInfo.Count > 0)
      {
        BarItem item = toolsSubItem.LinksPersistInfo[0].Item;
        item.ItemClick -= MyCustomMenuItemClick;
        barManager.Items.Remove(item);
      }
    }

    /// <summary>
    /// Shows or hides the secondary edit and sets its value either way.
    /// </summary>
    private void SetSecondaryEditValue(Int32 _currentView, Boolean _visible)
    {
      mapValueEdit.Visibility = _visible ? BarItemVisibility.Always : BarItemVisibility.Never;
      mapValueEdit.EditValue = _currentView;
    }

    private void SetStatusCaption(String mmHeader)
    {
      this.infoStatus.Caption = mmHeader;
    }

    /// <summary>
    /// When not calculating, hides the route edit and shows the time: above 1000 it is divided by
    /// 1000 and formatted with 8025/8026, else with 8016/8029, so 2500 shows as 2.5. While
    /// calculating, the caption follows the state.
    /// </summary>
    private void UpdateRouteStatus(bool calculating, ChangeMode state, Double time, Int32 iMaxRouteCounter)
    {
      if (!calculating)
      {
        this.routeEdit.Visibility = BarItemVisibility.Never;
        this.lengthStatus.Caption = time > 1000.0 ? (time / 1000.0).ToString(ResourceStringTable.GetString(8025)) + ResourceStringTable.GetString(8026) : time.ToString(ResourceStringTable.GetString(8016)) + ResourceStringTable.GetString(8029);
      }
      else
      {
        switch (state)
        {
          case ChangeMode.RouteIsCalculating:
            this.routeEdit.Visibility = BarItemVisibility.Never;
            this.lengthStatus.Caption = this.strRouteCalculated;
            break;
          case ChangeMode.GetAllDirections:
            // On repeated GetAllDirections calls only the counter is updated; the first call shows
            // the edit and sets the caption.
            if (this.routeEdit.Visibility == BarItemVisibility.Always)
            {
              this.routeEdit.EditValue = iMaxRouteCounter;
              break;
            }
            this.routeEdit.Visibility = BarItemVisibility.Always;
            this.lengthStatus.Caption = this.strLoadingAllRoutes;
            break;
          case ChangeMode.SortRoutes:
            this.routeEdit.Visibility = BarItemVisibility.Never;
            this.lengthStatus.Caption = this.strSortRoutes;
            break;
        }
      }
    }

    /// <summary>
    /// Sets the map list item's visibility, optionally clears its strings, and appends text only
    /// when it is not empty.
    /// </summary>
    private void UpdateMapListMenu(string text, bool visible, bool clear)
    {
      this.mapListItem.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
      if (clear)
        this.mapListItem.Strings.Clear();
      if (!String.IsNullOrEmpty(text))
        this.mapListItem.Strings.Add(text);
    }
  }
}
