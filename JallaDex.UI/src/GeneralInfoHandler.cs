using System.Windows.Forms;
using JallaDex;
using JallaDex.UI;

/// <summary>The general map to show.</summary>
internal delegate void GeneralInfoHandler(ClassWithGeneralInformationMap map);
