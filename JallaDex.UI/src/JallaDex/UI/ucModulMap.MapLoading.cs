/*
 * Switches the map shown in the module's map viewer and keeps the module's map handle lists
 * consistent. A user's pick from the file lookup editor, or a path, resolves to a MapFileEntry.
 * Switching first unloads that entry's current map: it removes the handle from the vector or
 * raster list and renumbers the other entries. It then loads and displays the map and sends it to
 * every module whose GUID the shell returns. Reads of viewer state run through the shell's
 * InvokeMethod. The shared objectMaps field is a scratch buffer that is filled, handed to the
 * viewer and cleared within one call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DevExpress.XtraBars;

using AGInterfaces;
using AGInterfaces.UI;

namespace JallaDex.UI
{
  /// <summary>
  /// Модуль для главного окна.
  /// </summary>
  public partial class ucModulMap : ModuleControl
  {
    #region <методы>

    /// <summary>
    /// Выделена ли рамка.
    /// </summary>
    /// <returns>true - выделена рамка; false - не выделена.</returns>
    internal Boolean IsFindMapEnabled()
    {
      // Assigned only inside the action given to InvokeMethod; if that action does not run, the
      // local stays null and the method reports false.
      ucMapViewerArea областьКарты = null;
      ((AGInterfaces.IAutoGRAPHShell)mapViewer.Shell).InvokeMethod(new Action(() =>
      {
        областьКарты = mapViewer;
      }));
      if (областьКарты == null)
      {
        return false;
      }
      return областьКарты.IsFindMap;
    }
    /// <summary>
    /// Координаты выделенной рамки пользователем.
    /// </summary>
    /// <returns>Значения координат найденной рамки.</returns>
    internal Coordinates GetUnsetCoordinates()
    {
      // Callers receive this -777 triple unchanged when the action given to InvokeMethod does not
      // assign a position.
      Coordinates положениеНайденнойКарты = new Coordinates(-777, -777, -777); // координаты по умолчанию при не выполнении условий.
      ((AGInterfaces.IAutoGRAPHShell)mapViewer.Shell).InvokeMethod(new Action(() =>
      {
        положениеНайденнойКарты = mapViewer.PositionFindMap();
      }));
      return положениеНайденнойКарты;
    }

    #endregion

    #region Объявление обработчиков событий

    /// <summary>
    /// Обработка выбора листов из списка и отображение его на экране.
    /// </summary>
    private void LoadSelectedMap()
    {
      // When the viewer is not online, the method only refreshes the viewer if it changed and
      // never reads the selection.
      if (!mapViewer.IsOnline())
      {
        mapViewer.RefreshIfChanged();
        return;
      }

      // Assumes the edit item has at least one link and that the first is a BarEditItemLink;
      // focusing it activates the in-place editor so ActiveEditor can be read below.
      BarEditItemLink barEditItemLink = fileNameEditItem.Links[0] as BarEditItemLink;

      barEditItemLink.Focus();

      // With no selected row this is null, and RunModuleCommands then stops at PrepareMapIndexes
      // without changing anything.
      MapFileEntry informationMap = (barEditItemLink.ActiveEditor as
                                DevExpress.XtraEditors.LookUpEdit).GetSelectedDataRow() as MapFileEntry;

      RunModuleCommands(informationMap, moduleCommon); //меняем карту
    }

    /// <summary>
    /// Обработка открывающих карт.
    /// </summary>
    /// <param name="абсПуть">Абсолютный путь до карты.</param>
    private void SelectMapFile(String абсПуть)
    {
      Int32 счетчик = 0;
      MapFileEntry картНабор_б = null;

      String путьКПапкеАвторегистрации = ((AGInterfaces.IAutoGRAPHShell)mapViewer.Shell).CommonDataFolder;

      // Resolves the path against the common data folder so it can be compared with the
      // AbsFileName values stored in mapFiles.
      абсПуть = ((AGInterfaces.IAutoGRAPHShell)mapViewer.Shell).GetAbsoluteFileName(путьКПапкеАвторегистрации, абсПуть, true); // Как можно полное имя файла 
      while (счетчик < mapFiles.Count)
      {
        if (mapFiles[счетчик].AbsFileName == абсПуть)
        {
          картНабор_б = mapFiles[счетчик];
          break;
        }
        ++счетчик;
      }
      // After the linear search the counter equals mapFiles.Count only when no entry matched.
      if (счетчик >= mapFiles.Count) // Если не нашли в списке этот путь, то ничего не делаем.
      {
        return;
      }
      else if ((fileNameEditItem.EditValue as string) != картНабор_б.AbsFileName) // Чтобы в карточке было то что нужно.
      {
        fileNameEditItem.EditValue = картНабор_б.AbsFileName;
        RefreshMapView(картНабор_б);
      }
    }

    /// <summary>
    /// Изменить карту отображаемую на данный момент.
    /// </summary>
    /// <param name="картНабор_б">Карта которую нужно отобразить.</param>
    private void RefreshMapView(MapFileEntry картНабор_б)
    {
      // Settings are saved before the map changes, so they hold the state of the map being left.
      mapViewer.mapSettings.Save();
      // Level selects which of the entry's GeneralInfoClasses is active.
      ClassWithGeneralInformationMap карта = картНабор_б.GeneralInfoClasses[картНабор_б.Level];
      // None marks a map with no loaded handle, for example right after PrepareMapIndexes reset
      // it. Such a map is loaded and the map lists are rebuilt first.
      if (карта.typeMapFile == AGMapType.None)
      {
        ApplyGeneralMap(карта);
        fileNameEditItem.EditValue = картНабор_б.AbsFileName;
      }
      ShowMapOfType(карта.typeMapFile, карта, moduleCommon);
      mapViewer.UpdateView();
      mapViewer.Invalidate();
      mapViewer.OverviewMap.SetScaleItems(barCheckItems);
    }

    /// <summary>
    /// Установить отметку кнопки.
    /// </summary>
    /// <param name="значение">Новое состояние отметки.</param>
    private void SetMapCheck(Boolean значение)
    {
      // With no check button, the call does nothing.
      if (barCheck != null)
      {
        barCheck.Checked = значение;
      }
    }

    /// <summary>
    /// Проверка нужно ли грузить карту.
    /// </summary>
    /// <param name="картНабор_а">Картографический набор.</param>
    /// <returns>TRUE карта уже загружена; FALSE нужно грузить.</returns>
    private Boolean IsMapAlreadyLoaded(ClassWithGeneralInformationMap картНабор_а)
    {
      // Only the position of the first valid row with the same AbsFileName matters. An empty list
      // or no match leaves the iterator at Count, giving false.
      Int32 iterator = 0;
      while (iterator < loadedDataRows.Count)
      {
        if (loadedDataRows[iterator].IsValid &&
            (loadedDataRows[iterator].AbsFileName == картНабор_а.AbsFileName))
        {
          break;
        }
        ++iterator;
      }
      if (iterator >= loadedDataRows.Count)
      {
        return false;
      }
      else
      {
        return true;
      }
    }
    /// <summary>
    /// Передать загруженные векторные карты для вычислений.
    /// </summary>
    /// <param name="setModule">Модульные настройки.</param>
    private void CollectObjectMaps(setModuleCommon setModule)
    {
      // A null settings object leaves the viewer's extra map objects untouched.
      if (setModule == null)
      {
        return;
      }
      Int32 индексРабочегоЭлемента = 0;
      setModuleCommon набор = setModule;
      while (индексРабочегоЭлемента < loadedDataRows.Count)
      {
        MapFileEntry запись = loadedDataRows[индексРабочегоЭлемента];
        if (запись.IsValid)
        {
          ClassWithGeneralInformationMap рабочийЭлемент = запись.GeneralInfoClasses[запись.Level]; // работаем с текущим элементом.
          if (рабочийЭлемент.typeMapFile == AGMapType.FMW)
          {
            Int32 индексКарты = рабочийЭлемент.IndexArrayHandle;
            // Rows whose handle index is not below the vector list count are skipped rather than
            // added.
            if (набор.arrayVectorMaps.Count > индексКарты)
            {
              objectMaps.Add(набор.arrayVectorMaps[индексКарты].objectMap);
            }
          }
        }
        ++индексРабочегоЭлемента;
      }

      // An empty result is passed as null, not as an empty array.
      if (objectMaps.Count > 0)
      {
        mapViewer.SetExtraMapObjects(objectMaps.ToArray()); // Отдаем карты для вычислений
      }
      else
      {
        mapViewer.SetExtraMapObjects(null);
      }

      // The field is reused on every call, so clearing it keeps the next call from adding to stale
      // maps.
      objectMaps.Clear();
    }

    /// <summary>
    /// Смена выбранной карты пользователем.
    /// </summary>
    /// <param name="имяФайла">Карта для открытия.</param>
    /// <param name="setModule">Модульные настройки.</param>
    private void RunModuleCommands(MapFileEntry имяФайла, setModuleCommon setModule)
    {
      // False stops the switch. This happens for a null entry or settings, an unknown map type, or
      // an out-of-range handle index.
      if (!PrepareMapIndexes(имяФайла, setModule))
      {
        return;
      }

      var map = имяФайла.GeneralInfoClasses[имяФайла.Level];
      StartMapLoader(map);
      RefreshMapView(map);

      // Every module GUID returned for IsSignalModuleActive receives the new map below.
      Guid[] masGuidModuleMap = ((AGInterfaces.IAutoGRAPHShell)mapViewer.Shell).GetModulesGuidArray(IsSignalModuleActive);

      // The three values are paired by position with the three keys: the map for TYPE_MAP, frame
      // mode for TYPE_MODE_MAP and null for PARENT_FM.
      for (Int32 indexMap = 0; indexMap < masGuidModuleMap.Length; ++indexMap)
      {
        ((AGInterfaces.IAutoGRAPHShell)mapViewer.Shell).ExecuteByAnotherProvider(image => ((IMapProvider)image).
                         ChangeActualMap(new List<Object> { map, TypeModeMap._Frame_, null },
                                       new List<String>
                                       {
                                          ClassWithMultipleInitializationParametersMap.TYPE_MAP,
                                          ClassWithMultipleInitializationParametersMap.TYPE_MODE_MAP,
                                          ClassWithMultipleInitializationParametersMap.PARENT_FM
                                       }),
                    masGuidModuleMap[indexMap]);
      }
    }

    /// <summary>
    /// Подготовить индексы карт перед сменой карты.
    /// </summary>
    /// <param name="картНабор">Выбранная карта.</param>
    /// <param name="setModule">Модульные настройки.</param>
    /// <returns>true - карту можно менять; false - нельзя.</returns>
    private Boolean PrepareMapIndexes(MapFileEntry картНабор, setModuleCommon setModule)
    {
      if (картНабор == null || setModule == null)
      {
        return false;
      }
      ClassWithGeneralInformationMap карта = картНабор.GeneralInfoClasses[картНабор.Level];

      // Example: the vector list is [A,B,C] and this map holds index 1. RemoveAt leaves [A,C].
      // Another FMW entry that held 2 looks up old C in the snapshot and gets IndexOf(C) = 1. The
      // snapshot is needed because RemoveAt shifts every later position.
      if (карта.typeMapFile == AGMapType.FMW)
      {
        Int32 индекс = карта.IndexArrayHandle;
        if (setModule.arrayVectorMaps.Count <= индекс || индекс <= -1)
        {
          return false;
        }
        List<ClassWithPointerMap> векторныеКарты = setModule.arrayVectorMaps;
        ClassWithPointerMap[] прежниеКарты = векторныеКарты.ToArray();
        векторныеКарты.RemoveAt(индекс);
        // Resetting this map to None before the loop keeps it out of the renumbering.
        карта.typeMapFile = AGMapType.None;
        карта.IndexArrayHandle = -1;

        List<ClassWithGeneralInformationMap> списокКарт = setModule.LocalListMaps;
        for (Int32 i = 0; i < списокКарт.Count; ++i)
        {
          if (списокКарт[i].typeMapFile == AGMapType.FMW)
          {
            индекс = списокКарт[i].IndexArrayHandle;
            списокКарт[i].IndexArrayHandle = векторныеКарты.IndexOf(прежниеКарты[индекс]);
          }
        }
        return true;
      }

      // Raster maps follow the same remove-and-renumber steps, using arrayRasterMaps and TIF
      // entries.
      if (карта.typeMapFile == AGMapType.TIF)
      {
        Int32 индекс = карта.IndexArrayHandle;
        if (setModule.arrayRasterMaps.Count <= индекс || индекс <= -1)
        {
          return false;
        }
        List<ClassWithPointerMap> растровыеКарты = setModule.arrayRasterMaps;
        ClassWithPointerMap[] прежниеКарты = растровыеКарты.ToArray();
        растровыеКарты.RemoveAt(индекс);
        карта.typeMapFile = AGMapType.None;
        карта.IndexArrayHandle = -1;

        List<ClassWithGeneralInformationMap> списокКарт = setModule.LocalListMaps;
        for (Int32 i = 0; i < списокКарт.Count; ++i)
        {
          if (списокКарт[i].typeMapFile == AGMapType.TIF)
          {
            индекс = списокКарт[i].IndexArrayHandle;
            списокКарт[i].IndexArrayHandle = растровыеКарты.IndexOf(прежниеКарты[индекс]);
          }
        }
        return true;
      }

      // MTW maps have no handle list here, so only the type and index are reset.
      if (карта.typeMapFile == AGMapType.MTW)
      {
        карта.typeMapFile = AGMapType.None;
        карта.IndexArrayHandle = -1;
        return true;
      }

      // Any other map type, None included, is refused and the switch does not proceed.
      return false;
    }

    /// <summary>
    /// Загрузить карту и обновить списки карт.
    /// </summary>
    /// <param name="карта">Карта для загрузки.</param>
    private void ApplyGeneralMap(ClassWithGeneralInformationMap карта)
    {
      // Loads first, then rebuilds the map lists from moduleCommon so they reflect the newly
      // loaded map.
      StartMapLoader(карта);
      LoadMapLists(moduleCommon);
    }

    /// <summary>
    /// Включить или выключить элементы меню.
    /// </summary>
    /// <param name="включить">Режим элементов меню.</param>
    private void SetMenuEnabled(Boolean включить)
    {
      // True enables vehicle centering and disables map tools and the caption button. Multi-track
      // colour is enabled only when the viewer has a selection. False reverses this: the caption
      // button depends on cmwOptionItem being unchecked, and multi-track colour is always
      // disabled.
      if (включить)
      {
        vehicleCenterCheck.Enabled = true;
        mapToolsSubItem.Enabled = false;
        captionButton.Enabled = false;
        colorMultiTrackItem.Enabled = mapViewer.SelectionState.HasSelection();
      }
      else
      {
        vehicleCenterCheck.Enabled = false;
        mapToolsSubItem.Enabled = true;
        captionButton.Enabled = !cmwOptionItem.Checked;
        colorMultiTrackItem.Enabled = false;
      }
    }
    #endregion
  }
}
