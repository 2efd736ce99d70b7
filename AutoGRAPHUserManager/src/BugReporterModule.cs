/*
 * Implements the shell's module interface with no behaviour of its own: the lifecycle calls
 * (Initialize, Close, ImportSettings and the virtual FireChanges) do nothing. The queries for a
 * class name, settings objects and calculation settings return null. Validation returns false
 * together with the object it was given, so the shell gets no settings, names or validation work
 * from this module.
 */
using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHUserManager
{
  [ModuleInfo("User manager", "Basic", "AutoGRAPH server users management", "UserManager", false)]
  public class BugReporterModule : IAutoGRAPHModule
  {
    void IAutoGRAPHModule.Initialize(IAutoGRAPHShell shellProvider)
    {
    }

    Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type t)
    {
      // Returns null rather than a pair, whatever type is passed in.
      return (Tuple<string, string>) null;
    }

    IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(
      IAutoGRAPHShell shellProvider,
      SettingsType type,
      ElementType elementType)
    {
      return (IAutoGRAPHSettings[]) null;
    }

    SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(
      IAutoGRAPHShell shellProvider,
      object set,
      List<string> updatedParameters,
      Guid senderGuid)
    {
      // The returned result carries the same object reference that came in as set, paired with
      // false.
      return new SettingsValidateResult(false, set);
    }

    void IAutoGRAPHModule.Close(IAutoGRAPHShell shellProvider)
    {
    }

    IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(
      IAutoGRAPHShell shellProvider,
      Guid senderGuid)
    {
      return (IEnumerable<IAutoGRAPHSettings>) null;
    }

    /// <summary>
    /// Public and virtual with an empty body, so a derived class can override it to react to
    /// settings changes.
    /// </summary>
    public virtual void FireChanges(
      IAutoGRAPHShell shellProvider,
      SettingsType types,
      ElementType element,
      PrevSettingsDelegates previousSettings,
      Guid senderGuid)
    {
    }

    void IAutoGRAPHModule.ImportSettings(
      ElementType elementType,
      string ownerString,
      Dictionary<string, string> allSettings,
      object equipSettings,
      object errorFormulaSettings,
      ref object adjastmentSetting,
      ref object outputPinSetting,
      ref object channelSetting,
      ref object channelScaleSetting,
      int calculationDeep)
    {
    }
  }
}
