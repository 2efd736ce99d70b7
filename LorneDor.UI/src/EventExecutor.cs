/*
 * Forwards a WinForms event raised on a FastReport dialog control to the report script method
 * named for that event. Each instance ties one report, one event, found by reflection, and one
 * control together. OnAction has the standard sender-and-args shape, so it can be bound as the
 * handler for that event. When it fires, GetMethodName reads the script method name that the
 * control stores for the event, and the report invokes that method with the original sender and
 * arguments.
 */
using FastReport;
using FastReport.Dialog;
using System;
using System.Reflection;

namespace LorneDor.UI
{
    /// <summary>
    /// T must be the event's argument type so that OnAction's signature matches the delegate of the
    /// event it is attached to.
    /// </summary>
    public class EventExecutor<T> where T : EventArgs
    {
        private readonly Report report;
        private readonly EventInfo eventInfo;
        private readonly DialogControl dialogControl;

        public EventExecutor(Report report, EventInfo eventInfo, DialogControl dialogControl)
        {
            this.report = report;
            this.eventInfo = eventInfo;
            this.dialogControl = dialogControl;
        }

        /// <summary>
        /// If the control has no script method set for this event, nothing is invoked.
        /// </summary>
        public void OnAction(object sender, T e)
        {
            string name = GetMethodName();
            if (!string.IsNullOrEmpty(name))
                report.InvokeEvent(name, new object[2] { sender, e });
        }

        /// <summary>
        /// Looks up events that every dialog control has by event name alone; other events are
        /// looked up by control type and then by event name.
        /// </summary>
        public string GetMethodName()
        {
            string eventName = eventInfo.Name;
            switch (eventName)
            {
                case "Click":
                    return dialogControl.ClickEvent;
                case "DoubleClick":
                    return dialogControl.DoubleClickEvent;
                case "Enter":
                    return dialogControl.EnterEvent;
                case "KeyDown":
                    return dialogControl.KeyDownEvent;
                case "KeyPress":
                    return dialogControl.KeyPressEvent;
                case "KeyUp":
                    return dialogControl.KeyUpEvent;
                case "Leave":
                    return dialogControl.LeaveEvent;
                case "MouseDown":
                    return dialogControl.MouseDownEvent;
                case "MouseEnter":
                    return dialogControl.MouseEnterEvent;
                case "MouseLeave":
                    return dialogControl.MouseLeaveEvent;
                case "MouseMove":
                    return dialogControl.MouseMoveEvent;
                case "MouseUp":
                    return dialogControl.MouseUpEvent;
                case "Paint":
                    return dialogControl.PaintEvent;
                case "Resize":
                    return dialogControl.ResizeEvent;
                case "TextChanged":
                    return dialogControl.TextChangedEvent;
            }
            // This matches the exact runtime type name, so a type not listed here, even one
            // derived from a listed type, falls through to the empty result.
            string typeName = ((object)dialogControl).GetType().Name;
            switch (typeName)
            {
                case "CheckBoxControl":
                    if (eventInfo.Name == "CheckedChanged")
                        return (dialogControl as CheckBoxControl).CheckedChangedEvent;
                    break;
                case "RadioButtonControl":
                    if (eventInfo.Name == "CheckedChanged")
                        return (dialogControl as RadioButtonControl).CheckedChangedEvent;
                    break;
                // A checked list box has its own ItemCheck event and also the SelectedIndexChanged
                // event it shares with other list boxes, which is read through the list box base
                // type.
                case "CheckedListBoxControl":
                    if (eventInfo.Name == "ItemCheck")
                        return (dialogControl as CheckedListBoxControl).ItemCheckEvent;
                    if (eventInfo.Name == "SelectedIndexChanged")
                        return (dialogControl as ListBoxBaseControl).SelectedIndexChangedEvent;
                    break;
                case "ListBoxControl":
                    if (eventInfo.Name == "SelectedIndexChanged")
                        return (dialogControl as ListBoxBaseControl).SelectedIndexChangedEvent;
                    break;
                case "ComboBoxControl":
                    if (eventInfo.Name == "SelectedIndexChanged")
                        return (dialogControl as ComboBoxControl).SelectedIndexChangedEvent;
                    break;
                case "TreeViewControl":
                    if (eventInfo.Name == "AfterSelect")
                        return (dialogControl as TreeViewControl).AfterSelectEvent;
                    break;
                case "DateTimePickerControl":
                    if (eventInfo.Name == "ValueChanged")
                        return (dialogControl as DateTimePickerControl).ValueChangedEvent;
                    break;
            }
            // An empty result tells OnAction to invoke nothing.
            return string.Empty;
        }

    }
}
