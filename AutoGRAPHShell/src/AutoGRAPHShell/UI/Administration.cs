using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Classes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace AutoGRAPHShell.UI
{
  public class Administration
  {
    /// <summary>
    /// Gets a value indicating whether the application has full access to the
    /// administration management.
    /// </summary>
    /// <returns>Is <c>true</c> if the application has full access; otherwise <c>false</c>.</returns>
    public bool IsFullAccess()
    {
      return IsFullAccess(AppState.AppSettings.getRoles());
    }

    /// <summary>
    /// Gets a value indicating whether the application has full access to the
    /// administration management.
    /// </summary>
    /// <param name="roles">A list of access roles.</param>
    /// <returns>Is <c>true</c> if the application has full access; otherwise <c>false</c>.</returns>
    public bool IsFullAccess(IDictionary<string, ServerSecurityInfo> roles)
    {
      if (!AppState.IsReady)
        return true;

      // Missing security information does not allow edits.
      return (roles.Any() && roles.All(e => e.Value.showSecurity));
    }

    /// <summary>
    /// Gets a value indicating whether the device for the specified serial number can be edited.
    /// </summary>
    /// <param name="serialNumber">The device serial number.</param>
    /// <returns>Is <c>true</c> if the device can be edited; otherwise <c>false</c>.</returns>
    public bool CanEditDevice(int serialNumber)
    {
      return true;
    }

    /// <summary>
    /// Gets all of the metadata for the current roles of the specified device.
    /// </summary>
    /// <param name="serialNumber">The device serial number.</param>
    /// <returns>A collection of security role information for the specified device.</returns>
    public SortedDictionary<string, ServerSecurityInfo> GetRoles(int serialNumber)
    {
      SortedDictionary<string, ServerSecurityInfo> roleMetaData = new SortedDictionary<string, ServerSecurityInfo>();
      Classes.InstalledModule[] modules = AppState.AppSettings.installedModules.Where(e => e.Module is AGInterfaces.IDeviceDataBase).Cast<Classes.InstalledModule>().ToArray();
      ServerSecurityInfo sec = GetServerSecurityInfo(serialNumber, modules);
      if (!(sec is null))
        roleMetaData.Add(sec.roleName, sec);
      return roleMetaData;
    }

    /// <summary>
    /// Gets the user's security information.
    /// </summary>
    /// <param name="serialNo">A device serial number.</param>
    /// <param name="dbModules">A collect of modules that may have security information.</param>
    /// <returns>Null or the user's security information.</returns>
    public ServerSecurityInfo GetServerSecurityInfo(int? serialNo, IEnumerable<AutoGRAPHShell.InstalledModule> dbModules)
    {
      if (!serialNo.HasValue)
        return null;

      ServerSecurityInfo security = null;
      foreach (AutoGRAPHShell.InstalledModule module in dbModules)
      {
        ServerSecurityInfo s = ((AGInterfaces.UI.IDeviceDataBase)module.Module).GetSecurityInfo(serialNo.Value);
        if (!(s is null) && (security is null || security.CompareTo(s) > 0))
          security = s;
      }
      return security;
    }
  }
}
