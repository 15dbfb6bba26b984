/*
 * Base options page that copies a ProjectOptions object into controls and back through the
 * LoadOptionsTemplate and SaveOptionsTemplate hooks that subclasses override. LoadOption raises
 * loadingState while the hook runs, so change handlers that call SaveOption during population do
 * nothing.
 */
using System;
using System.Windows.Forms;
using SelsaRen.Script.CoreProject;

namespace SelsaRen.Script.UI.Controls
{
	internal partial class AxManageOptions : axOption
	{
		protected bool loadingState = false;
		protected SelsaRen.Script.CoreProject.ProjectOptions opts;

		public AxManageOptions()
			: base()
		{
		}

		public virtual string MainHeader
		{
			get { return SelsaRen.Script.Properties.strings.WizScrModulesH1; }
		}

		public virtual string ChildHeader
		{
			get { return SelsaRen.Script.Properties.strings.WizScrModulesH2; }
		}

		public virtual string HelpTopicName
		{
			get { return null; }
		}

		public void LoadOption(ProjectOptions options)
		{
			try
			{
				loadingState = true;

				opts = options;

				if (opts != null)
				{
					LoadOptionsTemplate();
				}
			}
			finally
			{
				loadingState = false;
			}
		}

		public void SaveOption(ProjectOptions opts, bool preserveOpts)
		{
			// The previous target is kept so that, unless preserveOpts is set, a save into another
			// options object leaves this page pointing at its old one.
			ProjectOptions tmpOpts = this.opts;

			if (opts != null)
			{
				this.opts = opts;
			}

			if (this.opts != null && !loadingState)
			{
				SaveOptionsTemplate();
				LoadOption(opts);
			}

			if (!preserveOpts)
			{
				this.opts = tmpOpts;
			}
		}

		protected virtual void InterfaceChanged(object sender, EventArgs e)
		{
			// Passing null saves into the current opts; the reload then stores null, which the
			// restore of tmpOpts undoes.
			SaveOption(null, false);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		public virtual void ActivateOptionPage()
		{
			if (opts != null)
			{
				LoadOptionsTemplate();
			}
		}

		public virtual void DeactivateOptionPage()
		{
		}

		protected virtual void LoadOptionsTemplate()
		{
		}

		protected virtual void SaveOptionsTemplate()
		{
		}
	}
}
