using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPHShell.Modules.DeviceCommandSender.Commands.Parameters;

namespace AutoGRAPHShell.Modules.DeviceCommandSender.Commands
{
    /// <summary>
    /// A command the command wizard builds: its name, its parameters in order, and how the parameters' values (as
    /// their controls give them, in the same order) make the command's text.
    /// </summary>
    public class Command
    {
        private readonly Func<string[], string> _text;

        public Command(string name, Func<string[], string> text, params ParameterBase[] parameters)
        {
            Name = name;
            _text = text;
            Parameters = parameters;
        }

        public string Name { get; }

        public IList<ParameterBase> Parameters { get; }

        /// <summary>The command itself: the value the wizard's list of commands hands on.</summary>
        public Command DisplayNameValue => this;

        public string GetCommandText(IEnumerable<string> values)
        {
            return _text(values.ToArray());
        }
    }
}
