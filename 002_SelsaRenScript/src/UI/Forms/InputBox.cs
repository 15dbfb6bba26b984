using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SelsaRen.Script.UI.Forms
{
    /// <summary>
    /// Asks the user for one value.
    /// </summary>
    internal static class InputBox
    {
        /// <summary>
        /// Asks for a text; true when the user confirmed.
        /// </summary>
        public static bool Show(string prompt, string caption, ref string text)
        {
            using (XtraForm form = new XtraForm())
            {
                LabelControl label = new LabelControl { Text = prompt, Location = new Point(12, 12) };
                TextEdit edit = new TextEdit { Text = text, Location = new Point(12, 36), Size = new Size(336, 20) };
                SimpleButton ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(192, 68) };
                SimpleButton cancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 68) };
                form.Controls.AddRange(new Control[] { label, edit, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                form.ClientSize = new Size(360, 102);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.StartPosition = FormStartPosition.CenterParent;
                form.Text = caption;
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                text = edit.Text;
                return true;
            }
        }

        /// <summary>
        /// Asks for a whole number of 0 or more; true when the user confirmed one.
        /// </summary>
        public static bool Show(string prompt, string caption, ref int value)
        {
            string text = value.ToString();
            while (Show(prompt, caption, ref text))
            {
                int number;
                if (int.TryParse(text.Trim(), out number) && number >= 0)
                {
                    value = number;
                    return true;
                }
                XtraMessageBox.Show("Enter a whole number of 0 or more.", caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return false;
        }
    }
}
