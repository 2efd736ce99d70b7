/*
 * Carries a StartElementBase for GoToNextElement. The element is fixed at construction, may be
 * null and cannot be changed afterward.
 */
using System;

namespace AutoGRAPHShell.UI.StartForm
{
    public class StartElementEventArgs : EventArgs
    {
        private readonly StartElementBase startElement;

        public StartElementEventArgs(StartElementBase startElement)
        {
            this.startElement = startElement;
        }
        /// <summary>
        /// Текущий элемент
        /// </summary>
        public StartElementBase StartElement => startElement;
    }
}
