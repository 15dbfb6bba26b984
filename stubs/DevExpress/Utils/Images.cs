// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>Serialized images of a collection, as the designer stores them.</summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
    }

    /// <summary>Serialized images of a DPI-aware collection.</summary>
    [Serializable]
    public class DPIAwareImageCollectionStreamer
    {
    }

    /// <summary>A list of images addressed by index or key, over an ImageList.</summary>
    public class ImageCollection : Component, System.ComponentModel.ISupportInitialize
    {
        #region ISupportInitialize
        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
        }
        #endregion

        #region Fields
        private readonly ImageList m_list = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
        #endregion

        #region Construction
        public ImageCollection()
        {
        }

        public ImageCollection(IContainer container)
        {
            container?.Add(this);
        }
        #endregion

        #region Properties
        /// <summary>The images.</summary>
        public ImageList.ImageCollection Images { get { return m_list.Images; } }

        /// <summary>The underlying image list (for Windows Forms controls).</summary>
        public ImageList ImageList { get { return m_list; } }

        public Size ImageSize { get { return m_list.ImageSize; } set { m_list.ImageSize = value; } }
        public DefaultBoolean IsDpiAware { get; set; }
        public ImageCollectionStreamer ImageStream { get; set; }
        #endregion

        #region Methods
        /// <summary>Adds an image at the end.</summary>
        public void AddImage(Image image)
        {
            if (image != null)
            {
                m_list.Images.Add(image);
            }
        }

        /// <summary>Adds an image under a key.</summary>
        public void AddImage(Image image, string name)
        {
            if (image != null)
            {
                m_list.Images.Add(name, image);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_list.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }

    /// <summary>An image collection with variants per DPI; the stand-in keeps the stored stream only.</summary>
    public class DPIAwareImageCollection : Component, ISupportInitialize
    {
        public DPIAwareImageCollection()
        {
        }

        public DPIAwareImageCollection(IContainer container)
        {
            container?.Add(this);
        }

        public DPIAwareImageCollectionStreamer Stream { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>Mouse arguments that a handler can mark as handled.</summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
        }

        /// <summary>True when a handler has dealt with the event.</summary>
        public bool Handled { get; set; }

        /// <summary>Returns e itself when it is a DXMouseEventArgs, otherwise a copy.</summary>
        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
    }

    /// <summary>Arguments of a click on a hyperlink in a label.</summary>
    public class HyperlinkClickEventArgs : EventArgs
    {
        public MouseEventArgs MouseArgs { get; set; }
        public string Link { get; set; }
        public string Text { get; set; }
    }

    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);
}

namespace DevExpress.Utils.Animation
{
    /// <summary>Page transition animations (stored only).</summary>
    public enum Transitions { Fade, Slide, Push, Shape, Comb, Dissolve, Clock, Cover, SlideFade }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>State of a painted element.</summary>
    [Flags]
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

    /// <summary>Drawing surface wrapper over a Graphics.</summary>
    public class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public GraphicsCache(PaintEventArgs e) : this(e.Graphics)
        {
        }

        public Graphics Graphics { get; private set; }

        public void Dispose()
        {
        }
    }
}

namespace DevExpress.Utils.Drawing.Helpers
{
    /// <summary>Whether window subclassing errors may be raised.</summary>
    public static class Win32SubclasserException
    {
        public static bool Allow { get; set; } = true;
    }
}

namespace DevExpress.Utils.Filtering
{
    /// <summary>Options of the Excel-style filter popup (stored only).</summary>
    public class ExcelFilterOptions
    {
        public static ExcelFilterOptions Default { get; } = new ExcelFilterOptions();
        public bool ShowNulls { get; set; }
    }
}
