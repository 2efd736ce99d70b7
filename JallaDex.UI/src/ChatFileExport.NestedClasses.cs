/*
 * Nested helpers for ChatFileExport and a few plain data holders. The writer streams raw header
 * bytes, then the title and body encoded in code page 1251, then raw footer bytes. Two small
 * classes expose methods shaped as Func<IAutoGRAPHShell, object>: one sends files through the
 * shell's chat module and the other asks it whether sending is possible. A singleton holds type
 * tests for modules and KML geometry. The remaining classes hold map edit flags, id and coordinate
 * pairs, and error markers that render as one labelled text line.
 */
using System;
using System.IO;
using System.Text;
using AGInterfaces.UI;
using GeoClasses;
using KML;
using System.Windows.Forms;
using System.Drawing;
using AGInterfaces;
using System.Linq.Expressions;

internal partial class ChatFileExport :ShellHost 
  {
    private struct FenceSegment
      {
      internal Guid[] Ids;
      internal bool IsSelected;
      }

    private partial class ExportWriter :ChatFileExport.ExportWriterBase
      {
      /// <summary>
      /// The Header bytes are written raw first, then the text parts go out in code page 1251 with a
      /// line break after each, then the Footer bytes raw, so their encoding is whatever the caller built.
      /// </summary>
      internal override void WriteTo(Stream stream)
        {
        stream.Write(Header, 0, Header.Length);
        // The title line starts with resource string 18215, and each text part ends with
        // Environment.NewLine.
        byte[]bytes=Encoding.GetEncoding(1251).GetBytes(ResourceStringTable.GetString(18215)+Title+Environment.NewLine);
        stream.Write(bytes, 0, bytes.Length);
        bytes=Encoding.GetEncoding(1251).GetBytes(Body+Environment.NewLine);
        stream.Write(bytes, 0, bytes.Length);
        // The footer goes last, after both text parts.
        stream.Write(Footer, 0, Footer.Length);
        }
      }

    private sealed class ChatFileSender
      {

      public string[] Files;

      public Func<AGInterfaces.IAutoGRAPHShell, object> ShellAction;

      public ChatFileSender() {}

      /// <summary>
      /// The cast throws InvalidCastException if shell.module does not implement IChat. Files is
      /// passed on as it stands.
      /// </summary>
      internal object SendFiles(AGInterfaces.IAutoGRAPHShell shell)
        {
      ((AGInterfaces.UI.IChat)shell.module).ExternalSendingFiles (Files);
        // Null is returned only to fit the Func<AGInterfaces.IAutoGRAPHShell, object> shape.
        return (object)null;
        }
      }

    [Serializable] private sealed class GeoFilterCache
      {
      /// <summary>
      /// There is one shared instance, so its methods can be handed out as delegates of the same
      /// shapes as the static fields.
      /// </summary>
      public static readonly GeoFilterCache Instance=new GeoFilterCache ();

      public static Func<AGInterfaces.IAutoGRAPHModule, bool> ChatModuleFilter;

      public static Func<AGInterfaces.IAutoGRAPHModule, bool> ChatModuleCheck;

      public static Func<KMLGeoObject, bool> GeoPolygonFilter;

      public static Func<KMLGeoObject, bool> GeoPointFilter;

      public GeoFilterCache() {}

      internal bool IsChatModule(AGInterfaces.IAutoGRAPHModule module)=>(object)module is AGInterfaces.UI.IChat;

      internal bool IsChatModule2(AGInterfaces.IAutoGRAPHModule module)=>(object)module is AGInterfaces.UI.IChat;

      /// <summary>
      /// Returns true for a polygon or a point, otherwise whether the object is a polyline. Null is
      /// none of these, so it gives false.
      /// </summary>
      internal bool IsPolygonPointOrPolyline(KMLGeoObject geoObject)
        {
        if ((object)(geoObject as KMLPolygon)==null)
          {
        if (!((object)geoObject is KMLPoint))
            return (object)geoObject is KMLPolyline;
            }

        return true;
        }

      /// <summary>
      /// Returns true only when the object is a polygon or a point. Polylines, other types and null
      /// give false.
      /// </summary>
      internal bool IsNotPolygonOrPoint(KMLGeoObject geoObject)
        {
        if (!((object)geoObject is KMLPolygon))
            return (object)geoObject is KMLPoint;

        return true;
        }
    }

    private sealed class ProviderState
      {

      public bool CanSend;

      public Func<AGInterfaces.IAutoGRAPHShell, object> ShellAction;

      public ProviderState() {}

      /// <summary>
      /// The answer is kept in CanSend, not returned, so read CanSend after the call. The null
      /// return only fits the delegate shape.
      /// </summary>
      internal object CheckSendingAbility(AGInterfaces.IAutoGRAPHShell shell)
        {
        CanSend=((AGInterfaces.UI.IChat)shell.module).CheckAbilitySending ();
        return (object)null;
        }
    }
  }

 internal class MapEditState
  {

 internal bool IsLoaded;

 internal bool IsDirty;

 internal bool IsVisible;

 internal bool IsEnabled;

 internal bool IsSelected;

 internal bool IsDragging;

 internal bool IsZoomed;

 internal bool IsLocked;

 internal bool IsEditing;

 internal bool IsHighlighted;

 internal bool IsExpanded;

 internal bool IsHidden;

 internal bool IsReadOnly;

 internal bool IsRecording;

 internal bool IsResizing;

 internal bool IsRotating;

 internal bool IsMoving;

 internal bool IsPinned;

 internal bool IsFrozen;

 internal bool IsActive;

 /// <summary>
 /// Both indices start at -1, which is outside any zero-based index.
 /// </summary>
 internal int SelectedIndex=-1;

 internal int HoverIndex=-1;

 internal Guid Identifier=Guid.Empty;

 internal PointDouble StartPoint;

 internal PointDouble EndPoint;

 internal JallaDex.ChpEditViewGeoСoordinates CoordinateView;}

 internal class IdPair
  {

 internal string Label;

 internal Guid FirstId;

 internal Guid SecondId;

 internal IdPair(string label,Guid firstId,Guid secondId)
            {
 Label=label;
 FirstId=firstId;
 SecondId=secondId;
            }
 }

 internal class CoordinatePair
  {
 internal double X;
 internal double Y;
 internal CoordinatePair(double x,double y)
            {
 X=x;
 Y=y;
            }
  }

 internal class ItemGroup
  {

 internal ErrorMarker[] Items;

 internal bool IsComplete;

 internal ItemGroup(ErrorMarker[] items,bool isComplete)
            {
 Items=items;
 IsComplete=isComplete;
            }
  }

 internal class ErrorMarker
  {
 internal string Name;

 internal JallaDex.UI.TypeErrorCheckFigure ErrorFigure;

 internal KMLSinglePoint Point;

 internal string Description;

 internal ErrorMarker(string name,JallaDex.UI.TypeErrorCheckFigure errorFigure,KMLSinglePoint point)
            {
 Name=name;
 ErrorFigure=errorFigure;
 Point=point;
            }

 /// <summary>
 /// Description is not set by the constructor, so until it is assigned the text is Name, resource
 /// string 18221, then ErrorFigure's name.
 /// </summary>
 public override string ToString()
            {
            if (string.IsNullOrEmpty (Description))
                return Name + ResourceStringTable.GetString (18221) + ErrorFigure.ToString ();

            return Name + ResourceStringTable.GetString (18221) + Description;
            }
 }
