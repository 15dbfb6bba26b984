/*
 * Supplies the UI with file locations and a common base control. DefaultPath and TemporaryPath
 * build per-user folders and create them when they are missing. TemporaryPath falls back to the
 * system temp folder when it fails, while DefaultPath returns its path even if creation failed.
 * AxScriptUserControl, once loaded, walks its whole child tree to turn off layout customization
 * and grid column menus, then calls a language hook that derived controls can override. It also
 * passes option changes to a single OptionsChanged callback, which can be muted.
 */
using SelsaRen.Common.Misc;
using System;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace SelsaRen.Script.UI
{
    internal static class Constants
    {
        public const string PROFILEFILTER = "SelsaRen Script profiles (*.axrp)|*.axrp|All files (*.*)|*.*";
        public const string SCCDIR = "SourceControl";

        internal static string DefaultPath
        {
            get
            {
                // The path is rebuilt on every read and joined with backslashes under the user's
                // Personal folder, so it always ends with a separator.
                string toReturn = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\SelsaRen\\SelsaRen Script\\";
                // Only IOException and UnauthorizedAccessException are swallowed here, so the
                // caller may get a folder that does not exist.
                try
                {
                    if (!Directory.Exists(toReturn))
                    {
                        Directory.CreateDirectory(toReturn);
                    }
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
                return toReturn;
            }
        }

        /// <summary>
        /// Each read evaluates TemporaryPath again, so it can create that folder as a side effect.
        /// </summary>
        internal static string TemporaryFile => Path.Combine(TemporaryPath, "$$temp$$.sql");

        internal static string TemporaryPath
        {
            get
            {
                try
                {
                    var toReturn = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    // The result has the shape LocalApplicationData\company\product, built with
                    // Path.Combine.
                    toReturn = Path.Combine(toReturn, Commons.GetCompanyName());

                    string productName = ProductInfo.Instance.ProductName;
                    toReturn = Path.Combine(toReturn, productName);

                    if (!Directory.Exists(toReturn))
                    {
                        Directory.CreateDirectory(toReturn);
                    }

                    return toReturn;
                }
                catch (System.NullReferenceException)
                {
                    // A null reference anywhere in the lookup, such as a missing company or
                    // product name, sends the file to the system temp folder.
                    return Path.GetTempPath();
                }
                catch
                {
                    // if access denied to user directory -> tmp 
                    return Path.GetTempPath();
                }
            }
        }

        internal static string TemporaryPathPreviousVersion
        {
            get
            {
                try
                {
                    string toReturn = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Commons.GetCompanyName());
                    // The folder name is the product name plus the major version minus 3. For
                    // example, major version 5 appends "2". Unlike TemporaryPath, this getter
                    // never creates the folder.
                    string productName = ProductInfo.Instance.ProductName + (ProductInfo.Instance.Version.Major - 3).ToString(CultureInfo.InvariantCulture);
                    toReturn = Path.Combine(toReturn, productName);

                    return toReturn;
                }
                catch (System.NullReferenceException)
                {
                    return Path.GetTempPath();
                }
                catch
                {
                    // if access denied to user directory -> tmp 
                    return Path.GetTempPath();
                }
            }
        }
    }

    /// <summary>
    /// A base class for all SelsaRen Script UI forms.
    /// </summary>
    public class AxScriptUserControl : DevExpress.XtraEditors.XtraUserControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Raise an Options changed event
        /// </summary>
        public OptionsChangedEvent OptionsChanged { get; internal set; }

        /// <summary>
        /// When this is false, RaiseOptionsChanged does nothing. Derived controls can clear it to
        /// mute the callback.
        /// </summary>
        protected bool m_allowRaiseOptionsChanged = true;

        public AxScriptUserControl()
        {
        }

        protected virtual void RaiseOptionsChanged()
        {
            if (m_allowRaiseOptionsChanged)
            {
                // If no callback has been assigned, nothing is invoked.
                OptionsChanged?.Invoke();
            }
        }

        /// <summary>
        /// Get the Script project to target
        /// </summary>
        public static ScriptCore TempProject
        {
            get { return Commons.TemporaryProject; }
        }

        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first, and the lock-down below then applies to every nested
            // LayoutControl and GridControl, not just to direct children.
            base.OnLoad(e);

            // prevent customization of all layoutcontrols on the form

            foreach (DevExpress.XtraLayout.LayoutControl layout in GetAllLayoutControls<DevExpress.XtraLayout.LayoutControl>(this))
            {
                if (layout != null)
                {
                    layout.AllowCustomization = false;
                }
            }

            // prevent appearance of the column menu
            foreach (DevExpress.XtraGrid.GridControl grid in GetAllLayoutControls<DevExpress.XtraGrid.GridControl>(this))
            {
                if (grid != null)
                {
                    // Each view of the grid is checked, so the column menu is turned off for every
                    // grid view that the grid holds.
                    foreach (DevExpress.XtraGrid.Views.Base.BaseView view in grid.Views)
                    {
                        if (view is DevExpress.XtraGrid.Views.Grid.GridView)
                        {
                            (view as DevExpress.XtraGrid.Views.Grid.GridView).OptionsMenu.EnableColumnMenu = false;
                        }
                        else if (view is DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)
                        {
                            (view as DevExpress.XtraGrid.Views.BandedGrid.BandedGridView).OptionsMenu.EnableColumnMenu = false;
                        }
                    }
                }
            }

            // This runs once per load, after the layout and grid settings have been fixed.
            ApplyUILanguage();
        }

        /// <summary>
        /// Retrieves all the controls of the given type that are inside the parent control
        /// </summary>
        /// <typeparam name="T">T is the generic for the return value must be a system Control </typeparam>
        /// <param name="ctrl">the controls parent - usually the form itself</param>
        /// <returns>the controls instance</returns>
        private System.Collections.Generic.IEnumerable<T> GetAllLayoutControls<T>(System.Windows.Forms.Control ctrl) where T : System.Windows.Forms.Control
        {
            // The search is depth-first and recursive. A matching control is yielded before its
            // own descendants, and matches inside matches are also returned.
            foreach (System.Windows.Forms.Control childControl in ctrl.Controls)
            {
                if (childControl is T) yield return childControl as T;

                foreach (var item in GetAllLayoutControls<T>(childControl))
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Apply UI language to all the controls
        /// </summary>
        protected virtual void ApplyUILanguage()
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The base class handles the rest of the
            // control tree.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AxScriptUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "AxScriptUserControl";
            this.ResumeLayout(false);

        }
    }
}
