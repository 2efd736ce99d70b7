/*
 * Appends chat entries to a rich-text document and later marks a sent message as read. Each entry
 * is a direction icon plus a bold header line from addParamMessage, followed by either the message
 * text or a hyperlink to a file. The icon's Uri holds the message id, which SetReadedImage looks
 * up to swap the icon and add a gray italic read notice.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Windows.Forms;
using VeldaRel.UI.Properties;

namespace VeldaRel
{
    public static class FormatRtf
    {
        private const float FontMessage = 9.75f;
        /// <summary>
        /// Passed to DateTime.ToString, so the specifiers such as HH and dd are replaced while the
        /// space and parentheses stay as written.
        /// </summary>
        private const string LineSpaceStr = " (HH:mm:ss dd/MM/yyyy)";

        public static void AddMessage(Document doc, string sender, DateTime time, string message, bool isSent, Guid id)
        {

            // Only a non-empty id is stored on the icon, making the entry findable by
            // SetReadedImage.
            var paramFormatId = id != Guid.Empty ? id.ToString() : String.Empty;
            var range = addParamMessage(doc, sender, time, isSent, paramFormatId);
            CharacterProperties Cp = doc.BeginUpdateCharacters(range);
            Cp.Bold = true;
            Cp.ForeColor = isSent ? Color.Blue : Color.Red;
            Cp.FontSize = FontMessage;
            doc.EndUpdateCharacters(Cp);

            DocumentRange r3 = doc.AppendText(message + Environment.NewLine);
            Cp = doc.BeginUpdateCharacters(r3);
            Cp.Bold = false;
            Cp.ForeColor = Control.DefaultForeColor;
            doc.EndUpdateCharacters(Cp);
        }
        public static void AddLinks(Document doc, string sender, DateTime time, string file, bool isSent)
        {
            var range = addParamMessage(doc, sender, time, isSent, string.Empty);
            CharacterProperties Cp = doc.BeginUpdateCharacters(range);
            Cp.Bold = true;
            Cp.ForeColor = isSent ? Color.Blue : Color.Red;
            Cp.FontSize = FontMessage;
            doc.EndUpdateCharacters(Cp);
            // Split always yields at least one element, so the display text is the last path
            // segment, while the full path stays as the link target.
            string st = file.Split(Path.DirectorySeparatorChar).LastOrDefault();
            var r3 = doc.AppendText(st);
            doc.Hyperlinks.Create(r3).NavigateUri = file;
            doc.AppendText(Environment.NewLine);
        }

        private static DocumentRange addParamMessage(Document doc, string sender, DateTime time, bool isSent, string guid)
        {
            // The icon goes in before the header text, and the returned range covers only that
            // text, so the bold styling skips the icon.
            doc.Images.Insert(doc.Range.End, isSent ? Resources.upload2 : Resources.download2).Uri = guid;
            var range = doc.AppendText("  " + sender + time.ToLocalTime().ToString(LineSpaceStr) + Environment.NewLine);
            return range;
        }
        public static void SetReadedImage(RichEditControl richEdit, Guid guid, DateTime time, string readedStr)
        {
            var richDocument = richEdit.Document;
            string mess = $"{readedStr} ({time.ToLocalTime()})";
            DocumentImage imagefolder1 = richDocument.Images.Get(richDocument.Range).FirstOrDefault(e => e.Uri == guid.ToString());
            // An unknown id returns before BeginUpdate, so no update is left open.
            if (imagefolder1 == null) return;
            richDocument.BeginUpdate();
            richDocument.Delete(imagefolder1.Range);
            richDocument.Images.Insert(imagefolder1.Range.Start, Resources.unModifiedMessage);
            richDocument.CaretPosition = imagefolder1.Range.Start;
            var previousPosition = richDocument.CaretPosition;
            Command endOfLineCommand1 = new EndOfLineCommand(richEdit);
            // Stops once the character before the caret is "►", or after ten tries; the notice is
            // inserted at the last caret position either way.
            for (int i = 0; i < 10; i++)
            {
                endOfLineCommand1.Execute();
                previousPosition = richDocument.CaretPosition;
                DocumentRange r = richDocument.CreateRange(previousPosition.ToInt() - 1, 1);
                if (richDocument.GetText(r) == "►")
                    break;
            }
            var range = richDocument.InsertText(previousPosition, mess);
            CharacterProperties Cp = richDocument.BeginUpdateCharacters(range);
            Cp.Italic = true;
            Cp.ForeColor = Color.DarkGray;
            Cp.FontSize = FontMessage;
            richDocument.EndUpdateCharacters(Cp);
            richDocument.EndUpdate();
            richEdit.Refresh();
        }
    }
}
