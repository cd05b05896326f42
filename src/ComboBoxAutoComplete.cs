using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace outlook2jira
{
    /// <summary>
    /// A ComboBox that shows, while the user types, a list of the items whose text matches what is
    /// typed. Picking one from the list selects that item.
    /// </summary>
    public class ComboBoxAutoComplete : ComboBox
    {
        private readonly ListBox _suggestBox = new ListBox { Visible = false, IntegralHeight = false };
        private List<string> _itemTexts = new List<string>();

        public ComboBoxAutoComplete()
        {
            _suggestBox.Click += (s, e) => SelectSuggestion();
            _suggestBox.KeyDown += SuggestBox_KeyDown;
        }

        /// <summary>
        /// (item text, typed text) → shown; when null: contains, ignoring case.
        /// </summary>
        public Func<string, string, bool> FilterRule { get; set; }

        /// <summary>
        /// Maps the bound items to their texts; when null: the items' displayed texts.
        /// </summary>
        public Func<ICollection, IEnumerable<string>> PropertySelector { get; set; }

        public int SuggestBoxHeight { get; set; } = 100;

        /// <summary>
        /// The sort key of a shown text; when null: alphabetical.
        /// </summary>
        public Func<string, string> SuggestListOrderRule { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!Focused || DroppedDown)
            {
                return;
            }
            _itemTexts = (PropertySelector != null ? PropertySelector(Items) : Items.Cast<object>().Select(GetItemText)).ToList();
            Func<string, string, bool> filter = FilterRule ?? ((item, typed) => item.IndexOf(typed, StringComparison.OrdinalIgnoreCase) >= 0);
            string[] suggestions = _itemTexts.Where(x => filter(x, Text)).OrderBy(SuggestListOrderRule ?? (x => x)).ToArray();
            if (string.IsNullOrEmpty(Text) || suggestions.Length == 0 || FindForm() == null)
            {
                _suggestBox.Visible = false;
                return;
            }
            Form form = FindForm();
            if (_suggestBox.Parent != form)
            {
                form.Controls.Add(_suggestBox);
            }
            _suggestBox.DataSource = suggestions;
            _suggestBox.Bounds = new Rectangle(form.PointToClient(Parent.PointToScreen(new Point(Left, Bottom))), new Size(Width, SuggestBoxHeight));
            _suggestBox.BringToFront();
            _suggestBox.Visible = true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (_suggestBox.Visible && e.KeyCode == Keys.Down)
            {
                _suggestBox.Focus();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                _suggestBox.Visible = false;
            }
            base.OnKeyDown(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            if (!_suggestBox.Focused)
            {
                _suggestBox.Visible = false;
            }
            base.OnLostFocus(e);
        }

        private void SuggestBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SelectSuggestion();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                _suggestBox.Visible = false;
                Focus();
            }
        }

        private void SelectSuggestion()
        {
            if (_suggestBox.SelectedItem is string text)
            {
                _suggestBox.Visible = false;
                SelectedIndex = _itemTexts.IndexOf(text);
                Focus();
            }
        }
    }
}
