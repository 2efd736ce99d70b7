/*
 * Holds the state of this partial provider class: display strings marked Translatable with German
 * defaults, the list of server loaders, lookup tables keyed by device id and by server endpoint,
 * and a fixed set of request periods. Two handlers take an object, cast it to GroupOrElementInfo[]
 * and pass it to LoadServersFromGroups, and a nested class groups the values of one authentication
 * outcome.
 */
using System;
using DataLoader;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;
using System.Collections.Concurrent;
using AutoGRAPHShell.Classes;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider : AutoGRAPHShell.Modules.OnlineDeviceProvider.OnlineDeviceProvider, AGInterfaces.IDeviceProvider, AGInterfaces.IAutoGRAPHModule, AGInterfaces.UI.IDeviceProvider, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.UI.IServerInfo
    {
		[Translatable]
		public string str_Name = "Online";

		[Translatable]
		public string str_Request = "Verbindung mit Server wird überprüft...";

		[Translatable]
		public string str_RequestShort = "Verbindung...";

		[Translatable]
		public string str_Response = "Lade Infos vom Server...";

		[Translatable]
		public string str_NoNewData = "Keine neuen Daten verfügbar";

		[Translatable]
		public string str_Receiving = "Empfange...";

		[Translatable]
		public string str_ResponseTry = "Hole Informationen vom Server...";

		[Translatable]
		public string str_NoDataDir = "Kein Datenordner angegeben";

		[Translatable]
		public string str_Error = "Fehler";

		[Translatable]
		public string str_Offline = "Offline";

		[Translatable]
		public string str_Disabled = "Verbindung ausgesetzt";

		[Translatable]
		public string str_ConnectionError = "Server nicht erreichbar";

		[Translatable]
		public string str_Stopped = "Anfrage gestoppt";

		[Translatable]
		public string str_RoleName = "Zugeordnete Rolle: ";

		[Translatable]
		public string str_RoleNotSet = "Keine Rolle zugeordnet";

		[Translatable]
		public string str_Auth = "Prüfe Zugriffsberechtigung...";

		/// <summary>
		/// Keeps a {0} placeholder for one argument, so any translation must keep it as well.
		/// </summary>
		[Translatable]
		public string str_VersionKnown = "Server-Version: {0}";

		[Translatable]
		public string str_VersionUnknown = "Server untestützt Updateabfrage";

		/// <summary>
		/// The {0} placeholder sits directly after the first word, so the inserted text needs no
		/// leading space of its own.
		/// </summary>
		[Translatable]
		public string str_WaitingAndContinue = "Prüfung verfügbarer Datensätze{0}, Daten werden weiterhin im Hintergrund übertragen";

		[Translatable]
		public string str_InvalidFile = "Datei kann nicht interpretiert werden: {0}";

		[Translatable]
		public string str_MB = "MB";

		[Translatable]
		public string str_DEVICES_ARE_LOCKED = "Änderungen sind nicht möglich, da Geräte gerade gelöscht werden oder im Aufnahmemodus gestartet sind. Bitte warten Sie auf die Weiterleitung auf den Abschlussbildschirm.";

		[Translatable]
		public string str_NoAvailableDevices = "Keine freien Plätze für neue Teilnehmer auf dem Server!";

		/// <summary>
		/// Readonly fixes only the list reference; other code in the assembly can still add or
		/// remove loaders.
		/// </summary>
		internal readonly List<IServerLoader> Loaders = new List<IServerLoader>();

		/// <summary>
		/// Starts as a NullAccessInfo instance, and being readonly it can only be replaced inside a
		/// constructor.
		/// </summary>
		private readonly ISCAccessInfo accessInfo = new NullAccessInfo();

		private readonly Dictionary<int, bool> DeviceIdFlags = new Dictionary<int, bool>();

		/// <summary>
		/// Holds one authentication result per HostEndPoint; two endpoints share an entry only if
		/// HostEndPoint treats them as equal.
		/// </summary>
		private readonly Dictionary<HostEndPoint, ServerAuthenticateResult> AuthResults = new Dictionary<HostEndPoint, ServerAuthenticateResult>();

		public OnlineDeviceProvider()
		{
		}

		/// <summary>
		/// Ascending, 13 entries from 0 to 3600; a period counts as allowed only if it appears in
		/// this list.
		/// </summary>
		internal static readonly int[] AllowedRequestPeriods = new int[13]
		{
			0,
			5,
			10,
			20,
			30,
			60,
			120,
			180,
			300,
			600,
			1200,
			1800,
			3600
		};

		private void InvalidateSources()
		{
			this.Shell.DevicesProvider.InvalidSources(SourceChangeType.DeviceInformationUpgrade);
		}

		/// <summary>
		/// The object parameter lets this fit an object-typed callback; a non-array argument makes
		/// the cast throw InvalidCastException, while null passes the cast unchanged.
		/// </summary>
		private void ApplyGroupElements(object e)
		{
			this.LoadServersFromGroups((GroupOrElementInfo[])e);
		}

		/// <summary>
		/// Same cast and call as ApplyGroupElements, under a separate name.
		/// </summary>
		private void HandleGroupElements(object e)
		{
			this.LoadServersFromGroups((GroupOrElementInfo[])e);
		}

		/// <summary>
		/// Carries one authentication outcome: the Serials set, four text values and the
		/// ServerAuthenticateResult.
		/// </summary>
		private sealed class AuthOutcome
		{
			internal HashSet<int> Serials;

			internal string FirstText;

			internal string SecondText;

			internal string ThirdText;

			internal string FourthText;

			internal ServerAuthenticateResult AuthResult;

			public AuthOutcome()
			{
			}
		}
	}
}
