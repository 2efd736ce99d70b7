/*
 * Serves device-selector requests from UI modules by forwarding each call to other installed
 * modules, with every public call run through Shell.InCrossWorking and tagged with
 * IDeviceSelector. Single-answer queries go to the module that links to the IDeviceDataHandler
 * type. Set-building and broadcast calls walk from that handler to its linked IDeviceDataBase
 * modules and then to their IDeviceProvider modules. Message guids come from IChat modules linked
 * through IDeviceSelector. When no handler is found, queries return null or false, while the
 * walking operations log a warning. The route-editing members are explicit interface
 * implementations that hand off to the base class.
 */
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.ModuleProviders;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell;
using AutoGRAPHShell.Classes.ModuleProviders;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Classes.ModuleProviders;
using AutoGRAPHShell.UI.Extenders;
using System;
using System.Collections.Generic;
using System.Linq;
using IDeviceDataHandler = AGInterfaces.UI.IDeviceDataHandler;
using IDeviceSelector = AGInterfaces.UI.IDeviceSelector;
using IDeviceDataBase = AGInterfaces.UI.IDeviceDataBase;
using IDeviceProvider = AGInterfaces.UI.IDeviceProvider;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
  using InstalledModule = AutoGRAPHShell.InstalledModule;

  public partial class DeviceSelectorProvider : AutoGRAPHShell.Classes.ModuleProviders.DeviceSelectorProvider, AGInterfaces.UI.ModuleProviders.IDeviceSelectorProvider, AGInterfaces.ModuleProviders.IDeviceSelectorProvider
  {
    /// <summary>
    /// Holds no state of its own; the shell and installed module go straight to the base provider,
    /// which the methods below reach as Shell and InstalledModule.
    /// </summary>
    internal DeviceSelectorProvider(AutoGRAPHShell.ShellProvider autoGRAPHShell, InstalledModule installedModule) : base(autoGRAPHShell, installedModule)
    {
    }

    /// <summary>
    /// Yields null when no module links to the handler type. The handler gets a shell provider
    /// created for its own module from this.Shell, so it runs in that module's context.
    /// </summary>
    public SourceInfo[] GetSourcesInfo(Guid guid)
    {
      return this.Shell.InCrossWorking<SourceInfo[]>((Func<SourceInfo[]>) (() =>
      {
        InstalledModule moduleWhichLinkTo = ((ModuleProvider) this).InstalledModule.GetModuleWhichLinkTo(typeof (AGInterfaces.IDeviceDataHandler));
        return moduleWhichLinkTo != null ? ((AGInterfaces.IDeviceDataHandler) moduleWhichLinkTo.Module).GetSourcesInfo((AGInterfaces.IAutoGRAPHShell) moduleWhichLinkTo.CreateShellProvider(this.Shell), guid) : (SourceInfo[]) null;
      }), typeof (IDeviceSelector));
    }

    /// <summary>
    /// The handler is looked up by the non-UI interface type but called through the UI
    /// IDeviceDataHandler cast, so the linked module must implement both interfaces or the cast
    /// throws.
    /// </summary>
    public OnlineInfo[] GetOnlineInfoArray(Guid guid)
    {
      return this.Shell.InCrossWorking<OnlineInfo[]>((Func<OnlineInfo[]>) (() =>
      {
        InstalledModule moduleWhichLinkTo = ((ModuleProvider) this).InstalledModule.GetModuleWhichLinkTo(typeof (AGInterfaces.IDeviceDataHandler));
        return moduleWhichLinkTo != null ? ((AGInterfaces.UI.IDeviceDataHandler) moduleWhichLinkTo.Module).GetOnlineInfoArray((AGInterfaces.UI.IAutoGRAPHShell) moduleWhichLinkTo.CreateShellProvider(this.Shell), guid) : (OnlineInfo[]) null;
      }), typeof (IDeviceSelector));
    }

    /// <summary>
    /// Uses the same lookup and casts as GetOnlineInfoArray and also returns null rather than an
    /// empty dictionary when there is no handler.
    /// </summary>
    public Dictionary<Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(Guid guid)
    {
      return this.Shell.InCrossWorking<Dictionary<Guid, OnlineInfo[]>>((Func<Dictionary<Guid, OnlineInfo[]>>) (() =>
      {
        InstalledModule moduleWhichLinkTo = ((ModuleProvider) this).InstalledModule.GetModuleWhichLinkTo(typeof (AGInterfaces.IDeviceDataHandler));
        return moduleWhichLinkTo != null ? ((AGInterfaces.UI.IDeviceDataHandler) moduleWhichLinkTo.Module).GetChildrenOnlineInfoArrays((AGInterfaces.UI.IAutoGRAPHShell) moduleWhichLinkTo.CreateShellProvider(this.Shell), guid) : (Dictionary<Guid, OnlineInfo[]>) null;
      }), typeof (IDeviceSelector));
    }

    /// <summary>
    /// The traversal itself lives in getReceivingArray so that it runs inside InCrossWorking.
    /// </summary>
    public HashSet<Guid> GetReceivingArray() => this.Shell.InCrossWorking<HashSet<Guid>>(new Func<HashSet<Guid>>(getReceivingArray), typeof (IDeviceSelector));

    /// <summary>
    /// Merges the receiving guids of every IDeviceProvider reachable through handler to data base
    /// to provider; a missing handler gives an empty set, never null.
    /// </summary>
    private HashSet<Guid> getReceivingArray()
    {
      HashSet<Guid> guidSet = new HashSet<Guid>();
      InstalledModule moduleWhichLinkTo = ((ModuleProvider) this).InstalledModule.GetModuleWhichLinkTo(typeof (AGInterfaces.IDeviceDataHandler));
      if (moduleWhichLinkTo != null)
      {
        // Modules linked to the handler that do not implement IDeviceDataBase are skipped by the
        // test below.
        foreach (InstalledModule linkedModule1 in moduleWhichLinkTo.GetLinkedModules(typeof (AGInterfaces.IDeviceDataHandler)))
        {
          if (linkedModule1.Module is IDeviceDataBase)
          {
            foreach (InstalledModule linkedModule2 in linkedModule1.GetLinkedModules(typeof (IDeviceDataBase)))
            {
              if (linkedModule2.Module is AGInterfaces.IDeviceProvider)
              {
                // The provider is called through a shell provider made for that provider's own
                // module.
                HashSet<Guid> with = ((AGInterfaces.IDeviceProvider) linkedModule2.Module).GetReceivingArray((AGInterfaces.IAutoGRAPHShell) linkedModule2.CreateShellProvider(this.Shell));
                // Providers that return null add nothing, and UnionWith drops duplicates:
                // providers returning {g1,g2} and {g2,g3} give {g1,g2,g3}.
                if (with != null)
                  guidSet.UnionWith((IEnumerable<Guid>) with);
              }
            }
          }
        }
      }
      else
        this.Shell.Logger.LogWarn("", (object) "Консистентность", typeof (AGInterfaces.IDeviceDataHandler), (object) ((ModuleProvider) this).InstalledModule.Name);
      // This set is built fresh on each call.
      return guidSet;
    }

    public HashSet<Guid> GetMessageArray() => this.Shell.InCrossWorking<HashSet<Guid>>(new Func<HashSet<Guid>>(getMessageArray), typeof (IDeviceSelector));

    /// <summary>
    /// Collects message guids from every module linked through IDeviceSelector that implements
    /// IChat; other modules and null answers are skipped, and duplicates merge as in
    /// getReceivingArray.
    /// </summary>
    private HashSet<Guid> getMessageArray()
    {
      HashSet<Guid> with = new HashSet<Guid>();
      foreach (InstalledModule linkedModule in ((ModuleProvider) this).InstalledModule.GetLinkedModules(typeof (IDeviceSelector)))
      {
        AGInterfaces.UI.IChat ichat;
        Guid[] guidArray;
        if ((ichat = linkedModule.Module as AGInterfaces.UI.IChat) != null && (guidArray = ichat.GetMessageArray((AGInterfaces.UI.IAutoGRAPHShell) linkedModule.CreateShellProvider(this.Shell))) != null)
          with.UnionWith((IEnumerable<Guid>) guidArray);
      }
      return with;
    }

    /// <summary>
    /// The same elements array is passed unchanged to every provider module found along the
    /// handler, data base, provider chain.
    /// </summary>
    public void RequestDataForElements(GroupOrElementInfo[] elements) => this.Shell.InCrossWorking((Action) (() =>
    {
      IList<InstalledModule> modulesByChain = this.GetModulesByChain(typeof (AGInterfaces.IDeviceDataHandler), new Type[2]
      {
        typeof (IDeviceDataBase),
        typeof (AGInterfaces.IDeviceProvider)
      });
      // When the chain finds no modules, nothing is requested and only a warning naming this
      // installed module is logged.
      if (modulesByChain.Any<InstalledModule>())
      {
        // Modules are cast to the UI IDeviceProvider interface, so each one in the chain must
        // implement it.
        foreach (InstalledModule installedModule in (IEnumerable<InstalledModule>) modulesByChain)
          ((AGInterfaces.UI.IDeviceProvider) installedModule.Module).RequestDataForElements((AGInterfaces.UI.IAutoGRAPHShell) installedModule.CreateShellProvider(this.Shell), elements);
      }
      else
        this.Shell.Logger.LogWarn("", (object) "Выполнения запроса на данные для элементов дерева", typeof (AGInterfaces.IDeviceProvider), (object) ((ModuleProvider) this).InstalledModule.Name);
    }), typeof (IDeviceSelector));

    /// <summary>
    /// Uses the same handler, data base, provider walk as getReceivingArray, but sends the status
    /// to each provider instead of collecting results.
    /// </summary>
    public void SetRouteStatus(Guid deviceGuid, int status) => this.Shell.InCrossWorking((Action) (() =>
    {
      InstalledModule moduleWhichLinkTo = ((ModuleProvider) this).InstalledModule.GetModuleWhichLinkTo(typeof (AGInterfaces.IDeviceDataHandler));
      if (moduleWhichLinkTo != null)
      {
        foreach (InstalledModule linkedModule1 in moduleWhichLinkTo.GetLinkedModules(typeof (AGInterfaces.IDeviceDataHandler)))
        {
          if (linkedModule1.Module is IDeviceDataBase)
          {
            foreach (InstalledModule linkedModule2 in linkedModule1.GetLinkedModules(typeof (IDeviceDataBase)))
            {
              // The type test uses the non-UI IDeviceProvider while the call uses the UI
              // interface, so a provider must implement both.
              if (linkedModule2.Module is AGInterfaces.IDeviceProvider)
                ((AGInterfaces.UI.IDeviceProvider) linkedModule2.Module).SetRouteStatus((AGInterfaces.UI.IAutoGRAPHShell) linkedModule2.CreateShellProvider(this.Shell), deviceGuid, status);
            }
          }
        }
      }
      else
        this.Shell.Logger.LogWarn("", (object) "Выполнения запроса на состояние маршрута устройства", typeof (AGInterfaces.IDeviceDataHandler), (object) ((ModuleProvider) this).InstalledModule.Name);
    }), typeof (IDeviceSelector));

    /// <summary>
    /// Forwards to the handler's GetDevPrmsGroupInfoTreeListNodes with all three arguments
    /// unchanged; null when no handler links.
    /// </summary>
    public DevPrmTreeListNode[] GetDevPrmTreeListNodes(
      Guid guid,
      DevPrmsType type,
      ImagesSize imagesSize)
    {
      return this.Shell.InCrossWorking<DevPrmTreeListNode[]>((Func<DevPrmTreeListNode[]>) (() =>
      {
        InstalledModule moduleWhichLinkTo = ((ModuleProvider) this).InstalledModule.GetModuleWhichLinkTo(typeof (AGInterfaces.IDeviceDataHandler));
        return moduleWhichLinkTo != null ? ((AGInterfaces.IDeviceDataHandler) moduleWhichLinkTo.Module).GetDevPrmsGroupInfoTreeListNodes((AGInterfaces.IAutoGRAPHShell) moduleWhichLinkTo.CreateShellProvider(this.Shell), guid, type, imagesSize) : (DevPrmTreeListNode[]) null;
      }), typeof (IDeviceSelector));
    }

    /// <summary>
    /// Declared as object, but the lambda is typed as ImageCollection.
    /// </summary>
    public object GetStatusImages(ImagesSize imagesSize)
    {
      return this.Shell.InCrossWorking<ImageCollection>((Func<ImageCollection>) (() =>
      {
        InstalledModule moduleWhichLinkTo = ((ModuleProvider) this).InstalledModule.GetModuleWhichLinkTo(typeof (AGInterfaces.IDeviceDataHandler));
        // A handler result that is not an ImageCollection becomes null through the as cast, and
        // the null-conditional skips createCopy for it. Otherwise the caller receives whatever
        // createCopy returns rather than the handler's own instance.
        return (moduleWhichLinkTo != null ? ((AGInterfaces.UI.IDeviceDataHandler) moduleWhichLinkTo.Module).GetStatusImages((AGInterfaces.UI.IAutoGRAPHShell) moduleWhichLinkTo.CreateShellProvider(this.Shell), imagesSize) as ImageCollection : (ImageCollection) null)?.createCopy();
      }), typeof (IDeviceSelector));
    }

    /// <summary>
    /// A missing handler reads as false, so callers cannot tell it apart from a handler that
    /// reports area calculation as disabled.
    /// </summary>
    public bool IsEnableAreaCalculation(Guid guid)
    {
      return this.Shell.InCrossWorking<bool>((Func<bool>) (() =>
      {
        InstalledModule moduleWhichLinkTo = ((ModuleProvider) this).InstalledModule.GetModuleWhichLinkTo(typeof (AGInterfaces.IDeviceDataHandler));
        return moduleWhichLinkTo != null && ((AGInterfaces.IDeviceDataHandler) moduleWhichLinkTo.Module).IsEnableAreaCalculation((AGInterfaces.IAutoGRAPHShell) moduleWhichLinkTo.CreateShellProvider(this.Shell), guid);
      }), typeof (IDeviceSelector));
    }

    /// <summary>
    /// Reachable only through the UI IDeviceSelectorProvider interface; it delegates to the base
    /// implementation without wrapping the call in InCrossWorking here.
    /// </summary>
    void AGInterfaces.UI.ModuleProviders.IDeviceSelectorProvider.DeleteDevPrmsRoutes(Guid device, Guid[] routes) => base.DeleteDevPrmsRoutes(device, routes);

    LookUpEditItem[] AGInterfaces.UI.ModuleProviders.IDeviceSelectorProvider.GetRouteTypeDescriptions() => base.GetRouteTypeDescriptions();

    /// <summary>
    /// Like the two members above, this explicit implementation exposes the base class method
    /// through the UI interface.
    /// </summary>
    void AGInterfaces.UI.ModuleProviders.IDeviceSelectorProvider.SetDevPrmsRoutes(
      Guid device,
      DevPrmsRouteInfo[] routeInfoArray)
    {
      base.SetDevPrmsRoutes(device, routeInfoArray);
    }
  }
}
