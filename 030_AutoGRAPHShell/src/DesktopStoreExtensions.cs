/*
 * Builds the objects that persist the shell's desktop, scheme, security and window settings from
 * the installed modules and the main and full-screen forms, and packs the dock layouts into a
 * compressed stream. CreateDesktopStore and CreateSchemeStore first read layout strings through
 * GetLayoutStrings, then build a store and walk its module entries through
 * ApplyCustomStoreModuleSettings, which calls ApplyCustomStoreClassSettings. The SettingsType
 * argument chooses which settings array of each module is copied. Panel ids taken from the main
 * form replace the ids read from dock panels only when classicControlHost is set.
 */
using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;

static class DesktopStoreExtensions {
/// <summary>
/// Only EachModule and IndividualSettings produce a module list, so any other settings type, or an
/// empty result, returns with store.Modules left as it was.
/// </summary>
public static void ApplyDesktopStoreSettings (this DesktopStore store,IList<InstalledModule> modules,SortedDictionary<InstalledModule,Guid []> moduleIds,SortedDictionary<InstalledModule,Guid []> fullScreenIds,SettingsType settingsType) {
	List<InstalledModule> list=null;
	// For EachModule a module is kept if it has either captions or view settings, so a module with
	// view settings but no captions gets a store entry while its controls are not refreshed below.
	if (settingsType==SettingsType . EachModule) list=modules . Where (m => m . ModuleCaptions!=null || m . ViewSettings!=null) . ToList ();
	else if (settingsType==SettingsType . IndividualSettings) list=modules . ToList ();
	if (list==null || !list . Any ()) return;
	if (settingsType==SettingsType . EachModule) foreach (var module in list) if (module . ModuleCaptions!=null) {
		// Uses the first view settings entry, or null when ViewSettings is null or empty.
		var settings=module . ViewSettings!=null && module . ViewSettings . Length>=1?module . ViewSettings [0]:null;
		foreach (var control in module . GetModuleControls () . Where (c => c!=null)) {
			// EndEdit on bs runs before SetSettings so the control's pending edits are committed
			// before settings are applied.
			control . bs . EndEdit ();
			control . SetSettings (module . ShellProvider,settings,ElementType . Base,Guid . Empty);
		}
	}
	// store.Modules is built in list order, which lets the loop below pair store.Modules[index]
	// with list[index].
	store . Modules=list . Select (m => new CustomStoreModule (m)) . ToArray (list . Count);
	for (int index=0;index<list . Count;index++) store . Modules [index] . ApplyCustomStoreModuleSettings (list [index],settingsType,moduleIds,fullScreenIds);
} 
/// <summary>
/// Copies the settings array picked by settingsType into NewSettings, wrapping each entry in a new
/// AutoGRAPHSettings. A null source array gives a null NewSettings, and any other settings type
/// leaves NewSettings unchanged.
/// </summary>
public static void ApplyCustomStoreClassSettings (this CustomStoreModuleClass store,InstalledModule module,SettingsType settingsType) {
	if (settingsType==SettingsType . EachModule) {
		if (module . ModuleCaptions!=null) {
			IAutoGRAPHSettings settings=module . ViewSettings!=null && module . ViewSettings . Length>=1?module . ViewSettings [0]:null;
			foreach (var control in module . GetModuleControls () . Where (c => c!=null)) {
				control . bs . EndEdit ();
				control . SetSettings (module . ShellProvider,settings,ElementType . Base,Guid . Empty);
			}
		}
		store . NewSettings=module . ViewSettings?.Select (s => new AutoGRAPHSettings (s)).ToArray ();
	} else if (settingsType==SettingsType . IndividualSettings) {
		store . NewSettings=module . IndividualSettings?.Select (s => new AutoGRAPHSettings (s)).ToArray ();
	} else if(settingsType==SettingsType . CommonSettings) {
		store . NewSettings=module . CommonSettings?.Select (s => new AutoGRAPHSettings (s)).ToArray ();
	}
}   
public static void ApplyCustomStoreModuleSettings (this CustomStoreModule store,InstalledModule module,SettingsType settingsType,SortedDictionary<InstalledModule,Guid []> moduleIds,SortedDictionary<InstalledModule,Guid []> fullScreenIds) {
	store . ApplyCustomStoreClassSettings (module,settingsType);
	if (module . ShellBar!=null) {
		store . Bar=new BarStore {
			DockStyle=module . ShellBar . DockStyle,
			DockCol= module . ShellBar . DockCol,
			DockRow= module . ShellBar . DockRow,
			Offset=module . ShellBar . Offset
		};
		// A hidden bar is saved as docked at the top.
		if (store . Bar . DockStyle==AGDockStyle . Hidden) store . Bar . DockStyle=AGDockStyle . Top;
	}
	// Child modules and modules without captions keep no control ids.
	if (module . ModuleCaptions==null || module . parentModule!=null) return;
	// Both arrays run parallel to ModuleCaptions; a slot stays Guid.Empty when its caption is null
	// or its control is not a DockPanel.
	store . ModuleControlsID=new Guid [module . ModuleCaptions . Length];
	store . FSModuleControlsID=new Guid [module . ModuleCaptions . Length];
	int count=0;
	for (int index=0;index<module . ModuleCaptions . Length;index++) {
		ModuleCaption caption=module . ModuleCaptions [index];
		if (caption!=null) {
			if (caption . AnchorControl is DockPanel) store . ModuleControlsID [index]=((DockPanel)caption . AnchorControl) . ID;
			if (caption . TitleControl is DockPanel) store . FSModuleControlsID [index]=((DockPanel)caption . TitleControl) . ID;
			count++;
		}
	}
	// count tracks non-null captions, not DockPanels found. For example, captions [null, c] give
	// two-slot arrays with count 1, so they are kept, while all-null captions set both arrays to
	// null.
	if (count==0) store . ModuleControlsID=store . FSModuleControlsID = null;
	// A matching entry replaces the whole computed array, even one set to null just above.
	if (moduleIds!=null && moduleIds . TryGetValue (module,out Guid [] ids)) store . ModuleControlsID=ids;
	if (fullScreenIds!=null && fullScreenIds . TryGetValue (module,out Guid [] fullScreenModuleIds)) store . FSModuleControlsID=fullScreenModuleIds;
}
public static void ApplySchemeStoreModuleCaptions (this SchemeStoreModule store,InstalledModule module) {
	if (module . ModuleCaptions==null) return;
	int count=0;
	// Slots for null or empty captions stay null, and the array is dropped when no caption was
	// stored.
	store . ModuleControlsCaption=new StorePanel [module . ModuleCaptions . Length];
	for (int index=0;index<module . ModuleCaptions . Length;index++) {
		ModuleCaption caption=module . ModuleCaptions [index];
		if (caption!=null && !caption . IsEmpty) {
			store . ModuleControlsCaption [index]=caption . CreateStorePanel ();
			count++;
		}
	}
	if (count==0) store . ModuleControlsCaption=null;
}
public static SchemeStore CreateSchemeStore (GlobalSettings settings,MainForm mainForm,FullScreenForm fullScreenForm) {
	GetLayoutStrings (mainForm,fullScreenForm,out string mainLayout,out string fullScreenLayout);
	var modules=settings . GetModulesIncludesAutoAdded () . ToList ();
	var distinctModules=new List<InstalledModule> ();
	foreach (var module in modules) {
		// Keeps only the first module seen for each ModuleInfo; the check is a linear scan per
		// module.
		if (!distinctModules . All (x => x . ModuleInfo!=module . ModuleInfo)) continue;
		distinctModules . Add (module);
	}
	var moduleIds=mainForm . classicControlHost!=null?mainForm . moduleSchemeIds:null;
	var fullScreenIds=mainForm . classicControlHost!=null?mainForm . pendingModuleSchemeIds:null;
	// The loops below index modules and distinctModules with the positions of store.Modules and
	// store.ClassesSettings, so those arrays must follow the same order and be no longer than the
	// lists.
	var store=new SchemeStore (settings . CurrentScheme,CreateSchemeSettingsStore (),modules,distinctModules,mainForm . ClassicDesktopIsOn,AppStartup . Layouts,mainLayout,fullScreenLayout,mainForm . CaptionStore, AppStartup . CreateDesktopStore ());
	// Only root modules get scheme module entries, built in the same order as rootModules so the
	// captions loop can pair them by index.
	var rootModules=modules . Where (m => m . parentModule==null) . ToArray ();
	store . ModulesSettings=rootModules . Select (m => new SchemeStoreModule (m)) . ToArray (rootModules . Length);
	if (store . ModulesSettings != null)
	{
		for (int index = 0; index < store.ModulesSettings.Length; index++) store.ModulesSettings[index].ApplySchemeStoreModuleCaptions(rootModules[index]);
	}
	if (store.Modules!=null) for (var index = 0;index<store.Modules.Length;index++) store.Modules [index].ApplyCustomStoreModuleSettings (modules[index],SettingsType.IndividualSettings,moduleIds,fullScreenIds);
	if (store.ClassesSettings!=null) for (var index = 0;index<store.ClassesSettings.Length;index++) store.ClassesSettings [index].ApplyCustomStoreClassSettings (distinctModules[index],SettingsType.CommonSettings);
	return store;
}
public static DesktopStore CreateDesktopStore (GlobalSettings settings,MainForm mainForm,FullScreenForm fullScreenForm,StoreMultiCaption caption) {
	GetLayoutStrings (mainForm,fullScreenForm,out string mainLayout,out string fullScreenLayout);
	DesktopStore store=new DesktopStore (CreateSchemeSettingsStore (),mainForm . ClassicDesktopIsOn,mainForm . classicControlStore,mainLayout,fullScreenLayout,caption);
	// Desktop stores use EachModule, so controls are refreshed and each module's view settings are
	// saved.
	store . ApplyDesktopStoreSettings (settings . GetModulesIncludesAutoAdded () . ToList (),(mainForm . classicControlHost!=null)?mainForm . moduleSchemeIds:null,(mainForm . classicControlHost!=null)?mainForm . pendingModuleSchemeIds:null,SettingsType . EachModule);
	return store;
}
public static void GetLayoutStrings (MainForm mainForm,FullScreenForm fullScreenForm,out string mainLayout,out string fullScreenLayout) {
	string savedPath=mainForm . savedLayoutPath; 
	string savedName=mainForm . savedLayoutName;
	// With a classic host both forms supply live layout strings; otherwise the saved layout path
	// and saved layout name are returned in the two outputs instead.
	if (mainForm . classicControlHost!=null) {
		mainLayout=mainForm . GetLayoutString ();
		fullScreenLayout=fullScreenForm . GetLayoutString ();
	} else {
		mainLayout=savedPath;
		fullScreenLayout=savedName;
	}
}
public static SecurityStore CreateSecurityStore (GlobalSettings settings) {
	return new SecurityStore (settings . installedModules);
}
public static SchemeSettingsStore CreateSchemeSettingsStore () {
	// Reads the window state from AppStartup.MainWindow, not from a form passed in.
	var mainForm=AppStartup . MainWindow;
	return new SchemeSettingsStore (mainForm . SavableWindowState,GetFormBounds (mainForm),mainForm . panelsSettings,mainForm . ControlBarState, AppStartup . wdm);
}
private static Rectangle GetFormBounds (Form form) {
	// A minimized or maximized form reports RestoreBounds, so the normal-state size and position
	// are stored.
	if (form . WindowState!=FormWindowState . Normal) return form . RestoreBounds;
	return form . Bounds;
}
/// <summary>
/// Stream format inside gzip: one version byte, then for the dock manager layout and then the
/// tabbed view layout, an 8-byte length from BitConverter in the machine's byte order followed by
/// that many layout bytes.
/// </summary>
public static MemoryStream SaveDockLayout (DockManager dockManager,TabbedView tabbedView) {
	MemoryStream result;
	byte [] lengthBytes;
	dockManager . Form . SuspendLayout ();
	result=new MemoryStream ();
	// leaveOpen is true, so disposing the gzip stream writes its end data while result stays open
	// for the caller.
	using (GZipStream zipStream=new GZipStream (result,CompressionMode . Compress,true)) {
		using (MemoryStream buffer=new MemoryStream ()) {
			zipStream . WriteByte (0); //Версия.
			dockManager.SaveLayoutToStream(buffer);
			lengthBytes=BitConverter.GetBytes(buffer.Length);
			zipStream.Write(lengthBytes, 0, lengthBytes.Length);
			buffer.WriteTo(zipStream);
			// Clearing the buffer lets it be reused for the tabbed view layout, so its length
			// covers only that layout.
			buffer.SetLength(0);
			tabbedView.SaveLayoutToStream(buffer);
			lengthBytes=BitConverter.GetBytes(buffer.Length);
			zipStream.Write(lengthBytes, 0, lengthBytes.Length);
			buffer.WriteTo(zipStream);
		}
	}
	dockManager.Form.ResumeLayout();
	// The position is rewound so the caller reads from the start of the compressed data.
	result.Position=0;
	return result;
}
}
