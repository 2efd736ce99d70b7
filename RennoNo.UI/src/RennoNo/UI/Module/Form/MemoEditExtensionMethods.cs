/*
 * Appends text to a DevExpress MemoEdit, adding a line break only when it already holds text, and
 * can drop the oldest line once a caller-tracked line count reaches a limit.
 */
using System;
using System.Linq;
using DevExpress.XtraEditors;

namespace RennoNo.UI.Module.Form
{
  public static class MemoEditExtensionMethods
  {
    public static void AppendText(this MemoEdit memoEdit, string text)
    {
      memoEdit.MaskBox.AppendText(text);
    }

    public static void AppendLine(this MemoEdit memoEdit, string text)
    {
      if (memoEdit.MaskBox.MaskBoxText.Any())
        memoEdit.AppendText(Environment.NewLine + text);
      else
        memoEdit.AppendText(text);
    }

    public static void AppendLine(this MemoEdit memoEdit, string text, int maxLength, ref int currentLength)
    {
      memoEdit.AppendLine(text);
      // Adds the number of lines the text spans, so a text containing one NewLine adds 2.
      currentLength += text.Count(Environment.NewLine) + 1;
      if (currentLength < maxLength)
        return;
      // Removes the first line together with the break after it; currentLength itself is not
      // lowered.
      memoEdit.Text = memoEdit.Text.Substring(memoEdit.Lines[0].Length + Environment.NewLine.Length);
    }

    private static int Count(this string src, string str)
    {
      var itemCount = 0;
      var index = 0;

      while(true)
      {
        index = src.IndexOf(str, index, StringComparison.InvariantCultureIgnoreCase);

        if (index == -1)
          break;

        // Resumes the search after each match, so overlapping occurrences are not counted; case is
        // ignored.
        index += str.Length;
        ++itemCount;
      }

      return itemCount;
    }
  }
}
