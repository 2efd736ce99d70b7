/*
 * Drives an edit engine over the overlay array Features2, which is built from KML geo objects, and
 * hands exported files to chat modules. Most editing methods return early when Engine is null.
 * Otherwise they pass the engine Features2, the shell, kmlFile, undoStack and a SequenceNumber
 * built from ContextId, then commit, and raise the Features callback when notify is set and a
 * subscriber exists. LoadKmlObjects rebuilds the overlays from a file, and UpdateFeatureById swaps
 * overlays for copies with a changed simplified flag. The two module methods run an action on each
 * module matched by a filter delegate cached in GeoFilterCache.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AGInterfaces;
using JallaDex;
using JallaDex.UI;
using KML;

internal partial class ChatFileExport : ShellHost
{
    /// <summary>
    /// Экспортирует файл и передаёт его модулям обмена сообщениями
    /// </summary>
    internal bool RunModulesForFile(string fileName)
    {
        // If the export fails, no module is contacted and false is returned.
        if (!ExportKml(fileName))
        {
            return false;
        }
        ChatFileSender sender = new ChatFileSender();
        // The sender gets the exported file, not the input: the input name keeps its directory and
        // stem but takes the extension from resource 17727.
        string exportPath = Path.ChangeExtension(fileName, ResourceStringTable.GetString(17727));
        sender.Files = new string[] { exportPath };
        // The filter delegate is created on first use and then stays cached on GeoFilterCache for
        // later calls.
        if (GeoFilterCache.ChatModuleFilter == null)
        {
            GeoFilterCache.ChatModuleFilter = GeoFilterCache.Instance.IsChatModule;
        }
        Guid[] modules = Shell.GetModulesGuidArray(GeoFilterCache.ChatModuleFilter);
        for (int j = 0; j < modules.Length; j++)
        {
            // One sender and one delegate serve every module, so all modules receive the same
            // Files array.
            if (sender.ShellAction == null)
            {
                sender.ShellAction = sender.SendFiles;
            }
            Shell.ExecuteByAnotherProvider(sender.ShellAction, modules[j]);
        }
        // True only means the export succeeded; it holds even when no module matched.
        return true;
    }

    /// <summary>
    /// Проверяет, может ли хотя бы один модуль выполнить отправку
    /// </summary>
    internal bool ExecuteModules()
    {
        ProviderState state = new ProviderState();
        // Starting at false means that zero matching modules yield false.
        state.CanSend = false;
        if (GeoFilterCache.ChatModuleCheck == null)
        {
            GeoFilterCache.ChatModuleCheck = GeoFilterCache.Instance.IsChatModule2;
        }
        Guid[] modules = Shell.GetModulesGuidArray(GeoFilterCache.ChatModuleCheck);
        for (int j = 0; j < modules.Length; j++)
        {
            if (state.ShellAction == null)
            {
                state.ShellAction = state.CheckSendingAbility;
            }
            Shell.ExecuteByAnotherProvider(state.ShellAction, modules[j]);
            // The loop stops at the first module that sets CanSend, so later modules are never
            // asked.
            if (state.CanSend)
            {
                break;
            }
        }
        return state.CanSend;
    }

    internal void RefreshFeatures(bool notify = true)
    {
        // Acts only when the engine holds more than one item; a count of 0 or 1 does nothing.
        if (Engine == null || Engine.GetItemCount() <= 1)
        {
            return;
        }
        int index = Engine.CopyPolygonHoles();
        // A result of -1 means there is no slot to update; otherwise the overlay at that index is
        // rebuilt from the engine's current selection.
        if (index == -1)
        {
            return;
        }
        Features2[index] = Overlay.Create(Engine.SelectedGeoObject, Engine.SelectedStyle, new SequenceNumber(ContextId));
        if (Features != null && notify)
        {
            Features();
        }
    }

    internal void ApplyStyleChanges(bool notify, bool applyStyles)
    {
        // Runs only for exactly one item, the opposite case from RefreshFeatures.
        if (Engine == null || Engine.GetItemCount() != 1)
        {
            return;
        }
        KMLGeoObjectKMLStyle[] styles = Engine.BuildHandles(Features2, new SequenceNumber(ContextId));
        if (styles == null)
        {
            return;
        }
        // The edit is committed before styles are applied, and ApplyObjectStyles raises Features
        // again when notify is set.
        CommitEdit(notify);
        if (applyStyles)
        {
            ApplyObjectStyles(styles, notify);
        }
    }

    /// <summary>
    /// Загружает геообъекты из файла KML
    /// </summary>
    internal void LoadKmlObjects(KMLFile file, Guid selectedId, Dictionary<PropertyTable, bool> properties)
    {
        // A null dictionary clears PropertyFlags; otherwise its pairs are copied into an array
        // before the cache is refreshed.
        PropertyFlags = (properties == null) ? null : properties.ToArray();
        UpdatePropertyCache();
        if (file != null)
        {
            List<Overlay> overlays = new List<Overlay>(file.Items.Count + 1);
            for (int i = 0; i < file.Items.Count; i++)
            {
                // Items that are not geo objects are skipped; the style is looked up through the
                // file's indexer by StyleID.
                KMLGeoObject geoObject = file.Items[i] as KMLGeoObject;
                if (geoObject == null)
                {
                    continue;
                }
                KMLStyle style = file[geoObject.StyleID];
                Overlay overlay = Overlay.Create(geoObject, style, null);
                if (overlay == null)
                {
                    continue;
                }
                // While inactive, the overlay for selectedId starts simplified, the same state
                // UpdateFeatureById sets later.
                if (!IsActive && geoObject.ID == selectedId)
                {
                    overlay.IsSimplified = true;
                }
                overlays.Add(overlay);
            }
            LoadDocument(file, overlays.ToArray());
        }
        else
        {
            // A null file loads an empty document.
            LoadDocument(null, null);
        }
        // IconSymbol is raised whether or not a file was given.
        if (IconSymbol != null)
        {
            IconSymbol();
        }
    }

    /// <summary>
    /// Включает упрощённое отображение для объекта с указанным идентификатором и выключает для остальных
    /// </summary>
    internal bool UpdateFeatureById(Guid id)
    {
        bool changed = false;
        if (Features2 == null)
        {
            return changed;
        }
        for (int i = 0; i < Features2.Length; i++)
        {
            Overlay overlay = Features2[i];
            if (overlay.GeoObject.ID == id)
            {
                if (overlay.IsSimplified)
                {
                    continue;
                }
                // Overlays are replaced by copies rather than changed in place. For example, given
                // [A simplified, B] and id B, A becomes an unsimplified copy, B a simplified copy,
                // and the method returns true; an overlay that already matches is left alone.
                overlay = Overlay.Create(overlay);
                overlay.IsSimplified = true;
                Features2[i] = overlay;
                changed = true;
            }
            else if (overlay.IsSimplified)
            {
                overlay = Overlay.Create(overlay);
                overlay.IsSimplified = false;
                Features2[i] = overlay;
                changed = true;
            }
        }
        return changed;
    }

    internal bool SetLastUpdate(DateTime time)
    {
        LastUpdate = time;
        // The return value is whatever UpdatePropertyCache reports.
        return UpdatePropertyCache();
    }

    internal void SetNewMode(ParamNewMode mode, bool notify)
    {
        LastParamNewMode = mode;
        // The removal is committed only while the engine is in no edit mode; the mode is stored in
        // every case.
        if (Engine != null && Engine.editMode == ChpEditMode.None)
        {
            CommitRemoval(notify);
        }
    }

    internal void AddObject(KMLBaseObject baseObject, string name, KMLStyle style, bool notify)
    {
        if (baseObject == null)
        {
            return;
        }
        // A null or empty name keeps the object's existing name.
        if (!string.IsNullOrEmpty(name))
        {
            baseObject.Name = name;
        }
        if (Engine != null)
        {
            // A base object that is not a geo object reaches the engine as null.
            Engine.PublishResult(ref Features2, Shell, kmlFile, undoStack, baseObject as KMLGeoObject, style, new SequenceNumber(ContextId));
        }
        else
        {
            ShapeEditMode.BuildEntries(ref Features2, Shell, kmlFile, undoStack, baseObject as KMLGeoObject, style);
        }
        if (Features != null && notify)
        {
            Features();
        }
    }

    internal void ApplyObjectStyles(KMLGeoObjectKMLStyle[] styles, bool notify)
    {
        if (styles == null)
        {
            return;
        }
        if (Engine != null)
        {
            Engine.PublishResult(ref Features2, Shell, kmlFile, undoStack, styles, new SequenceNumber(ContextId));
        }
        else
        {
            ShapeEditMode.BuildEntriesFromStyles(ref Features2, Shell, kmlFile, undoStack, styles);
        }
        if (Features != null && notify)
        {
            Features();
        }
    }

    internal void DeleteFeature(string name)
    {
        KMLGeoObject geoObject = null;
        KMLStyle style = null;
        // When there is no single selected item, geoObject and style stay null and ProcessFeature
        // still runs with the name.
        if (Engine != null && Engine.GetSingleItemIndex() != -1)
        {
            geoObject = Engine.SelectedGeoObject;
            style = Engine.SelectedStyle;
            CommitEdit(true);
        }
        ProcessFeature(geoObject, name, style);
    }

    internal void Rebuild()
    {
        if (Engine == null)
        {
            return;
        }
        // The radius uses CountVertex, and the commit always notifies.
        Engine.TryApplyRadius(CountVertex, Features2, new SequenceNumber(ContextId));
        CommitEdit(true);
    }

    internal void ResetFeatures()
    {
        if (Engine == null)
        {
            return;
        }
        Engine.ResetItems(Features2, new SequenceNumber(ContextId));
        CommitEdit(true);
    }

    internal void SetContextId(int contextId)
    {
        ContextId = contextId;
        if (Engine == null)
        {
            return;
        }
        // ContextId is stored even without an engine; Features is raised only when the engine
        // reports the index was applied.
        if (!Engine.ApplyItemIndex(Features2, contextId))
        {
            return;
        }
        if (Features != null)
        {
            Features();
        }
    }

    internal void SetLocked(bool value)
    {
        // Features is raised whenever it has a subscriber, even if the value is unchanged.
        IsFilled = value;
        if (Features != null)
        {
            Features();
        }
    }

    internal bool LoadStyles(bool notify)
    {
        if (Engine == null)
        {
            return false;
        }
        // Handles is overwritten before the check, so a null result leaves Handles null.
        Handles = Engine.BuildPlacemarks();
        if (Handles == null)
        {
            return false;
        }
        CommitEdit(notify);
        return true;
    }

    internal bool LoadStyleNames(bool notify)
    {
        if (Engine == null)
        {
            return false;
        }
        Handles = Engine.BuildPlacemarks();
        if (Handles == null)
        {
            return false;
        }
        // Same as LoadStyles, except that it commits a move instead of an edit.
        CommitMove(notify);
        return true;
    }

    internal bool UpdateBounds(bool notify, MapViewport viewport, double x, double y)
    {
        if (Engine == null)
        {
            return false;
        }
        // Uses the Handles set by LoadStyles or LoadStyleNames; Features2 is passed by ref and may
        // be replaced by the engine.
        bool edited = Engine.TryEditGeometry(viewport, viewport.GetLayerData(), Handles, x, y, ref Features2, Shell, kmlFile, undoStack, new SequenceNumber(ContextId));
        if (!edited)
        {
            return false;
        }
        if (Features != null && notify)
        {
            Features();
        }
        return true;
    }
}
