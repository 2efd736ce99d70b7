/*
 * Contract that lets other code raise a control's mouse events by passing WinForms event
 * arguments. Enter and leave take no arguments.
 */
using System.Windows.Forms;

internal interface IMouseEventRaiser
{
    void RaiseMouseUp(MouseEventArgs e);
    void RaiseMouseDown(MouseEventArgs e);
    void RaiseMouseClick(MouseEventArgs e);
    void RaiseMouseMove(MouseEventArgs e);
    void RaiseMouseEnter();
    void RaiseMouseLeave();
}
