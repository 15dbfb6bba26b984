// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>Kind of tool tip shown.</summary>
    public enum ToolTipType { Default, Standard, SuperTip, Flyout }

    /// <summary>One part of a super tool tip.</summary>
    public class BaseToolTipItem
    {
        public string Text { get; set; }
        public int LeftIndent { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public Image Image { get; set; }
    }

    /// <summary>Body text of a super tool tip.</summary>
    public class ToolTipItem : BaseToolTipItem
    {
    }

    /// <summary>Title text of a super tool tip.</summary>
    public class ToolTipTitleItem : BaseToolTipItem
    {
    }

    /// <summary>A tool tip made of title and text items.</summary>
    public class SuperToolTip
    {
        private readonly List<BaseToolTipItem> m_items = new List<BaseToolTipItem>();

        /// <summary>The items, in order.</summary>
        public List<BaseToolTipItem> Items { get { return m_items; } }

        /// <summary>The items' texts, one per line.</summary>
        public override string ToString()
        {
            return string.Join(Environment.NewLine, m_items.Where(i => !string.IsNullOrEmpty(i.Text)).Select(i => i.Text));
        }
    }

    /// <summary>What a tool tip controller shows for the object under the mouse.</summary>
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo()
        {
        }

        public ToolTipControlInfo(object obj, string text, string title)
        {
            Object = obj;
            Text = text;
            Title = title;
        }

        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipType ToolTipType { get; set; }
    }

    /// <summary>Asks the handler what to show for the control under the mouse.</summary>
    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position)
        {
            SelectedControl = control;
            ControlMousePosition = position;
        }

        public Control SelectedControl { get; private set; }
        public Point ControlMousePosition { get; private set; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>Shows tool tips for controls, over a Windows Forms ToolTip.</summary>
    public class ToolTipController : Component
    {
        #region Fields
        private readonly ToolTip m_tip = new ToolTip();
        #endregion

        #region Construction
        public ToolTipController()
        {
        }

        public ToolTipController(IContainer container)
        {
            container?.Add(this);
        }
        #endregion

        #region Properties
        public bool Active { get { return m_tip.Active; } set { m_tip.Active = value; } }
        public int ReshowDelay { get { return m_tip.ReshowDelay; } set { m_tip.ReshowDelay = value; } }
        public bool ShowBeak { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public int InitialDelay { get { return m_tip.InitialDelay; } set { m_tip.InitialDelay = value; } }
        public int AutoPopDelay { get { return m_tip.AutoPopDelay; } set { m_tip.AutoPopDelay = value; } }
        #endregion

        #region Events
        /// <summary>Raised when the mouse enters an attached control; the handler fills Info.</summary>
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
        #endregion

        #region Methods
        /// <summary>Sets the plain tool tip of a control.</summary>
        public void SetToolTip(Control control, string text)
        {
            m_tip.SetToolTip(control, text);
        }

        /// <summary>Sets a super tool tip of a control (shown as its text).</summary>
        public void SetSuperTip(Control control, SuperToolTip tip)
        {
            m_tip.SetToolTip(control, tip?.ToString());
        }

        /// <summary>Attaches a control so the GetActiveObjectInfo handler decides its tip.</summary>
        public void Attach(Control control)
        {
            control.MouseEnter += (s, e) =>
            {
                var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, control.PointToClient(Control.MousePosition));
                GetActiveObjectInfo?.Invoke(this, args);
                if (args.Info != null)
                {
                    string text = args.Info.SuperTip != null ? args.Info.SuperTip.ToString() : args.Info.Text;
                    m_tip.ToolTipTitle = args.Info.Title ?? string.Empty;
                    m_tip.SetToolTip(control, text);
                }
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_tip.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
