/*
 * Holds the observable state of one device row: identity, name, group, transfer counters, sizes,
 * and the processing and billing states. Each settable property raises PropertyChanged only when
 * its value actually changes. The event is routed through SynchronizeInvoke, so when that object
 * is assigned, handlers run on its thread. Derived values such as the kilobyte figures, Percent
 * and IsWaiting are computed from the stored fields on every read and are not announced under
 * their own names.
 */
using ServerProtocol;
using System;
using System.ComponentModel;

namespace RennoNo.UI.Module
{
    /// <summary>
    /// Instances can only be created inside this assembly, since the constructor is internal.
    /// </summary>
    public sealed class PDeviceItem : INotifyPropertyChanged
    {
        private string _name;
        private string _groupName;
        private DateTime? _lastFileDate;
        private int _expected;
        private int _received;
        private int _receivedTotal;
        private DeviceItemState _state;
        private BillingState _billingState;
        private int _sizeOnClient;
        private int _sizeOnServer;
        private bool _isObsolete;
        private string _regNumber;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Optional marshalling target; while it is null, change events are raised on whichever
        /// thread calls the setter.
        /// </summary>
        public ISynchronizeInvoke SynchronizeInvoke { get; set; }

        /// <summary>
        /// Serial and Guid are fixed at construction and never raise a change notice.
        /// </summary>
        public int Serial { get; }

        public Guid Guid { get; }

        public string RegNumber
        {
            get { return _regNumber; }
            set
            {
                // An equal value returns early, so assigning the same text raises no event; every
                // setter below follows the same pattern.
                if (_regNumber == value)
                    return;
                _regNumber = value;
                OnPropertyChanged(nameof(RegNumber));
            }
        }


        public string Name
        {
            get { return _name; }
            set
            {
                if (_name == value)
                    return;
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public string GroupName
        {
            get { return _groupName; }
            set
            {
                if (_groupName == value)
                    return;
                _groupName = value;
                OnPropertyChanged(nameof(GroupName));
            }
        }

        public DateTime? LastFileDate
        {
            get { return _lastFileDate; }
            set
            {
                // Nullable comparison: two nulls count as equal, so clearing an already empty date
                // stays silent.
                if (_lastFileDate == value)
                    return;
                _lastFileDate = value;
                OnPropertyChanged(nameof(LastFileDate));
            }
        }


        public int SizeOnClient
        {
            get => _sizeOnClient;
            set
            {
                if (_sizeOnClient == value)
                    return;
                _sizeOnClient = value;
                OnPropertyChanged(nameof(SizeOnClient));
            }
        }



        public int SizeOnServer
        {
            get => _sizeOnServer;
            set
            {
                if (_sizeOnServer == value)
                    return;
                _sizeOnServer = value;
                OnPropertyChanged(nameof(SizeOnServer));
            }
        }



        public int Expected
        {
            get { return _expected; }
            set
            {
                if (_expected == value)
                    return;
                _expected = value;
                OnPropertyChanged(nameof(Expected));
            }
        }

        public int Received
        {
            get { return _received; }
            set
            {
                if (_received == value)
                    return;
                _received = value;
                OnPropertyChanged(nameof(Received));
            }
        }

        public int ReceivedTotal
        {
            get { return _receivedTotal; }
            set
            {
                if (_receivedTotal == value)
                    return;
                _receivedTotal = value;
                OnPropertyChanged(nameof(ReceivedTotal));
            }
        }

        public double ReceivedInKB
        {
            // Dividing by 1024.0 keeps the fraction; for example, a Received of 1536 gives 1.5.
            get { return Received / 1024.0; }
        }

        public double ReceivedTotalInKB
        {
            get { return ReceivedTotal / 1024.0; }
        }

        public bool IsWaiting
        {
            // Computed from State on each read; a State change is announced only under the name
            // State.
            get { return State == DeviceItemState.Waiting; }
        }


        public DeviceItemState State
        {
            get { return _state; }
            set
            {
                if (_state == value)
                    return;
                _state = value;
                OnPropertyChanged(nameof(State));
            }
        }

        /// <summary>
        /// Состояние биллинга
        /// </summary>
        public BillingState BillingState
        {
            get { return _billingState; }
            set
            {
                if (_billingState == value)
                    return;
                _billingState = value;
                OnPropertyChanged(nameof(BillingState));
            }
        }


        public int Percent
        {
            get
            {
                // Guards the division below, so an item with nothing expected shows 0.
                if (Expected == 0)
                    return 0;

                // Uses float math and then truncates toward zero: Received 3 and Expected 8 give
                // 37.5, returned as 37. A Received above Expected yields more than 100.
                return (int)((float)Received / (float)Expected * 100);
            }
        }

        public bool IsObsolete
        {
            get => _isObsolete;
            set
            {
                if (_isObsolete == value)
                    return;
                _isObsolete = value;
                OnPropertyChanged(nameof(IsObsolete));
            }
        }


        /// <summary>
        /// Properties are assigned through their setters, but no handler can be attached yet and
        /// SynchronizeInvoke is still null, so these notices reach no one.
        /// </summary>
        internal PDeviceItem(int serial, string regNumber, Guid guid, string name, string groupName)
        {
            Serial = serial;
            RegNumber = regNumber;
            Guid = guid;
            Name = name;
            GroupName = groupName;

            // New items start with the obsolete flag set, which differs from the field's default
            // of false.
            IsObsolete = true;
        }

        private void OnPropertyChanged(string propertyName)
         {
            // A null SynchronizeInvoke is treated as needing no marshalling.
            if (SynchronizeInvoke?.InvokeRequired ?? false)
            {
                // BeginInvoke posts without waiting, so the setter returns before any handler
                // runs. The re-entered call then runs on the target thread, where InvokeRequired
                // is false, and falls through to raise the event.
                SynchronizeInvoke.BeginInvoke(
                new Action(() =>
                {
                    OnPropertyChanged(propertyName);
                }), null);
                return;
            }
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
