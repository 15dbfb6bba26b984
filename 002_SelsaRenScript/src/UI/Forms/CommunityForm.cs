/*
 * A notice dialog that shows an edition title and a message in which two phrases become clickable
 * links. Callers fill the texts with NoticeContent or VersionNoticeContent before the form loads.
 * The Load handler then places the links by searching the current message text. The LinkClicked
 * handler opens the address matching the clicked link's name.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using SelsaRen.Script.Properties;

namespace SelsaRen.Script.UI.Forms
{
    /// <summary>
    /// Form used when user use Community edtion, to show which build is being used and link to order licence etc.
    /// </summary>
    public class CommunityForm : SelsaRen.Common.Metro.MetroForm
    {
        /// <summary>
        /// The link to features
        /// </summary>
        private const string LINK_TO_FEATURES = "http://www.vendor.example/sql_tools_script.aspx";

        /// <summary>
        /// The link to order now
        /// </summary>
        private const string LINK_TO_ORDER_NOW = "http://www.vendor.example/buy_sql_tools.aspx?Product=script";

        /// <summary>
        /// Holds designer components for disposal. It is disposed in Dispose if it was ever
        /// created.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnClose;
        private TableLayoutPanel tlpMainContent;
        private Label lblTitle;
        private LinkLabel lblNoticeContent;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunityForm"/> class.
        /// </summary>
        public CommunityForm()
        {
            InitializeComponent();

            //set default position
            StartPosition = FormStartPosition.CenterScreen;            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunityForm"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public CommunityForm(Form owner)
        {
            InitializeComponent();

            // Sets Parent to the given owner form, and the form is centred over that parent.
            Parent = owner;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// The window caption and the title label both come from formatted resource strings built
        /// from noticeTitle. The body is shown exactly as passed in.
        /// </summary>
        public void NoticeContent(string noticeTitle, string noticeContent)
        {
            Text = String.Format(GuiStrings.NoticeTitleEdition, noticeTitle);
            lblTitle.Text = String.Format(GuiStrings.NoticeSubTitleEdition, noticeTitle);
            lblNoticeContent.Text = noticeContent;
        }

        /// <summary>
        /// Sets the caption to the edition name plus " edition" and fills the body from a resource
        /// string.
        /// </summary>
        public void VersionNoticeContent(string noticeEdition)
        {
            Text = noticeEdition + " edition";
            lblTitle.Text = String.Format(GuiStrings.NoticeSubTitleEdition, noticeEdition);
            lblNoticeContent.Text = GuiStrings.NoticeContentEdition;
            btnClose.Text = "Close";
        }

        /// <summary>
        /// Handles the Load event of the LinkLabelForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void LinkLabelForm_Load(object sender, EventArgs e)
        {
            // Link ranges come from the text present when the form loads, so the message must be
            // set before then. The lengths 12 and 19 are the character counts of "the features"
            // and "order one right now", so each link covers exactly its phrase.
            LinkLabel.Link firstLink = new LinkLabel.Link(lblNoticeContent.Text.IndexOf("the features"), 12);
            LinkLabel.Link secondLink = new LinkLabel.Link(lblNoticeContent.Text.IndexOf("order one right now"), 19);

            // These names are what linkFeatures_LinkClicked switches on to choose the address to
            // open.
            firstLink.Name = "features";
            secondLink.Name = "order";

            lblNoticeContent.Links.Add(firstLink);
            lblNoticeContent.Links.Add(secondLink);
        }

        /// <summary>
        /// Handles the LinkClicked event of the linkFeatures control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void linkFeatures_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start with an address opens it with the system's default handler. A link
            // with any other name is ignored.
            switch (e.Link.Name)
            {
                case "features":
                    Process.Start(LINK_TO_FEATURES);
                    break;
                
                case "order":
                    Process.Start(LINK_TO_ORDER_NOW);
                    break;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnClose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnClose_Click_1(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Form"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only during an explicit dispose, then lets the base
            // form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMainContent = new System.Windows.Forms.TableLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblNoticeContent = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.usrBottomBar.SuspendLayout();
            this.tlpMainContent.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // usrBottomBar
            // 
            this.usrBottomBar.Controls.Add(this.tableLayoutPanel1);
            this.usrBottomBar.Location = new System.Drawing.Point(1, 156);
            this.usrBottomBar.Size = new System.Drawing.Size(647, 41);
            // 
            // tlpMainContent
            // 
            this.tlpMainContent.ColumnCount = 1;
            this.tlpMainContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMainContent.Controls.Add(this.lblTitle, 0, 0);
            this.tlpMainContent.Controls.Add(this.lblNoticeContent, 0, 4);
            this.tlpMainContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMainContent.Location = new System.Drawing.Point(1, 48);
            this.tlpMainContent.Name = "tlpMainContent";
            this.tlpMainContent.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.tlpMainContent.RowCount = 5;
            this.tlpMainContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tlpMainContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMainContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlpMainContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMainContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMainContent.Size = new System.Drawing.Size(647, 108);
            this.tlpMainContent.TabIndex = 4;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.tlpMainContent.SetColumnSpan(this.lblTitle, 2);
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.lblTitle.Location = new System.Drawing.Point(13, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(398, 21);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "You are using the Community edition of SelsaRen Script";
            // 
            // lblNoticeContent
            // 
            this.lblNoticeContent.AutoSize = true;
            this.lblNoticeContent.BackColor = System.Drawing.Color.Transparent;
            this.lblNoticeContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.lblNoticeContent.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154)))));
            this.lblNoticeContent.Location = new System.Drawing.Point(13, 42);
            this.lblNoticeContent.Name = "lblNoticeContent";
            this.lblNoticeContent.Size = new System.Drawing.Size(61, 13);
            this.lblNoticeContent.TabIndex = 2;
            this.lblNoticeContent.TabStop = true;
            this.lblNoticeContent.Text = "notice line";
            this.lblNoticeContent.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkFeatures_LinkClicked);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.btnClose, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(10, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(627, 31);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.White;
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(171)))), ((int)(((byte)(171)))));
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.btnClose.Location = new System.Drawing.Point(549, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click_1);
            // 
            // CommunityForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(649, 198);
            this.Controls.Add(this.tlpMainContent);
            this.Name = "CommunityForm";
            this.Text = "SelsaRen Script Community edition notice";
            this.Load += new System.EventHandler(this.LinkLabelForm_Load);
            this.Controls.SetChildIndex(this.usrBottomBar, 0);
            this.Controls.SetChildIndex(this.tlpMainContent, 0);
            this.usrBottomBar.ResumeLayout(false);
            this.tlpMainContent.ResumeLayout(false);
            this.tlpMainContent.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
