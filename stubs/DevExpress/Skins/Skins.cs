// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.Skins
{
    /// <summary>Something that names the active skin.</summary>
    public interface ISkinProvider
    {
        string SkinName { get; }
    }

    /// <summary>How a skin image is fitted.</summary>
    public enum SkinImageStretch { NoResize, Tile, Stretch }

    /// <summary>The frames of a skin image.</summary>
    public class SkinImageList
    {
        private readonly List<Image> m_images = new List<Image>();

        public List<Image> Images { get { return m_images; } }
    }

    /// <summary>A skin element's image strip.</summary>
    public class SkinImage
    {
        private readonly SkinImageList m_list = new SkinImageList();

        public SkinImage(params Image[] frames)
        {
            m_list.Images.AddRange(frames);
        }

        public SkinImageStretch Stretch { get; set; }

        /// <summary>The frames of the strip.</summary>
        public SkinImageList GetImages()
        {
            return m_list;
        }
    }

    /// <summary>One named element of a skin.</summary>
    public class SkinElement
    {
        public SkinElement(string name, SkinImage image)
        {
            Name = name;
            Image = image;
        }

        public string Name { get; private set; }
        public SkinImage Image { get; private set; }
    }

    /// <summary>A set of named elements.</summary>
    public class Skin
    {
        private readonly Dictionary<string, SkinElement> m_elements = new Dictionary<string, SkinElement>();

        /// <summary>The element of that name (made empty on first use).</summary>
        public SkinElement this[string name]
        {
            get
            {
                SkinElement element;
                if (!m_elements.TryGetValue(name, out element))
                {
                    element = new SkinElement(name, new SkinImage());
                    m_elements[name] = element;
                }
                return element;
            }
        }

        internal void Add(SkinElement element)
        {
            m_elements[element.Name] = element;
        }
    }

    /// <summary>The grid skin: holds the plus/minus (collapsed, expanded) glyphs.</summary>
    public static class GridSkins
    {
        public const string SkinPlusMinus = "PlusMinus";
        private static Skin s_skin;

        /// <summary>The grid skin of the provider's look (one plain skin in the stand-in).</summary>
        public static Skin GetSkin(ISkinProvider provider)
        {
            if (s_skin == null)
            {
                s_skin = new Skin();
                s_skin.Add(new SkinElement(SkinPlusMinus, new SkinImage(Glyph(false), Glyph(true))));
            }
            return s_skin;
        }

        private static Image Glyph(bool expanded)
        {
            var bmp = new Bitmap(9, 9);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.DrawRectangle(Pens.Gray, 0, 0, 8, 8);
                g.DrawLine(Pens.Black, 2, 4, 6, 4);
                if (!expanded)
                {
                    g.DrawLine(Pens.Black, 4, 2, 4, 6);
                }
            }
            return bmp;
        }
    }
}

namespace DevExpress.Skins.XtraForm
{
    /// <summary>Paints a form's border and title (the stand-in leaves it to Windows Forms).</summary>
    public class FormPainter
    {
        public FormPainter(Control owner, ISkinProvider provider)
        {
            Owner = owner;
            Provider = provider;
        }

        public Control Owner { get; private set; }
        public ISkinProvider Provider { get; private set; }

        /// <summary>Size of the title-bar icon.</summary>
        protected virtual Size GetIconSize()
        {
            return SystemInformation.SmallIconSize;
        }
    }
}


namespace DevExpress.LookAndFeel
{
    /// <summary>Look of a control: style and skin name (stored only).</summary>
    public class UserLookAndFeel : DevExpress.Skins.ISkinProvider
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public string SkinName { get; set; } = "Default";
        public bool UseDefaultLookAndFeel { get; set; } = true;

        /// <summary>The look in force: this one, or Default when it defers to it.</summary>
        public UserLookAndFeel ActiveLookAndFeel { get { return UseDefaultLookAndFeel && this != Default ? Default : this; } }
    }
}
