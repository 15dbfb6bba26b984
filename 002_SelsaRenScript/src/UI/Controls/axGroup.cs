/*
 * A group panel with a text header that stacks option controls in a single column, in the order
 * they are added, and grows its own height to fit them. It keeps those options in a list, so each
 * bulk call such as save, load, reset to default, activate or deactivate reaches every option in
 * that order. AddTooltip can also place an info icon beside the header.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelsaRen.Script.UI.Controls
{
    internal partial class axGroup : DevExpress.XtraEditors.XtraUserControl, ISupportInitialize
    {
        #region Init

        public axGroup(string hdr)
            : this()
        {
            Header = hdr;
        }

        public axGroup()
            : base()
        {
            InitializeComponent();
        }

        #endregion

        #region Instance properties

        public string Header
        {
            get { return lblServerUsage.Text; }
            set { lblServerUsage.Text = value; }
        }

        #endregion

        public void ChangeBottomSpacing(int size)
        {
            m_bottomSpacing += size;
        }

        /// <summary>
        /// Places each new option straight below the previous one and gives it a 1-based TabIndex
        /// in add order. For example, a first option 20 high goes to (16, 26) and the group becomes
        /// 26 + 20 + 6 = 52 high; a second option 30 high goes to (16, 46) and the group becomes 82
        /// high.
        /// </summary>
        public void Add(axOption opt)
        {
            options.Add(opt);
            opt.TabIndex = options.Count;
            Point temp;
            if (options.Count == 1)
            {
                temp = new Point(16, 26);
                opt.Location = temp;
            }
            else
            {
                // Uses the previous option's Location and Size as they already stand, so an option
                // must not be moved or resized before the next one is added.
                temp = new Point(options[options.Count - 2].Location.X, options[options.Count - 2].Location.Y + options[options.Count - 2].Size.Height);
                opt.Location = temp;
            }
            // Only the newest option sets Height, because it is always the lowest one; the 6
            // pixels are the bottom margin.
            Height = temp.Y + opt.Height + 6;
            // Setting Parent is what puts the option into this control's Controls collection.
            opt.Parent = this;
        }

        public void AddTooltip(string header, string description, int left)
        {
            axInfoTip info = new axInfoTip();
            info.TabStop = false;
            // Centres the icon vertically in a band one and a half lines tall. For example, with
            // Font.Height 13 the band is 19, and a 16-high icon gets Top = (19 - 16) / 2 = 1 after
            // integer division.
            int size = Font.Height * 3 / 2;
            if (size > info.Height)
                info.Top = (size - info.Height) / 2;
            else
                info.Top = 0;

            // The caller supplies left in pixels, usually just past the header text.
            info.Left = left;


            info.HeaderText = header;
            info.Description = description;
            info.GroupHeaderTip = true;
            Controls.Add(info);
        }

        public void SaveOptions()
        {
            foreach (axOption opt in options)
            {
                opt.SaveOptions();
            }
        }

        public void LoadOptions()
        {
            foreach (axOption opt in options)
            {
                opt.LoadOptions();
            }
        }

        public void SetDefault()
        {
            foreach (axOption opt in options)
            {
                opt.SetDefault();
            }
        }

        public void Activate()
        {
            foreach (axOption opt in options)
            {
                opt.Activate();
            }
        }

        public void Deactivate()
        {
            foreach (axOption opt in options)
            {
                opt.Deactivate();
            }
        }

        #region Interface ISupportIntialize Members

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        #endregion
    }
}
