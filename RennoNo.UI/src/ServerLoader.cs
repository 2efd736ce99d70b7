/*
 * Implements IServerLoader around a single HostSetting captured at construction and returned
 * unchanged by GetServerInfo. It keeps a multicast list of file-write handlers that threads can
 * add to or remove from concurrently. The processing and lifecycle methods have empty bodies, and
 * InProgress reports false.
 */
using AGInterfaces;
using System;
using System.Threading;
using ServerProtocol;
using ProtocolDefinitions = ServerProtocol.Structure;

class ServerLoader : IServerLoader
{
    private readonly HostSetting serverInfo;
    private readonly string key;
    private FileWriteDelegate onChange = null;

    public ServerLoader(HostSetting settings)
    {
        this.serverInfo = settings;
    }

    public HostSetting GetServerInfo() => this.serverInfo;
    public event FileWriteDelegate OnFileWrite
    {
        add
        {
            // Lock-free subscribe: the loop builds a combined delegate from the last value seen
            // and publishes it only if the field still holds that value. Otherwise it retries with
            // the fresh value, so no concurrent add or remove is lost.
            FileWriteDelegate priorValue, handlerRef = this.onChange;
            do
            {
                priorValue = handlerRef;
                handlerRef = Interlocked.CompareExchange
                (ref this.onChange, priorValue + value, priorValue);
            }
            while (handlerRef != priorValue);
        }
        remove
        {
            // Same compare-and-swap loop for unsubscribing. Removing a handler that is not
            // subscribed leaves the list unchanged.
            FileWriteDelegate priorValue, handlerRef = this.onChange;
            do
            {
                priorValue = handlerRef;
                handlerRef = Interlocked.CompareExchange
                (ref this.onChange, priorValue - value, priorValue);
            }
            while (handlerRef != priorValue);
        }
    }
    public bool InProgress => false;
    public string Key => this.key;

    public void Process(object objectWritten)
    {
    }

    public void GetDataImmediately()
    {
    }

    public void Start()
    {
    }

    public void Stop(Action<IServerLoader> continuation = null)
    {
    }

    public void SetElements(GroupOrElementInfo[] elements)
    {
    }
}
