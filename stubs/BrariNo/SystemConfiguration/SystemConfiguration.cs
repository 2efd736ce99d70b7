// Stand-in for the maker's BrariNo system-configuration service (usage statistics and product
// activation). It records what the program posts to it and sends nothing anywhere. Activation
// stays in force: no key is accepted here, so the product is never reported as activated.
using System;
using System.Collections.Generic;

namespace BrariNo.SystemConfiguration
{
    public class SystemConfiguration
    {
        private readonly List<SCEvent> posted = new List<SCEvent>();

        public SystemConfiguration(string activationKey, Version version)
        {
            ActivationKey = activationKey;
            Version = version;
        }

        public string ActivationKey { get; }

        public Version Version { get; }

        /// <summary>The activation service is not rebuilt: every key is refused.</summary>
        public bool IsActivated => false;

        /// <summary>What has been posted so far, in order.</summary>
        public IReadOnlyList<SCEvent> Posted
        {
            get { lock (posted) return posted.ToArray(); }
        }

        public void Post(SCEvent scEvent)
        {
            if (scEvent == null)
                throw new ArgumentNullException(nameof(scEvent));
            lock (posted)
                posted.Add(scEvent);
        }
    }
}
