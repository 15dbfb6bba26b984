using System;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace SelsaRen.Common.UI.Classes
{
    /// <summary>
    /// The Resources tab of a ribbon: help, product page, About and Activate. The web links open in
    /// the browser; About and Activate are left to the form through <see cref="AboutClicked"/> and
    /// <see cref="ActivateClicked"/>.
    /// </summary>
    public class ResourcesTab
    {
        #region Fields

        private readonly RibbonControl m_ribbon;
        private readonly IWin32Window m_owner;
        private readonly string m_helpUrl;
        private readonly string m_productUrl;

        #endregion

        /// <summary>A tab for <paramref name="ribbon"/>; call <see cref="GenerateResourcesTab"/> to add it.</summary>
        public ResourcesTab(RibbonControl ribbon, IWin32Window owner, string helpUrl, string productUrl)
        {
            m_ribbon = ribbon;
            m_owner = owner;
            m_helpUrl = helpUrl;
            m_productUrl = productUrl;
        }

        #region Events

        /// <summary>Raised when the user clicks About.</summary>
        public event Action AboutClicked;

        /// <summary>Raised when the user clicks Activate.</summary>
        public event Action ActivateClicked;

        #endregion

        #region Methods

        /// <summary>
        /// Adds the tab to the ribbon, selected when <paramref name="select"/> is true.
        /// </summary>
        public void GenerateResourcesTab(bool select)
        {
            RibbonPage page = new RibbonPage();
            page.Name = "rtResources";
            page.Text = "Resources";
            RibbonPageGroup help = new RibbonPageGroup();
            help.Name = "rgResourcesHelp";
            help.Text = "Help";
            help.ItemLinks.Add(AddItem("cmdResourcesHelp", "Help", (s, e) => OpenUrl(m_helpUrl)));
            help.ItemLinks.Add(AddItem("cmdResourcesProduct", "Product page", (s, e) => OpenUrl(m_productUrl)));
            RibbonPageGroup about = new RibbonPageGroup();
            about.Name = "rgResourcesAbout";
            about.Text = "About";
            about.ItemLinks.Add(AddItem("cmdResourcesAbout", "About", (s, e) => AboutClicked?.Invoke()));
            about.ItemLinks.Add(AddItem("cmdResourcesActivate", "Activate", (s, e) => ActivateClicked?.Invoke()));
            page.Groups.Add(help);
            page.Groups.Add(about);
            m_ribbon.Pages.Add(page);
            if (select)
            {
                m_ribbon.SelectedPage = page;
            }
        }

        private BarButtonItem AddItem(string name, string caption, ItemClickEventHandler click)
        {
            BarButtonItem item = new BarButtonItem();
            item.Name = name;
            item.Caption = caption;
            item.ItemClick += click;
            m_ribbon.Items.Add(item);
            return item;
        }

        private void OpenUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            try
            {
                Process.Start(url);
            }
            catch (Exception ex) when (ex is System.ComponentModel.Win32Exception || ex is InvalidOperationException)
            {
                Forms.MetroMessage.Info(m_owner, "Open " + url + " in your browser.");
            }
        }

        #endregion
    }
}
