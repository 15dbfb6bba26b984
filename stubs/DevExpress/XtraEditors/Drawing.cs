// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Where an editor's context image sits.</summary>
    public enum ContextImageAlignment { Near, Far }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>Layout of an editor painted by hand (in a grid cell or a header).</summary>
    public class BaseEditViewInfo
    {
        public BaseEditViewInfo(RepositoryItem item)
        {
            Item = item;
        }

        public RepositoryItem Item { get; private set; }
        public object EditValue { get; set; }
        public Rectangle Bounds { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>Recomputes the layout (nothing to compute in the stand-in).</summary>
        public virtual void CalcViewInfo()
        {
        }

        public virtual void CalcViewInfo(Graphics g)
        {
            CalcViewInfo();
        }

        /// <summary>Moves the bounds by the offset.</summary>
        public void Offset(int x, int y)
        {
            Rectangle r = Bounds;
            r.Offset(x, y);
            Bounds = r;
        }
    }

    /// <summary>Layout of a text cell; a context image is drawn before the text.</summary>
    public class TextEditViewInfo : BaseEditViewInfo
    {
        public TextEditViewInfo(RepositoryItem item)
            : base(item)
        {
        }

        public Image ContextImage { get; set; }
        public ContextImageAlignment ContextImageAlignment { get; set; }
    }

    /// <summary>The caption part of a check box layout.</summary>
    public class CheckInfo
    {
        public string Caption { get; set; }
    }

    /// <summary>Layout of a check box painted by hand.</summary>
    public class CheckEditViewInfo : BaseEditViewInfo
    {
        public CheckEditViewInfo(RepositoryItem item)
            : base(item)
        {
            CheckInfo = new CheckInfo { Caption = (item as RepositoryItemCheckEdit)?.Caption };
        }

        public CheckInfo CheckInfo { get; private set; }

        /// <summary>The check state the value stands for.</summary>
        public CheckState CheckState
        {
            get
            {
                if (EditValue is CheckState s)
                {
                    return s;
                }
                if (EditValue is bool b)
                {
                    return b ? CheckState.Checked : CheckState.Unchecked;
                }
                return CheckState.Indeterminate;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    using DevExpress.XtraEditors.ViewInfo;

    /// <summary>What a painter draws: the view info, a graphics cache and the bounds.</summary>
    public class ControlGraphicsInfoArgs
    {
        public ControlGraphicsInfoArgs(BaseEditViewInfo viewInfo, GraphicsCache cache, Rectangle bounds)
        {
            ViewInfo = viewInfo;
            Cache = cache;
            Bounds = bounds;
        }

        public BaseEditViewInfo ViewInfo { get; private set; }
        public GraphicsCache Cache { get; private set; }
        public Rectangle Bounds { get; private set; }
    }

    /// <summary>Paints an editor from its view info.</summary>
    public class BaseEditPainter
    {
        public virtual void Draw(ControlGraphicsInfoArgs info)
        {
        }
    }

    /// <summary>Paints a check box centred in the bounds.</summary>
    public class CheckEditPainter : BaseEditPainter
    {
        public override void Draw(ControlGraphicsInfoArgs info)
        {
            var view = info.ViewInfo as CheckEditViewInfo;
            if (view == null || info.Cache?.Graphics == null)
            {
                return;
            }
            const int size = 13;
            Rectangle b = info.Bounds;
            var box = new Rectangle(b.X + (b.Width - size) / 2, b.Y + (b.Height - size) / 2, size, size);
            ButtonState state = view.CheckState == CheckState.Checked ? ButtonState.Checked
                : view.CheckState == CheckState.Indeterminate ? ButtonState.Checked | ButtonState.Inactive : ButtonState.Normal;
            ControlPaint.DrawCheckBox(info.Cache.Graphics, box, state | ButtonState.Flat);
        }
    }
}

namespace DevExpress.XtraEditors.Registrator
{
    /// <summary>A registered editor kind that can make a new editor.</summary>
    public class EditorClassInfo
    {
        private readonly Func<BaseEdit> m_create;

        public EditorClassInfo(string name, Func<BaseEdit> create)
        {
            Name = name;
            m_create = create;
        }

        public string Name { get; private set; }

        /// <summary>A new editor of this kind.</summary>
        public BaseEdit CreateEditor()
        {
            return m_create();
        }
    }

    /// <summary>Registered editor kinds by name.</summary>
    public class EditorClassInfoCollection
    {
        private readonly Dictionary<string, EditorClassInfo> m_items = new Dictionary<string, EditorClassInfo>();

        /// <summary>The kind of that name, or null.</summary>
        public EditorClassInfo this[string name]
        {
            get
            {
                EditorClassInfo info;
                return m_items.TryGetValue(name, out info) ? info : null;
            }
        }

        internal void Add(EditorClassInfo info)
        {
            m_items[info.Name] = info;
        }
    }

    /// <summary>The registry of editor kinds.</summary>
    public class EditorRegistrationInfo
    {
        private readonly EditorClassInfoCollection m_editors = new EditorClassInfoCollection();

        private EditorRegistrationInfo()
        {
            m_editors.Add(new EditorClassInfo("TextEdit", () => new TextEdit()));
            m_editors.Add(new EditorClassInfo("ButtonEdit", () => new ButtonEdit()));
            m_editors.Add(new EditorClassInfo("ComboBoxEdit", () => new ComboBoxEdit()));
            m_editors.Add(new EditorClassInfo("SpinEdit", () => new SpinEdit()));
            m_editors.Add(new EditorClassInfo("CheckEdit", () => new CheckEdit()));
        }

        public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();

        public EditorClassInfoCollection Editors { get { return m_editors; } }
    }
}
