/// <summary>
/// Holds a row and column pair as two public integer fields.
/// </summary>
struct CellIndex
 {
  public int Row;
  public int Column;
 }
