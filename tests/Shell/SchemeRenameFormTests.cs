using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoGRAPHShell.UI;
using DevExpress.XtraEditors;
using Xunit;

namespace Tests.Shell
{
    public class SchemeRenameFormTests
    {
        private static bool Press(Control edit, char key)
        {
            var args = new KeyPressEventArgs(key);
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(edit, new object[] { args });
            return args.Handled;
        }

        [Fact]
        public void SaveAsDialogOffersTheNameAndRefusesCharactersAFileNameCannotHold()
        {
            using (var form = new SchemeRenameForm("Scheme 1", SchemeRenameFormTypeEnum.SaveAs))
            {
                form.Show();
                Assert.Equal(form.str_SaveAs, form.Text);
                Assert.Equal("Scheme 1", form.Caption);

                var edit = form.Controls.OfType<PanelControl>().Single().Controls.OfType<TextEdit>().Single();
                Assert.True(Press(edit, Path.GetInvalidFileNameChars().First(c => c != (char)8)));
                Assert.False(Press(edit, 'a'));
                Assert.False(Press(edit, (char)8));
            }
        }
    }
}
