// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace DevExpress.Utils.Menu
{
    /// <summary>Image settings of a menu item.</summary>
    public class DXMenuItemImageOptions
    {
        public Image Image { get; set; }
        public object SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public bool HasImage { get { return Image != null; } }
        public bool HasSvgImage { get { return SvgImage != null; } }
    }

    /// <summary>One command of a popup menu.</summary>
    public class DXMenuItem
    {
        private readonly DXMenuItemImageOptions m_imageOptions = new DXMenuItemImageOptions();

        public DXMenuItem()
        {
        }

        public DXMenuItem(string caption, EventHandler click = null)
        {
            Caption = caption;
            if (click != null)
            {
                Click += click;
            }
        }

        public string Caption { get; set; }
        public bool Enabled { get; set; } = true;
        public bool BeginGroup { get; set; }
        public object Tag { get; set; }
        public DXMenuItemImageOptions ImageOptions { get { return m_imageOptions; } }

        /// <summary>Raised when the item is chosen.</summary>
        public event EventHandler Click;

        /// <summary>The item's image.</summary>
        public Image GetImage()
        {
            return m_imageOptions.Image;
        }

        /// <summary>The size of the item's image (empty when it has none).</summary>
        public Size GetImageSize()
        {
            if (m_imageOptions.HasSvgImage)
            {
                return m_imageOptions.SvgImageSize;
            }
            return m_imageOptions.Image != null ? m_imageOptions.Image.Size : Size.Empty;
        }

        /// <summary>Raises Click.</summary>
        public void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A popup menu made of DXMenuItems.</summary>
    public class DXPopupMenu : DXMenuItem
    {
        private readonly Collection<DXMenuItem> m_items = new Collection<DXMenuItem>();

        public Collection<DXMenuItem> Items { get { return m_items; } }
    }
}
