/*
 * Completes login by building the scheme-loading step from the entered connection details and the
 * authenticated data loader, then handing it to start-form navigation.
 */
namespace AutoGRAPHShell.UI.StartForm
{
    using AutoGRAPHShell.Classes;
    using AutoGRAPHShell.UI.Modules;
    using DryIoc;
    using ServerProtocol.Universal;
    using ServerProtocol.Universal.DataLoaders;
    using System;

    public class AuthStartElement : AuthStartElementBase
    {
        protected override void CallNextForm(IDataLoader dataLoader)
        {
            // Authenticated may arrive off the UI thread, so the method re-enters itself through
            // Invoke and builds the next control on the UI thread.
            if (InvokeRequired)
            {
                //для потоков
                Invoke(new Action(() => CallNextForm(dataLoader)));
                return;
            }
            //создание и загрузка формы
            var el1 = new LoadSchemesStartElement(this.GetConnectionInfo(), dataLoader, new LocalSchemesProvider());
            OnGoToNextElement(new StartElementEventArgs(el1));
        }

    }
}
