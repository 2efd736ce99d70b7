/*
 * Plugs the device data loader into the shell as a device provider and module. Initialize stores
 * the shell, and ImportSettings later uses it to create an individual settings object when none
 * was passed in. SettingsObjectValidate corrects the incoming settings, then may extend the array
 * before returning it. The three events keep their handler lists in private fields updated without
 * locks. Many interface members return empty, null or nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AGInterfaces.Extenders;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using RennoNo.Module.Settings;
namespace RennoNo.Module
{[ModuleInfo("Device data loader", "Basic", "Loading data, photos, and device logs from servers", "DeviceDataLoader", false)]
	public partial class DeviceDataLoaderModule : IDeviceProvider, IAutoGRAPHModule
	{
		/// <summary>
		/// Set only by Initialize, so it stays null until Initialize runs.
		/// </summary>
		private IAutoGRAPHShell shellProvider;
		#region FileWriteDelegate
		private FileWriteDelegate fileWriteDelegate;

		public event FileWriteDelegate OnFileWrite
		{
			add
			{
				// Lock-free add: build a combined copy of the current list, then swap it in only
				// if the field still holds that list. If another thread changed the field
				// meanwhile, CompareExchange returns the newer list and the loop retries with it.
				FileWriteDelegate prev, orig = fileWriteDelegate;
				do
				{
					prev = orig;
					FileWriteDelegate temp = (FileWriteDelegate)Delegate.Combine(prev, value);
					orig = System.Threading.Interlocked.CompareExchange(ref fileWriteDelegate, temp, prev);
				} while (orig != prev);
			}
			remove
			{
				FileWriteDelegate prev, orig = fileWriteDelegate;
				do
				{
					prev = orig;
					// Remove takes out the last occurrence of value. If value is absent, the same
					// list comes back and one swap ends the loop.
					FileWriteDelegate temp = (FileWriteDelegate)Delegate.Remove(prev, value);
					orig = System.Threading.Interlocked.CompareExchange(ref fileWriteDelegate, temp, prev);
				} while (orig != prev);
			}
		}

		#endregion

		#region LoadersChangedDelegate
		/// <summary>
		/// Handler list behind OnBeforeChanged, null until a handler is added.
		/// </summary>
		private LoadersChangedDelegate onBeforeChanged;

		public event LoadersChangedDelegate OnBeforeChanged
		{
			add
			{
				LoadersChangedDelegate prev, orig = onBeforeChanged;
				do
				{
					prev = orig;
					LoadersChangedDelegate temp = (LoadersChangedDelegate)Delegate.Combine(prev, value);
					orig = System.Threading.Interlocked.CompareExchange(ref onBeforeChanged, temp, prev);
				} while (orig != prev);
			}
			remove
			{
				LoadersChangedDelegate prev, orig = onBeforeChanged;
				do
				{
					prev = orig;
					LoadersChangedDelegate temp = (LoadersChangedDelegate)Delegate.Remove(prev, value);
					orig = System.Threading.Interlocked.CompareExchange(ref onBeforeChanged, temp, prev);
				} while (orig != prev);
			}
		}

		/// <summary>
		/// Handler list behind OnAfterChanged, null until a handler is added.
		/// </summary>
		private LoadersChangedDelegate onAfterChanged;

		public event LoadersChangedDelegate OnAfterChanged
		{
			add
			{
				LoadersChangedDelegate prev, orig = onAfterChanged;
				do
				{
					prev = orig;
					LoadersChangedDelegate temp = (LoadersChangedDelegate)Delegate.Combine(prev, value);
					orig = System.Threading.Interlocked.CompareExchange(ref onAfterChanged, temp, prev);
				} while (orig != prev);
			}
			remove
			{
				LoadersChangedDelegate prev, orig = onAfterChanged;
				do
				{
					prev = orig;
					LoadersChangedDelegate temp = (LoadersChangedDelegate)Delegate.Remove(prev, value);
					orig = System.Threading.Interlocked.CompareExchange(ref onAfterChanged, temp, prev);
				} while (orig != prev);
			}
		}

		#endregion

		#region IAutoGRAPHModule Members

		/// <summary>
		/// Guid.Empty tells the caller there is no current group or device.
		/// </summary>
		public Guid GetCurrentGroupOrDevice(IAutoGRAPHShell shellProvider)
		{
			return Guid.Empty;
		}

		public Guid GetCurrentGroupOrGeoFence(IAutoGRAPHShell shellProvider)
		{
			return Guid.Empty;
		}

		public void SetCurrentEntry(IAutoGRAPHShell shellProvider, int fileId, DateTime udt, PositionType type, bool playerSync, bool canPassUpdates, ReportTimeSpanAndType skipTSandType)
        {
        }

		/// <summary>
		/// Returns null, so callers must handle a null sequence.
		/// </summary>
		public IEnumerable<IAutoGRAPHSettings> GetAffectCalculationSettings(IAutoGRAPHShell shellProvider, Guid guid)
		{
			return null;
		}

		public virtual void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
		{
		}

		public virtual void FireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
		{
		}

		public virtual void Close(IAutoGRAPHShell shellProvider)
		{
		}

		public virtual void Initialize(IAutoGRAPHShell shellProvider)
		{
			this.shellProvider = shellProvider;
		}

		/// <summary>
		/// Only IDeviceDataBase gets a recommendation, an empty first item paired with the class
		/// name. Every other type gets null.
		/// </summary>
		public Tuple<string, string> RecommendedClassName(Type iType)
		{
			if (iType != typeof(IDeviceDataBase)) return null;
			return new Tuple<string, string>("", "DeviceDataLoaderDataClass");
		}

		public void ImportSettings(ElementType element, string fileType, Dictionary<string, string> dict, object modComSettingsObject, object modIndSettingsObject, ref object grpComSettingsObject, ref object grpIndSettingsObject, ref object elmComSettingsObject, ref object elmIndSettingsObject, int serialNo)
		{
			// Only element-level imports of the "DeviceDataLoader" file type that carry a
			// "password" key go further. Any other input leaves every ref argument untouched.
			if (element != ElementType.Element) return;
			if (fileType != "DeviceDataLoader") return;
			if (!dict.ContainsKey("password")) return;
			// The created object flows back to the caller through the ref parameter. It is built
			// from the stored shell, which is null if Initialize has not run.
			if (elmIndSettingsObject == null) elmIndSettingsObject = GetSettingsObject(shellProvider, SettingsType.Individual, element);
			elmIndSettingsObject.To<DevIndSettings>().Password = dict["password"];
		}

		public SettingsValidateResult SettingsObjectValidate(IAutoGRAPHShell shellProvider, object settingsObject, List<string> validatingLog, Guid guid)
		{
			// The cast throws InvalidCastException if settingsObject is not an IAutoGRAPHSettings
			// array.
			IAutoGRAPHSettings[] sett = (IAutoGRAPHSettings[])settingsObject;

			//	Correct before validate
			foreach (var t in sett)
			{
				// Any setting that reports itself incorrect is fixed in place before the array is
				// checked.
				ICorrectableSettings tc = t as ICorrectableSettings;
				if (tc != null && !tc.IsCorrect()) tc.Correct();
			}

			// A single data-sort entry gets a fresh AdditionalLoadingDevSettings appended, so the
			// array grows from one element to two.
			if (sett.To<DataSortSettings>() != null && sett.Length == 1)
				sett = new IAutoGRAPHSettings[] { sett[0], new AdditionalLoadingDevSettings() };

			// Rebuilds a one-element array holding the same single entry.
			if (sett.To<ModIndSettings>() != null && sett.Length == 1)
				sett = new IAutoGRAPHSettings[] { sett[0] };

			return new SettingsValidateResult(false, sett);
		}

		public virtual IDeviceAccessInfo GetDevAccessInfo(IAutoGRAPHShell shellProvider)
		{
			// Both maps are empty and the SC access info is null, so no endpoints are reported.
			return new ServerDeviceAccessInfo(new Dictionary<HostEndPoint, HashSet<int>>(), new Dictionary<HostEndPoint, int>(), (ISCAccessInfo)null);
		}

		public virtual HashSet<Guid> GetReceivingArray(IAutoGRAPHShell shellProvider)
		{
			return null;
		}
		#endregion
	}
}
