/*
 * Turns KML documents into the map overlays this class shows and edits, and turns KML objects back
 * into byte streams. OpenKmlFile parses a file into an ExportRequest that pairs an overlay array
 * with the file. LoadDocument installs such a pair as the current state in Features2 and kmlFile,
 * and clears the undo stack. FindFeatureAt hit-tests the map against Features2. AddFeature creates
 * an empty document if none is loaded, then passes Features2, the document and the undo stack to a
 * new ShapeEditMode engine. The two export methods write KML objects either as geometry records or
 * as text lines in code page 1251.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

internal partial class ChatFileExport : ShellHost
{
    /// <summary>
    /// Reports whether the overlay is referenced by any of the segments, either through its geo
    /// object's ID or through its own ObjectIds. When a segment is selected, every entry of
    /// ObjectIds is compared. Otherwise only the last entry is compared: with 4 ids, k starts at 3.
    /// </summary>
    private bool HasMatchingId(Overlay e, FenceSegment[] segments)
    {
        // A null segment array means no filter, so every overlay matches.
        if (segments == null)
        {
            return true;
        }
        bool found = false;
        foreach (FenceSegment segment in segments)
        {
            Guid[] ids = segment.Ids;
            for (int i = 0; i < ids.Length; i++)
            {
                Guid id = ids[i];
                // A match on the geo object's ID ends the search at once, before ObjectIds is
                // checked.
                if (id == e.GeoObject.ID)
                {
                    found = true;
                    break;
                }
                if (e.ObjectIds != null)
                {
                    // Math.Max keeps the start index at 0 when ObjectIds is empty, so the loop
                    // simply runs zero times.
                    for (int k = (segment.IsSelected ? 0 : Math.Max(0, e.ObjectIds.Length - 1)); k < e.ObjectIds.Length; k++)
                    {
                        if (id == e.ObjectIds[k])
                        {
                            found = true;
                            break;
                        }
                    }
                }
                // The inner break only leaves the ObjectIds loop, so the flag must be checked
                // again to stop the id loop and then the segment loop.
                if (found)
                {
                    break;
                }
            }
            if (found)
            {
                break;
            }
        }
        return found;
    }

    /// <summary>
    /// Returns null for a null or empty list; otherwise returns a stream filled with one record per
    /// polygon or point.
    /// </summary>
    private MemoryStream ExportGeometryStream(List<KML.KMLBaseObject> e)
    {
        if (e != null && e.Count > 0)
        {
            MemoryStream memoryStream = new MemoryStream();
            List<ExportWriterBase> records = new List<ExportWriterBase>();
            for (int i = 0; i < e.Count; i++)
            {
                KML.KMLBaseObject kmlbaseObject = e[i];
                // Polygons and points get their own record writers. Any other object type,
                // polylines included, is skipped and writes nothing.
                if (kmlbaseObject is KML.KMLPolygon)
                {
                    records.Add(new PolygonRecord(kmlbaseObject as KML.KMLPolygon));
                }
                else if (kmlbaseObject is KML.KMLPoint)
                {
                    records.Add(new ExportWriter(kmlbaseObject as KML.KMLPoint));
                }
            }
            // All records are built first and then written in list order, so the stream keeps the
            // order of the input list.
            for (int j = 0; j < records.Count; j++)
            {
                records[j].WriteTo(memoryStream);
            }
            // The stream is returned with its position at the end of the written data, so a reader
            // must seek back to 0 first.
            return memoryStream;
        }
        return null;
    }

    /// <summary>
    /// Writes a header text built from the application name, then one formatted text block per
    /// polygon, polyline or point. All text is re-encoded from textEncoding to code page 1251.
    /// Returns null for a null or empty list.
    /// </summary>
    private MemoryStream ExportDescriptionStream(List<KML.KMLBaseObject> e)
    {
        if (e != null && e.Count > 0)
        {
            MemoryStream memoryStream = new MemoryStream();
            string appName = this.GetSafeApplicationName();
            string descriptionText = ResourceStringTable.GetString(18069) + appName + ResourceStringTable.GetString(18085) + appName + ResourceStringTable.GetString(18149);
            // Text is encoded with textEncoding and then converted byte-wise to code page 1251.
            // Characters that code page cannot hold are replaced during the conversion.
            byte[] buffer = Encoding.Convert(this.textEncoding, Encoding.GetEncoding(1251), this.textEncoding.GetBytes(descriptionText));
            memoryStream.Write(buffer, 0, buffer.Length);
            for (int i = 0; i < e.Count; i++)
            {
                KML.KMLBaseObject kmlbaseObject = e[i];
                // Reset for each object, so a type that none of the branches handles leaves the
                // text empty and writes nothing.
                descriptionText = string.Empty;
                KML.KMLPolygon kmlpolygon = kmlbaseObject as KML.KMLPolygon;
                if (kmlpolygon != null)
                {
                    for (int j = 0; j < ((KML.KMLMultipointObject)kmlpolygon).Points.Count; j++)
                    {
                        KML.KMLSinglePoint polygonPoint = ((KML.KMLMultipointObject)kmlpolygon).Points[j];
                        // The separator goes only between coordinate pairs. Three points give
                        // pair, separator, pair, separator, pair.
                        if (j > 0)
                        {
                            descriptionText += ResourceStringTable.GetString(18166);
                        }
                        // The invariant culture keeps the decimal point as "." whatever the user's
                        // locale is.
                        descriptionText += string.Format(CultureInfo.InvariantCulture, ResourceStringTable.GetString(18160), new object[]
                        {
                            polygonPoint.Lat,
                            polygonPoint.Lng
                        });
                    }
                    // The joined coordinate list is wrapped in a polygon template together with
                    // the object's name. The polyline branch below uses its own template.
                    descriptionText = string.Format(ResourceStringTable.GetString(17920), ((KML.KMLBaseObject)kmlpolygon).Name, descriptionText);
                }
                else
                {
                    KML.KMLPolyline kmlpolyline = kmlbaseObject as KML.KMLPolyline;
                    if (kmlpolyline != null)
                    {
                        for (int k = 0; k < ((KML.KMLMultipointObject)kmlpolyline).Points.Count; k++)
                        {
                            KML.KMLSinglePoint polylinePoint = ((KML.KMLMultipointObject)kmlpolyline).Points[k];
                            if (k > 0)
                            {
                                descriptionText += ResourceStringTable.GetString(18166);
                            }
                            descriptionText += string.Format(CultureInfo.InvariantCulture, ResourceStringTable.GetString(18160), new object[]
                            {
                                polylinePoint.Lat,
                                polylinePoint.Lng
                            });
                        }
                        descriptionText = string.Format(ResourceStringTable.GetString(17980), ((KML.KMLBaseObject)kmlpolyline).Name, descriptionText);
                    }
                    else
                    {
                        KML.KMLPoint kmlpoint = kmlbaseObject as KML.KMLPoint;
                        if (kmlpoint != null)
                        {
                            descriptionText = string.Format(CultureInfo.InvariantCulture, ResourceStringTable.GetString(18027), new object[]
                            {
                                ((KML.KMLBaseObject)kmlpoint).Name,
                                kmlpoint.Lat,
                                kmlpoint.Lng
                            });
                        }
                    }
                }
                // Skips objects that produced no text, such as object types no branch handles.
                if (!string.IsNullOrEmpty(descriptionText))
                {
                    byte[] textBytes = Encoding.Convert(this.textEncoding, Encoding.GetEncoding(1251), this.textEncoding.GetBytes(descriptionText));
                    memoryStream.Write(textBytes, 0, textBytes.Length);
                }
            }
            return memoryStream;
        }
        return null;
    }

    /// <summary>
    /// Installs a document and its overlays as the current state. A null file or a null overlay
    /// array clears the state instead.
    /// </summary>
    private bool LoadDocument(KML.KMLFile e, Overlay[] overlays)
    {
        // In both paths the undo stack is cleared, because its entries refer to the previous
        // document. An edit engine that still holds items has its edit loop run.
        if (e == null || overlays == null)
        {
            this.Features2 = null;
            this.kmlFile = null;
            this.undoStack.Clear();
            if (this.Engine != null && this.Engine.GetItemCount() != 0)
            {
                this.RunEditLoop();
            }
            return true;
        }
        // Rejects more overlays than the file has items, and leaves the current state untouched
        // when it does. Fewer overlays are accepted.
        if (overlays.Length > e.Items.Count)
        {
            return false;
        }
        this.Features2 = overlays;
        this.kmlFile = e;
        this.undoStack.Clear();
        if (this.Engine != null && this.Engine.GetItemCount() != 0)
        {
            this.RunEditLoop();
        }
        return true;
    }

    /// <summary>
    /// Parses the file at path e and builds one overlay per polygon or point. Any exception during
    /// parsing or building is written to the trace, and null is returned.
    /// </summary>
    private ExportRequest OpenKmlFile(string e, bool ignoreStyles)
    {
        ExportRequest result;
        try
        {
            KML.KMLFile kmlfile = new KML.KMLFile(e, 30);
            // Each opened file gets a fresh ID, so two opens of the same path are told apart.
            kmlfile.ID = Guid.NewGuid();
            // The overlay array has one slot per filtered object, and it keeps the file's item
            // order.
            KML.KMLGeoObject[] geoObjects = (from x in kmlfile.Items.OfType<KML.KMLGeoObject>()
                                        where x is KML.KMLPolygon || x is KML.KMLPoint || x is KML.KMLLabel
                                        select x).ToArray<KML.KMLGeoObject>();
            Overlay[] overlays = new Overlay[geoObjects.Length];
            for (int i = 0; i < overlays.Length; i++)
            {
                KML.KMLGeoObject kmlgeoObject = geoObjects[i];
                if (kmlgeoObject is KML.KMLPolygon)
                {
                    KML.KMLPolygon kmlpolygon = kmlgeoObject as KML.KMLPolygon;
                    KML.KMLStyle kmlstyle = null;
                    try
                    {
                        // The style is looked up only when the object names one and styles are not
                        // ignored. A failed lookup is caught below, and the overlay is then
                        // created with no style.
                        kmlstyle = (string.IsNullOrEmpty(((KML.KMLGeoObject)kmlpolygon).StyleID) || ignoreStyles) ? null : kmlfile[((KML.KMLGeoObject)kmlpolygon).StyleID];
                        if (kmlstyle != null)
                        {
                            // Polygon styles that lack parts get a half-transparent red fill and a
                            // green 1.0-wide line, so the overlay can still be drawn.
                            if (kmlstyle.Fill == null)
                            {
                                kmlstyle.Fill = new KML.KMLStylePolygon();
                                kmlstyle.Fill.Color = Color.FromArgb(128, 255, 0, 0);
                            }
                            if (kmlstyle.Line == null)
                            {
                                kmlstyle.Line = new KML.KMLStyleLine();
                                kmlstyle.Line.Color = Color.Green;
                                kmlstyle.Line.Width = 1.0;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        kmlstyle = null;
                        Trace.WriteLine(ResourceStringTable.GetString(18345) + ex.Message);
                    }
                    // kmlstyle may be null here, either because there is no style ID, because
                    // styles are ignored, or because the lookup failed.
                    overlays[i] = Overlay.Create(kmlpolygon, kmlstyle, null);
                }
                else if (kmlgeoObject is KML.KMLPoint)
                {
                    KML.KMLPoint kmlpoint = kmlgeoObject as KML.KMLPoint;
                    KML.KMLStyle kmlstyle = null;
                    try
                    {
                        kmlstyle = (string.IsNullOrEmpty(((KML.KMLGeoObject)kmlpoint).StyleID) || ignoreStyles) ? null : kmlfile[((KML.KMLGeoObject)kmlpoint).StyleID];
                        if (kmlstyle != null)
                        {
                            // Point styles that lack parts are filled in with red for both fill
                            // and line.
                            if (kmlstyle.Fill == null)
                            {
                                kmlstyle.Fill = new KML.KMLStylePolygon();
                                kmlstyle.Fill.Color = Color.Red;
                            }
                            if (kmlstyle.Line == null)
                            {
                                kmlstyle.Line = new KML.KMLStyleLine();
                                kmlstyle.Line.Color = Color.Red;
                                kmlstyle.Line.Width = 1.0;
                            }
                        }
                    }
                    catch (Exception pointStyleException)
                    {
                        kmlstyle = null;
                        Trace.WriteLine(ResourceStringTable.GetString(18345) + pointStyleException.Message);
                    }
                    overlays[i] = Overlay.Create(kmlpoint, kmlstyle, null);
                }
            }
            // The overlay array is built in step with the file's items, the pairing that
            // LoadDocument checks by count.
            result = new ExportRequest(overlays, kmlfile);
        }
        catch (Exception loadException)
        {
            // Any error while reading the file is traced and turned into a null result instead of
            // reaching the caller.
            Trace.WriteLine(ResourceStringTable.GetString(18345) + loadException.Message);
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Returns the geo object and its index for the overlay hit at the given position, or null when
    /// nothing is hit or no overlays are loaded.
    /// </summary>
    private KmlObjectEntry FindFeatureAt(double lat, double lng, MapViewport viewport, object context)
    {
        if (this.Features2 != null)
        {
            // The hit-test resources cover the whole viewport and use HitRadius as the tolerance.
            Overlay.OverlayResources resources = new Overlay.OverlayResources(0, 0, viewport.ViewWidth, viewport.ViewHeight, this.HitRadius);
            resources.ShowOutline = this.ShowOutline;
            Overlay found = null;
            int index = 0;
            // Ctrl not held means a hit overlay with context is taken at once.
            bool noControl = !((Control.ModifierKeys & Keys.Control) == Keys.Control);
            // The loop runs from the last overlay to the first, so overlays drawn later, on top,
            // are tested first.
            for (int i = this.Features2.Length - 1; i >= 0; i--)
            {
                Overlay overlay = this.Features2[i];
                if (!overlay.HitTest(lat, lng, viewport, context, resources))
                {
                    continue;
                }
                // While inactive, the topmost hit wins with no further rules.
                if (!this.IsActive)
                {
                    found = overlay;
                    index = i;
                    break;
                }
                if (noControl && overlay.HasContext)
                {
                    found = overlay;
                    index = i;
                    break;
                }
                // Otherwise the topmost hit becomes the candidate, and lower hits may replace it.
                if (found == null)
                {
                    found = overlay;
                    index = i;
                }
                else
                {
                    // A lower hit is only considered if it is a polyline or intersects the current
                    // candidate.
                    if (!(overlay is PolylineItem) && !found.Intersects(overlay))
                    {
                        continue;
                    }
                    // A polyline candidate is never replaced. Take hits A (polygon, top), then B
                    // (polyline), then C: B replaces A, and C is then ignored.
                    if (!(found is PolylineItem))
                    {
                        found = overlay;
                        index = i;
                    }
                }
            }
            if (found != null)
            {
                // The index refers to the position in Features2, not in the file's item list.
                return new KmlObjectEntry(found.GeoObject, index);
            }
        }
        return null;
    }

    /// <summary>
    /// Starts creating a new feature. It uses the name of source when one is given, and a copy of
    /// style or a default style otherwise.
    /// </summary>
    private void AddFeature(KML.KMLGeoObject source, KML.KMLStyle style)
    {
        // Without a loaded document a new, empty one is created, so the edit engine always has a
        // file to add the feature to.
        if (this.kmlFile == null)
        {
            this.kmlFile = new KML.KMLFile(ResourceStringTable.GetString(18367), new KML.KMLBaseObject[0])
            {
                ID = Guid.NewGuid()
            };
        }
        ShapeEditMode editMode = new ShapeEditMode();
        editMode.isDirty = this.IsMoveNewChp;
        KML.KMLGeoObject geoObject = editMode.CreateGeoObject(this.LastParamNewMode, this.ContextId);
        if (source != null)
        {
            geoObject.Name = source.Name;
        }
        // The given style is copied, so later edits do not change the caller's object. The default
        // is a translucent red fill with a green 1.0-wide line.
        style = ((style != null) ? new KML.KMLStyle(style) : new KML.KMLStyle(Color.FromArgb(100, Color.Red), Color.Green, 1.0));
        this.Engine = editMode;
        // Features2 is passed by ref because the engine may replace the array as the feature is
        // added.
        this.Engine.TryEditFeature(ref this.Features2, this.kmlFile, this.undoStack, this.Shell, false, geoObject, style, new SequenceNumber(this.ContextId));
        // The change events fire only after the engine has taken over: step 1, busy off, and a
        // null hatch.
        if (this.StepChanged != null)
        {
            this.StepChanged(1);
        }
        if (this.BusyChanged2 != null)
        {
            this.BusyChanged2(false);
        }
        if (this.AreaHatch != null)
        {
            this.AreaHatch(null);
        }
    }
}
