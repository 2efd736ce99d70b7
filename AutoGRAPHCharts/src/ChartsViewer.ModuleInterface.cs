/*
 * Implements the shell's module contract for the chart viewer. The shell asks it which settings
 * objects to create for a settings type and element type, and which class names to recommend for
 * four interfaces. Every other member either has an empty body or returns a fixed result.
 */
using System;
using System.Collections.Generic;
using AGInterfaces;
namespace AutoGRAPHCharts
{
	public partial class ChartsViewer : IViewer, IAutoGRAPHModule
	{
		/// <summary>
		/// Each of the four listed interfaces gets a new tuple of two empty strings; any other
		/// type, null included, gets null, so callers must check for null.
		/// </summary>
		Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type futureClassType)
		{
			if (futureClassType == typeof(IDeviceSelector))
			{
				return new Tuple<string, string>(string.Empty, @"");
			}

			if (futureClassType == typeof(IGeoFenceSelector))
			{
				return new Tuple<string, string>(string.Empty, @"");
			}

			if (futureClassType == typeof(ITripsSelector))
			{
				return new Tuple<string, string>(string.Empty, @"");
			}

			if (futureClassType == typeof(IViewersPlayer))
			{
				return new Tuple<string, string>(string.Empty, @"");
			}

			return null;
		}
		IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IAutoGRAPHShell shellProvider, SettingsType comeSettingsType, ElementType comeElementType)
		{
			// Viewer yields one ChartViewerSettings; element info yields one ModIndSettings only
			// for models and devices. Any other element type breaks out to the null return, as
			// does any other settings type.
			switch (comeSettingsType)
			{
				case SettingsType.Viewer:
					return new[] { new ChartViewerSettings() };
				case SettingsType.ViewerElemtInfo:
					switch (comeElementType)
					{
						case ElementType.Model:
						case ElementType.Device:
							return new[] { new ModIndSettings() };
					}
					break;
			}
			return null;
		}
		/// <summary>
		/// Public and virtual, so a derived viewer can override this empty body.
		/// </summary>
		public virtual void FireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates prevSettings, Guid senderGuid)
		{
		}
		public virtual void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
		{
		}
		void IAutoGRAPHModule.Initialize(IAutoGRAPHShell shellProvider)
		{
		}
		SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IAutoGRAPHShell shellProvider, object settingsObjectToValidate, List<string> fuelTankWidgetTypes, Guid senderGuid)
		{
			// Returns the same object unchanged, flagged false, whatever it holds.
			return new SettingsValidateResult(false, settingsObjectToValidate);
		}
		void IAutoGRAPHModule.ImportSettings(ElementType type, string version, Dictionary<string, string> options, object settingsViewer, object settingsElemt, ref object outSettingsViewer, ref object outSettingsElemt, ref object outSettingsUser, ref object outSettingsPerm, int storageSettings)
		{
		}
		void IAutoGRAPHModule.Close(IAutoGRAPHShell shellProvider)
		{
		}
		System.Collections.Generic.IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IAutoGRAPHShell shellProvider, Guid affectedPluginGuid)
		{
			// yield break gives an empty sequence, not null.
			yield break;
		}
	}
}
