using System.Drawing;
using System.Windows.Forms;

namespace SelsaRen.Common.Metro
{
    /// <summary>
    /// A dialog window with a bar along its bottom edge (<see cref="usrBottomBar"/>) where the
    /// derived form puts its buttons.
    /// </summary>
    public class MetroForm : Form
    {
        #region Fields

        /// <summary>The bottom bar; derived forms add their buttons to it.</summary>
        protected Panel usrBottomBar;

        #endregion

        /// <summary>A form with an empty bottom bar.</summary>
        public MetroForm()
        {
            usrBottomBar = new Panel();
            usrBottomBar.Name = "usrBottomBar";
            usrBottomBar.Dock = DockStyle.Bottom;
            usrBottomBar.Height = 41;
            usrBottomBar.BackColor = Color.FromArgb(240, 240, 240);
            Controls.Add(usrBottomBar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
        }
    }
}
