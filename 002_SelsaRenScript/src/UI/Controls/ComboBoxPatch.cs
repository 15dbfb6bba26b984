/*
 * Covers a Janus UIComboBox in combo style with a GridEX EditBox that has a drop button, so text
 * is typed in the edit box and the list opens only on demand. The constructor places the edit box
 * over the combo, hides the combo and wires the handlers. Position and size flow from the edit box
 * to the combo. The drop button shows the combo and opens its list, and closing the list hides the
 * combo again. Text is copied in both directions, and arrow and page keys in the edit box move the
 * combo's selection.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.UI;
using Janus.Windows.GridEX;

namespace SelsaRen.Script.UI.Controls
{
    sealed class ComboBoxPatch
    {
        private readonly UIComboBox comboBox;
        private readonly EditBox editBox;

        /// <summary>
        /// Other combo styles return at once, leaving both fields null and attaching no handlers,
        /// so such a combo works unchanged.
        /// </summary>
        public ComboBoxPatch(UIComboBox cmb)
        {
            if (cmb.ComboStyle != Janus.Windows.EditControls.ComboStyle.Combo) return;

            comboBox = cmb;
            editBox = new EditBox();
            // The edit box takes the combo's parent, anchor, location, size and tab index, so it
            // occupies the same place and the same tab slot.
            cmb.Parent.Controls.Add(editBox);

            editBox.Anchor = comboBox.Anchor;
            editBox.AutoScrollMargin = new Size(0, 0);
            editBox.AutoScrollMinSize = new Size(0, 0);
            editBox.ButtonStyle = EditButtonStyle.ComboDrop;
            editBox.Parent = cmb.Parent;
            editBox.Location = comboBox.Location;
            // For a combo named cboType, the edit box is named cboTypeeditBox.
            editBox.Name = cmb.Name + "editBox";
            editBox.Size = comboBox.Size;
            editBox.TabIndex = comboBox.TabIndex;

            // alignment
            switch (comboBox.TextAlignment)
            {
                // Each alignment maps to the value of the same name in the GridEX enum. Any other
                // value leaves the edit box's default alignment.
                case Janus.Windows.EditControls.TextAlignment.Center:
                    editBox.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
                    break;
                case Janus.Windows.EditControls.TextAlignment.Far:
                    editBox.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
                    break;
                case Janus.Windows.EditControls.TextAlignment.Near:
                    editBox.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
                    break;
                case Janus.Windows.EditControls.TextAlignment.Justify:
                    editBox.TextAlignment = Janus.Windows.GridEX.TextAlignment.Justify;
                    break;
                default:
                    break;
            }

            editBox.ButtonClick += editBox_ButtonClick;
            editBox.LocationChanged += editBox_LocationChanged;
            editBox.TextChanged += editBox_TextChanged;
            editBox.SizeChanged += editBox_SizeChanged;
            editBox.Enter += editBox_Enter;
            editBox.Leave += editBox_Leave;
            editBox.KeyDown += editBox_KeyDown;
            comboBox.Closed += comboBox_Closed;
            comboBox.TextChanged += comboBox_TextChanged;
            

            // The edit box is shown only after every handler is attached. The combo stays hidden
            // until the drop button is clicked.
            editBox.Visible = true;
            comboBox.Visible = false;
            UpdateVisualStyle();
        }

        #region Eventhandlers

        /// <summary>
        /// Office2010 on the combo maps to Office2007 on the edit box; any other combo style gives
        /// Office2003.
        /// </summary>
        private void UpdateVisualStyle()
        {
            if (comboBox != null)
            {
                Janus.Windows.UI.VisualStyle certStyle = comboBox.VisualStyle;

                if (certStyle == Janus.Windows.UI.VisualStyle.Office2010)
                {
                    editBox.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
                }
                else
                {
                    editBox.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
                }
            }
        }

        /// <summary>
        /// Only keys pressed without modifiers are handled. Up moves back one item, and from index
        /// 0 or -1 (no selection) it sets 0. Down moves forward unless already on the last item:
        /// with 5 items, index 4 stays 4 and -1 becomes 0. PageUp and PageDown jump to the first
        /// and last item. These four keys are marked handled even when the list is empty.
        /// </summary>
        private void editBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.None)
            {
                switch (e.KeyData)
                {
                    case Keys.Right:

                        break;
                    case Keys.Up:
                        if (comboBox.Items.Count > 0)
                        {
                            if (comboBox.SelectedIndex > 0)
                            {
                                comboBox.SelectedIndex = comboBox.SelectedIndex - 1;
                            }
                            else
                            {
                                comboBox.SelectedIndex = 0;
                            }
                        }
                        e.Handled = true;
                        break;
                    case Keys.Down:
                        if (comboBox.Items.Count > 0 && comboBox.SelectedIndex < (comboBox.Items.Count - 1))
                        {
                            comboBox.SelectedIndex = comboBox.SelectedIndex + 1;
                        }
                        e.Handled = true;
                        break;
                    case Keys.PageUp:
                        if (comboBox.Items.Count > 0)
                        {
                            comboBox.SelectedIndex = 0;
                        }
                        e.Handled = true;
                        break;
                    case Keys.PageDown:
                        if (comboBox.Items.Count > 0)
                        {
                            comboBox.SelectedIndex = comboBox.Items.Count - 1;
                        }
                        e.Handled = true;
                        break;
                    default:
                        break;
                }
            }

        }

        /// <summary>
        /// Entering selects the whole text; leaving collapses the selection to the start so no
        /// highlighted text remains.
        /// </summary>
        private void editBox_Enter(object sender, EventArgs e)
        {
            editBox.SelectAll();
        }

        private void editBox_Leave(object sender, EventArgs e)
        {
            editBox.SelectionStart = 0;
            editBox.SelectionLength = 0;
        }

        /// <summary>
        /// This sync is one-way. Moving or resizing the edit box drags the hidden combo along so
        /// its list opens in the right place, but changes to the combo are not copied back.
        /// </summary>
        private void editBox_LocationChanged(object sender, EventArgs e)
        {
            comboBox.Location = editBox.Location;
        }

        private void editBox_SizeChanged(object sender, EventArgs e)
        {
            comboBox.Size = editBox.Size;
        }

        /// <summary>
        /// Brings the edit box to the front, shows the combo and opens its list with focus;
        /// comboBox_Closed reverses this.
        /// </summary>
        private void editBox_ButtonClick(object sender, EventArgs e)
        {
            editBox.BringToFront();
            comboBox.Visible = true;
            comboBox.DroppedDown = true;
            comboBox.Focus();
        }

        /// <summary>
        /// The opposite handler is detached during the copy so the two TextChanged events cannot
        /// keep triggering each other. The finally block reattaches it even if the assignment
        /// throws.
        /// </summary>
        private void editBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                comboBox.TextChanged -= comboBox_TextChanged;
                comboBox.Text = editBox.Text;
            }
            finally
            {
                comboBox.TextChanged += comboBox_TextChanged;
            }
        }

        private void comboBox_Closed(object sender, EventArgs e)
        {
            editBox.Visible = true;
            comboBox.Visible = false;
            editBox.Focus();
        }

        /// <summary>
        /// Mirror of editBox_TextChanged: copies the combo's text, such as an item picked from the
        /// list, into the edit box.
        /// </summary>
        private void comboBox_TextChanged(object sender, EventArgs e)
        {
            if (sender != editBox)
            {
                try
                {
                    editBox.TextChanged -= editBox_TextChanged;
                    editBox.Text = comboBox.Text;
                }
                finally
                {
                    editBox.TextChanged += editBox_TextChanged;
                }

            }
        }
        #endregion

    }
}
