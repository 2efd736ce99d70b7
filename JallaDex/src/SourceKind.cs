/// <summary>
/// Three source ranks, Primary, Secondary and Tertiary, valued 0 to 2.
/// </summary>
enum SourceKind
 {
  Primary,
  Secondary,
  Tertiary
 }
