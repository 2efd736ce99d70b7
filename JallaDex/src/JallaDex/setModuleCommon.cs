/*
 * Stores the shared map-module settings: local and online map descriptions, a vector-map palette,
 * zoom and mouse-wheel steps, a cache path and a download thread count. A default constructor sets
 * starting values. A copy constructor builds an instance from another one; it deep-copies the two
 * description lists but shares the palette array and the vector-map pointer list by reference.
 * Three pointer-map lists are marked NonSerialized and exist only in memory.
 */
namespace JallaDex
{
  using AGInterfaces;
  using System.Collections.Generic;

  public sealed class setModuleCommon : IAutoGRAPHSettings
  {
    private byte[] _paletteVectorMaps;
    private List<ClassWithGeneralInformationMap> _listMaps;
    private List<ClassWithGeneralInformationMap> _OnLineListMap;
    private ViewLookUp _viewLookUp;
    private int _directionMouseWheel;
    private int _stepVectorZoom;
    private string _cachePath;
    private int _numberOfThreadsDownload;
    private bool _isEnabledWriteToHdd;

    /// <summary>
    /// An explicit interface implementation, so it is visible only through IAutoGRAPHSettings. Each
    /// read builds a new four-element array from StringResources.jc.
    /// </summary>
    string[] IAutoGRAPHSettings.Descriptions => new string[4]
    {
      StringResources.jc(8438),
      StringResources.jc(9053),
      StringResources.jc(9015),
      StringResources.jc(9158)
    };

    /// <summary>
    /// System.NonSerialized applies only to fields, which is why these three are public fields and
    /// not properties; serializers that honour the attribute skip them.
    /// </summary>
    [System.NonSerialized]
    public List<ClassWithPointerMap> arrayVectorMaps = new List<ClassWithPointerMap>();
    [System.NonSerialized]
    public List<ClassWithPointerMap> arrayRasterMaps = new List<ClassWithPointerMap>();
    [System.NonSerialized]
    public List<ClassWithPointerMap> arrayInternetMaps = new List<ClassWithPointerMap>();

    /// <summary>
    /// Leaves both map-description lists null, but sets the palette to an empty array, so reading
    /// its Length needs no null check.
    /// </summary>
    public setModuleCommon()
    {
      this.directionMouseWheel = 1;
      this.stepVectorZoom = 10;
      this.viewLookUp = ViewLookUp.NameMapInsd;
      this.paletteVectorMaps = new byte[0];
      this.cachePath = string.Empty;
      this.numberOfThreadsDownload = 2;
      this.IsEnabledWriteToHdd = true;
    }

    /// <summary>
    /// Throws NullReferenceException if inclass is null. Before this body runs, the field
    /// initializers have already given all three pointer-map lists new empty lists.
    /// </summary>
    public setModuleCommon(setModuleCommon inclass)
    {
      // A source list that is null or has Count 0 leaves this copy's list null, not empty, so
      // readers must check for null in both cases.
      if (inclass.LocalListMaps != null && inclass.LocalListMaps.Count > 0)
      {
        this.LocalListMaps = new List<ClassWithGeneralInformationMap>(inclass.LocalListMaps.Count);
        for (int index = 0; index < inclass.LocalListMaps.Count; ++index)
        {
          ClassWithGeneralInformationMap localListMap = inclass.LocalListMaps[index];
          // Each entry goes through ClassWithGeneralInformationMap's constructor, so the new list
          // holds new objects rather than the source's instances.
          this.LocalListMaps.Add(new ClassWithGeneralInformationMap(localListMap));
        }
      }
      if (inclass.OnLineListMap != null && inclass.OnLineListMap.Count > 0)
      {
        this.OnLineListMap = new List<ClassWithGeneralInformationMap>(inclass.OnLineListMap.Count);
        for (int index = 0; index < inclass.OnLineListMap.Count; ++index)
        {
          ClassWithGeneralInformationMap generalInformationMap = inclass.OnLineListMap[index];
          this.OnLineListMap.Add(new ClassWithGeneralInformationMap(generalInformationMap));
        }
      }
      // Only the vector list is taken from the source, and by reference, so both instances share
      // one list. The raster and internet lists keep the empty lists from their initializers.
      this.arrayVectorMaps = inclass.arrayVectorMaps;
      this.numberOfThreadsDownload = inclass.numberOfThreadsDownload;
      this.viewLookUp = inclass.viewLookUp;
      this.stepVectorZoom = inclass.stepVectorZoom;
      this.IsEnabledWriteToHdd = inclass.IsEnabledWriteToHdd;
      this.cachePath = inclass.cachePath;
      this.directionMouseWheel = inclass.directionMouseWheel;
      // Shares the source's byte array, so changing a byte through either instance is seen by
      // both; assigning a new array through the setter is not.
      this.paletteVectorMaps = inclass.paletteVectorMaps;
    }

    public byte[] paletteVectorMaps
    {
      get => this._paletteVectorMaps;
      set => this._paletteVectorMaps = value;
    }

    public List<ClassWithGeneralInformationMap> LocalListMaps
    {
      get => this._listMaps;
      set => this._listMaps = value;
    }

    public List<ClassWithGeneralInformationMap> OnLineListMap
    {
      get => this._OnLineListMap;
      set => this._OnLineListMap = value;
    }

    public ViewLookUp viewLookUp
    {
      get => this._viewLookUp;
      set => this._viewLookUp = value;
    }

    public int directionMouseWheel
    {
      get => this._directionMouseWheel;
      set => this._directionMouseWheel = value;
    }

    public int stepVectorZoom
    {
      get => this._stepVectorZoom;
      set => this._stepVectorZoom = value;
    }

    public string cachePath
    {
      get => this._cachePath;
      set => this._cachePath = value;
    }

    public int numberOfThreadsDownload
    {
      get => this._numberOfThreadsDownload;
      set => this._numberOfThreadsDownload = value;
    }

    public bool IsEnabledWriteToHdd
    {
      get => this._isEnabledWriteToHdd;
      set => this._isEnabledWriteToHdd = value;
    }
  }
}
