/*
 * Carries an exception to event handlers; it is set once in the constructor and is read-only
 * afterwards.
 */
using System;


namespace RennoNo.UI.Module.Form.ExplorerItems {
   public class RefreshExceptionEventArgs : EventArgs {
      Exception exception;

      public Exception Exception {
         get { return exception; }
         private set { exception = value; }
      }


      public RefreshExceptionEventArgs(Exception exception) {
         this.Exception = exception;
      }
   }
}
