using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Ogólne informacje o zestawie są kontrolowane przez poniższy
// zestaw atrybutów. Zmień wartości tych atrybutów, aby zmodyfikować informacje
// skojarzone z zestawem.
[assembly: AssemblyTitle("AutoGRAPH.PhotoViewer")]
[assembly: AssemblyDescription("Program AutoGRAPH do zarządzania kamerami (kamera, dysk, wyszukiwanie, itp.)")]
[assembly: AssemblyCompany("Example Vendor")]
[assembly: AssemblyProduct("AutoGRAPH")]
[assembly: AssemblyCopyright("Example Vendor")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Ustawienie elementu ComVisible na wartość false sprawia, że typy w tym zestawie nie są widoczne
// dla składników COM.  Jeśli typ w tym zestawie musi być
// widoczny dla modelu COM, ustaw wartość true dla atrybutu ComVisible tego typu.
[assembly: ComVisible(false)]
