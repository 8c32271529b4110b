/*
 * Provides a combo-box cell that hides by emptying its item list and clearing its value, while
 * keeping both so ShowItems can restore them. Value and Visible are shadowed with new, so only
 * callers holding an ExtComboBoxCell reference see the remembered value while it is hidden.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace ICU.Nexedge
{
    public class ExtComboBoxCell : DataGridViewComboBoxCell
    {
        private ArrayList tempList = new ArrayList();
        private object lastValue = null;
        private bool visible = true;

        public ExtComboBoxCell()
        {
            // Nothing is drawn as the drop-down button.
            this.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
        }

        public new object Value
        {
            get
            {
                if (visible)
                {
                    return base.Value;
                }
                else
                {
                    return lastValue;
                }
            }
            set
            {
                if (visible)
                {
                    base.Value = value;
                }

                // While hidden, a write is kept only in lastValue and applied by ShowItems.
                lastValue = value;
            }
        }

        public new bool Visible
        {
            get { return visible; }
            set
            {
                if (value)
                    ShowItems();
                else
                    HideItems();
            }
        }

        /// <summary>
        /// Does nothing when already hidden, so a second call cannot overwrite the saved items with
        /// the empty list.
        /// </summary>
        public void HideItems()
        {
            if (visible)
            {
                visible = false;
                tempList = new ArrayList(this.Items);
                lastValue = base.Value;
                this.Items.Clear();
                base.Value = null;
            }
        }

        public void ShowItems()
        {
            if (!visible)
            {
                visible = true;
                

                // When the cell was hidden with no items, nothing is restored and the base value
                // stays null, though lastValue still holds the last write.
                if (tempList.Count > 0)
                {
                    this.Items.Clear();
                    foreach (Object obj in tempList)
                    {
                        this.Items.Add(obj);
                    }

                    base.Value = lastValue;
                }
            }
        }
    }
}
