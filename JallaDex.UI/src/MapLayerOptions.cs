/*
 * Plain mutable bag of scale, map type, caption, visibility and tag.
 */
using JallaDex;

class MapLayerOptions {
  public double Scale;
  public AGMapType MapType;
  public object Tag;
  public string Caption;
  public bool IsVisible;
}
