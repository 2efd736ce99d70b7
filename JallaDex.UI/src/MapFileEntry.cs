/*
 * Describes one map file by its absolute path, short name, level, category, map type string and
 * list of general-information classes. Equality, hashing and ToString use only the absolute path,
 * so entries for the same path match in sets and dictionaries even when their other fields differ.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using JallaDex;

class MapFileEntry {
  private string absFileName;
  private string shortFileName;
  private string agMapType;
  internal bool IsValid;
  internal string Category;
  internal int Level;
  internal List<ClassWithGeneralInformationMap> GeneralInfoClasses;
  internal MapFileEntry ( string absFileName, int level, string shortFileName,
      List<ClassWithGeneralInformationMap> generalInfoClasses, string agMapType, string category ) {
    this.AbsFileName = absFileName;
    this.Level = level;
    this.ShortFileName = shortFileName;
    this.GeneralInfoClasses = generalInfoClasses;
    // Every new entry starts invalid until a caller sets IsValid.
    this.IsValid = false;
    this.Category = category;
    this.sAgMapType = agMapType;
  }
  public string AbsFileName {
    get { return this.absFileName; }
    set { this.absFileName = value; }
  }
  public string ShortFileName {
    get { return this.shortFileName; }
    set { this.shortFileName = value; }
  }
  public string sAgMapType {
    get { return this.agMapType; }
    set { this.agMapType = value; }
  }
  public override bool Equals ( object obj ) {
    MapFileEntry other = obj as MapFileEntry;
    // String == is ordinal and case-sensitive, so paths that differ only in letter case count as
    // different entries.
    return other != null && other.AbsFileName == AbsFileName;
  }
  public override int GetHashCode () {
    return AbsFileName.GetHashCode ();
  }
  public override string ToString () {
    return AbsFileName;
  }
}
