/*
 * A user control that wraps one owner-drawn, drop-down-list ComboBox whose entries are
 * IconComboBoxItem objects, each painted with an optional icon, a left margin, text with an
 * optional bold range and an optional gray subtext line. Callers fill the inner combo through the
 * shared Items collection. Selection is read or set by value or by text, and the setters pick the
 * first matching entry. The inner combo's MeasureItem sizes each entry, DrawItem paints it, and
 * SelectedIndexChanged is forwarded as the control's SelectionChanged event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EmailAndParser.Main
{
    public class IconComboBox : UserControl
    {
        private IContainer components;
        private ComboBox comboBox;

        public delegate void SelectionChangedHandler();

        /// <summary>
        /// Set in the constructor to the inner combo's own collection, so entries added here show
        /// in the drop-down; the selection setters cast every entry to IconComboBoxItem, so only
        /// that type belongs here.
        /// </summary>
        public ComboBox.ObjectCollection Items;

        public IconComboBox()
        {
            InitializeComponent();
            Items = comboBox.Items;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #region "Component Designer generated code"

        private void InitializeComponent()
        {
            comboBox = new ComboBox();
            SuspendLayout();
            //'comboBox
            comboBox.Dock = DockStyle.Fill;
            comboBox.DrawMode = DrawMode.OwnerDrawVariable;
            comboBox.DropDownHeight = 250;
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.FormattingEnabled = true;
            comboBox.IntegralHeight = false;
            comboBox.ItemHeight = 17;
            comboBox.Location = new Point(0, 0);
            comboBox.Name = "comboBox";
            comboBox.Size = new Size(209, 23);
            comboBox.TabIndex = 0;
            comboBox.DrawItem += comboBox_DrawItem;
            comboBox.MeasureItem += comboBox_MeasureItem;
            comboBox.SelectedIndexChanged += comboBox_SelectedIndexChanged;
            //'BeautyComboBox
            AutoScaleDimensions = new SizeF(6.0F, 13.0F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(comboBox);
            Name = "BeautyComboBox";
            Size = new Size(209, 24);
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Both bold fields at 0 mean no bold part; otherwise DrawItem splits text with Substring,
        /// so the range must lie inside text. For example, "Inbox (3)" with start 7 and length 1
        /// draws "Inbox (" normal, "3" bold and ")" normal.
        /// </summary>
        public class IconComboBoxItem
        {
            public string text = "";
            public int text_range_bold_start;
            public int text_range_bold_length;
            public string subtext = "";
            public int value;
            public int margin_left;
            public Image icon_16x16;
        }

        [Description("Fires when the selection has changed.")]
        [Category("Action")]
        public event SelectionChangedHandler SelectionChanged;

        public void Clear()
        {
            comboBox.Items.Clear();
        }

        public int SelectedValue
        {
            // Returns 0 when nothing is selected, so an entry whose value is 0 reads the same as
            // no selection.
            get
            {
                if (comboBox.SelectedItem != null)
                    return (comboBox.SelectedItem as IconComboBoxItem).value;
                return 0;
            }
            set
            {
                // Scans entries in order and stops at the first match; if nothing matches, the
                // selection stays as it was and no event fires.
                foreach (IconComboBoxItem item in comboBox.Items)
                    if (item.value == value)
                    {
                        bool already_selected = comboBox.SelectedItem == item;
                        comboBox.SelectedItem = item;
                        // Calling the handler directly makes SelectionChanged fire even when this
                        // entry was already selected; a new selection fires it through the inner combo.
                        if (already_selected) comboBox_SelectedIndexChanged(null, null);
                        break;
                    }
            }
        }

        public string SelectedText
        {
            get
            {
                if (comboBox.SelectedItem != null)
                    return (comboBox.SelectedItem as IconComboBoxItem).text;
                return "";
            }
            set
            {
                // An empty string leaves the selection unchanged; matching is an exact,
                // case-sensitive comparison of text.
                if (value.Length == 0) return;
                foreach (IconComboBoxItem item in comboBox.Items)
                    if (item.text.Equals(value))
                    {
                        bool already_selected = comboBox.SelectedItem == item;
                        comboBox.SelectedItem = item;
                        if (already_selected) comboBox_SelectedIndexChanged(null, null);
                        break;
                    }
            }
        }

        public IconComboBoxItem SelectedItem
        {
            get
            {
                if (comboBox.SelectedItem != null)
                    return comboBox.SelectedItem as IconComboBoxItem;
                return null;
            }
        }

        private void comboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // An index of -1 means there is no entry to paint, so nothing is drawn.
            if (e.Index == -1) return;
            if (!comboBox.Enabled) return;
            var item = comboBox.Items[e.Index] as IconComboBoxItem;
            int margin_left;
            // The margin_left is useless in editing mode
            if ((e.State & DrawItemState.ComboBoxEdit) == DrawItemState.ComboBoxEdit)
                margin_left = 0;
            else
                margin_left = item.margin_left;

            string normalText, boldText, behindText;
            if (item.text_range_bold_start == 0 && item.text_range_bold_length == 0)
            {
                normalText = item.text;
                boldText = "";
                behindText = "";
            }
            else
            {
                normalText = item.text.Substring(0, item.text_range_bold_start);
                boldText = item.text.Substring(item.text_range_bold_start, item.text_range_bold_length);
                behindText = item.text.Substring(item.text_range_bold_start + item.text_range_bold_length, item.text.Length - item.text_range_bold_start - item.text_range_bold_length);
            }

            // A bold copy of the combo's font is made on each paint and disposed at the end of the
            // method.
            var font = new Font(comboBox.Font, FontStyle.Bold);
            SizeF sNormalText = e.Graphics.MeasureString(normalText, comboBox.Font);
            SizeF sBoldText = e.Graphics.MeasureString(boldText, font);
            SizeF sBehindText = e.Graphics.MeasureString(behindText, comboBox.Font);
            int imageWidth;
            if (item.icon_16x16 == null)
                imageWidth = 0;
            else
                imageWidth = item.icon_16x16.Width;
            // Each run of text starts where the previous one ends. With margin 10 and a 16px icon,
            // normal text starts at x 31; if it measures 40.6 wide, ToSize truncates that to 40
            // and the bold run starts at 71.
            int normalTextBeginPointX = margin_left + imageWidth + 5;
            int boldTextBeginPointX = normalTextBeginPointX + sNormalText.ToSize().Width;
            int behindTextBeginPointX = boldTextBeginPointX + sBoldText.ToSize().Width;
            // Without the focus state, the entry gets the combo's back color and black text; with
            // it, the menu highlight color and white text. Subtext stays gray in both cases, and
            // the icon is drawn last at the left margin.
            if ((e.State & DrawItemState.Focus) == 0)
            {
                using (var back_brush = new SolidBrush(comboBox.BackColor)) e.Graphics.FillRectangle(back_brush, e.Bounds);
                // Main text is drawn 2px below the entry's top, and subtext 18px below it, which
                // is the offset MeasureItem reserves room for.
                e.Graphics.DrawString(normalText, comboBox.Font, Brushes.Black, new Point(normalTextBeginPointX, e.Bounds.Y + 2));
                e.Graphics.DrawString(boldText, font, Brushes.Black, new Point(boldTextBeginPointX, e.Bounds.Y + 2));
                e.Graphics.DrawString(behindText, comboBox.Font, Brushes.Black, new Point(behindTextBeginPointX, e.Bounds.Y + 2));
                if (item.subtext.Length > 0)
                    e.Graphics.DrawString(item.subtext, comboBox.Font, Brushes.Gray, new Point(imageWidth + 5 + margin_left, e.Bounds.Y + 18));
                if (item.icon_16x16 != null)
                    e.Graphics.DrawImage(
                        item.icon_16x16, new Point(e.Bounds.X + margin_left, e.Bounds.Y));
            }
            else
            {
                using (var back_brush = new SolidBrush(SystemColors.MenuHighlight)) e.Graphics.FillRectangle(back_brush, e.Bounds);
                e.Graphics.DrawString(normalText, comboBox.Font, Brushes.White, new Point(normalTextBeginPointX, e.Bounds.Y + 2));
                e.Graphics.DrawString(boldText, font, Brushes.White, new Point(boldTextBeginPointX, e.Bounds.Y + 2));
                e.Graphics.DrawString(behindText, comboBox.Font, Brushes.White, new Point(behindTextBeginPointX, e.Bounds.Y + 2));
                if (item.subtext.Length > 0)
                    e.Graphics.DrawString(item.subtext, comboBox.Font, Brushes.Gray, new Point(imageWidth + 5 + margin_left, e.Bounds.Y + 18));
                if (item.icon_16x16 != null)
                    e.Graphics.DrawImage(
                        item.icon_16x16, new Point(e.Bounds.X + margin_left, e.Bounds.Y));
            }
            font.Dispose();
        }

        private void comboBox_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            // The width is always the control's width, with or without subtext. An entry with
            // subtext is tall enough for the subtext drawn 18px down; otherwise the height is left
            // as the event supplies it.
            var item = comboBox.Items[e.Index] as IconComboBoxItem;
            if (item != null)
                if (item.subtext.Length > 0)
                {
                    e.ItemWidth = comboBox.Width;
                    e.ItemHeight = 18 + comboBox.Font.Height;
                    return;
                }
            e.ItemWidth = comboBox.Width;
        }

        /// <summary>
        /// Raises SelectionChanged with no arguments only when a handler is attached; the selection
        /// setters call this directly with null sender and args, which it ignores.
        /// </summary>
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectionChanged != null)
                SelectionChanged();
        }
    }
}
