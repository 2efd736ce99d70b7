/*
 * Holds the rules and additional properties for settings described as "ElmInd"; when settings are
 * copied, the copy handler gives each rule a fresh ID.
 */
using AGInterfaces;
using System.Collections.Generic;
using System.Linq;
using System;

namespace AutoGRAPHMonitor
{
    public class ElmIndSettings : IAutoGRAPHSettings, ICopySettingsHandler
    {

        string[] IAutoGRAPHSettings.Descriptions { get => new[] { "ElmInd" }; }

        List<RuleSetting> _lstRules;
        public List<RuleSetting> Rules
        {
            get => _lstRules;
            set => _lstRules = value;
        }

        List<RuleAdditionalProperty> _lstAdditionalProps;
        public List<RuleAdditionalProperty> AdditionalProps
        {
            get => _lstAdditionalProps;
            set => _lstAdditionalProps = value;
        }

        /// <summary>
        /// A null or empty rule list is left as is; otherwise each rule gets a new Guid, so copied
        /// rules share no IDs with their source.
        /// </summary>
        void ICopySettingsHandler.Update()
        {
            if (Rules != null && Rules.Any())
            {
                Rules.ForEach(s => s.ID = Guid.NewGuid());
            }
        }

    }
}
