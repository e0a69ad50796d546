// Stand-in for the DevExpress UI library (not served by any registry here): the editors of
// DevExpress.XtraEditors, on plain Windows Forms. Only what the program calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, DropDown }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum CheckStyles { Standard = 0 }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
        public new void AddRange(IEnumerable<EditorButton> buttons) { base.AddRange(buttons); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class RadioGroupItem
    {
        public RadioGroupItem() : this(null, "") { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
    }

    public class RadioGroupItemCollection : List<RadioGroupItem>
    {
        public new void AddRange(IEnumerable<RadioGroupItem> items) { base.AddRange(items); }
    }

    public class ComboBoxItemCollection : List<object> { }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get; set; }
        public int MaxLength { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>Makes a control that edits a value with this item's settings.</summary>
        public virtual Control CreateEditor() { return new TextEdit(this as RepositoryItemTextEdit ?? new RepositoryItemTextEdit { MaxLength = MaxLength, ReadOnly = ReadOnly }); }
    }

    public class RepositoryItemTextEdit : RepositoryItem { }

    public class RepositoryItemComboBox : RepositoryItemTextEdit
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public TextEditStyles TextEditStyle { get; set; }
        public event EventHandler SelectedIndexChanged;
        internal void RaiseSelectedIndexChanged(object editor) { SelectedIndexChanged?.Invoke(editor, EventArgs.Empty); }
        public override Control CreateEditor() { return new ComboBoxEdit(this); }
    }

    public class RepositoryItemSpinEdit : RepositoryItemTextEdit
    {
        public decimal MinValue { get; set; }
        /// <summary>
        /// MaxValue starts at 100 in this stub, where NumericUpDown needs a finite range; in
        /// DevExpress both MinValue and MaxValue start at zero, and equal zero limits leave the
        /// value unbounded.
        /// </summary>
        public decimal MaxValue { get; set; } = 100;
        public decimal Increment { get; set; } = 1;
        public bool IsFloatValue { get; set; } = true;
        public override Control CreateEditor()
        {
            // IsFloatValue here fixes the shown decimals at two or none, while in DevExpress it
            // decides whether fractional values are accepted at all.
            return new NumericUpDown { Minimum = MinValue, Maximum = MaxValue, Increment = Increment, DecimalPlaces = IsFloatValue ? 2 : 0 };
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        internal CheckEdit Owner;
        private string caption = "";
        public string Caption { get => caption; set { caption = value; if (Owner != null) Owner.Text = value; } }
        public CheckStyles CheckStyle { get; set; }
        public override Control CreateEditor() { return new CheckBox(); }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public event EventHandler SelectedIndexChanged;
        internal void RaiseSelectedIndexChanged(object editor) { SelectedIndexChanged?.Invoke(editor, EventArgs.Empty); }
        public override Control CreateEditor() { return new RadioGroup(this); }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public event ButtonPressedEventHandler ButtonClick;
        internal void RaiseButtonClick(object editor, EditorButton button) { ButtonClick?.Invoke(editor, new ButtonPressedEventArgs(button)); }
        public override Control CreateEditor() { return new ButtonEdit(this); }
    }

    public class RepositoryItemBreadCrumbEdit : RepositoryItemButtonEdit { }
}

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form { }

    public class BaseEdit
    {
        public object EditValue { get; set; }
        public event EventHandler EditValueChanged;
        internal void RaiseEditValueChanged() { EditValueChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class XtraSaveFileDialog : IDisposable
    {
        public string Title { get; set; }
        public string InitialDirectory { get; set; }
        public string DefaultExt { get; set; }
        public string FileName { get; set; }
        public string Filter { get; set; }

        public DialogResult ShowDialog()
        {
            using (var dialog = new SaveFileDialog { Title = Title, InitialDirectory = InitialDirectory, DefaultExt = DefaultExt, FileName = FileName })
            {
                if (!string.IsNullOrEmpty(Filter)) dialog.Filter = Filter;
                var result = dialog.ShowDialog();
                FileName = dialog.FileName;
                return result;
            }
        }

        public void Dispose() { }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) =>
            {
                if (Appearance.Font != null) Font = Appearance.Font;
                if (Appearance.ForeColor != Color.Empty) ForeColor = Appearance.ForeColor;
            };
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class HyperlinkLabelControl : LabelControl
    {
        public HyperlinkLabelControl() { ForeColor = Color.Blue; Cursor = Cursors.Hand; Font = new Font(Font, FontStyle.Underline); }
    }

    public class SeparatorControl : Control, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height / 2, Width, Height / 2);
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties.Owner = this; }
        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();
        public object EditValue { get => Checked; set => Checked = value is bool b && b; }
    }

    public class TextEdit : TextBox
    {
        private readonly RepositoryItemTextEdit properties;
        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        public TextEdit(RepositoryItemTextEdit properties)
        {
            this.properties = properties;
            if (properties.MaxLength > 0) MaxLength = properties.MaxLength;
            ReadOnly = properties.ReadOnly;
            TextChanged += (s, e) => EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
        public virtual RepositoryItemTextEdit Properties => properties;
        /// <summary>
        /// Setting null reads back as an empty string in this stub, since the value lives in Text;
        /// in DevExpress a null EditValue stays null.
        /// </summary>
        public object EditValue { get => Text; set => Text = value?.ToString() ?? ""; }
        public event EventHandler EditValueChanged;
        protected override void OnEnter(EventArgs e)
        {
            ReadOnly = properties.ReadOnly;
            if (properties.MaxLength > 0) MaxLength = properties.MaxLength;
            base.OnEnter(e);
        }
    }

    public class ButtonEdit : TextEdit
    {
        private readonly RepositoryItemButtonEdit buttonProperties;
        public ButtonEdit() : this(new RepositoryItemButtonEdit()) { }
        public ButtonEdit(RepositoryItemButtonEdit properties) : base(properties)
        {
            buttonProperties = properties;
            // Only one button is drawn, whatever Properties.Buttons holds, and a click reports the
            // first entry, or a new Ellipsis button when the list is empty; DevExpress draws a
            // button for each entry and reports the one pressed.
            var button = new Button { Text = "...", Dock = DockStyle.Right, Width = 24, Cursor = Cursors.Default };
            button.Click += (s, e) =>
                buttonProperties.RaiseButtonClick(this, buttonProperties.Buttons.Count > 0 ? buttonProperties.Buttons[0] : new EditorButton());
            Controls.Add(button);
        }
        public new RepositoryItemButtonEdit Properties => buttonProperties;
        public event ButtonPressedEventHandler ButtonClick
        {
            add => buttonProperties.ButtonClick += value;
            remove => buttonProperties.ButtonClick -= value;
        }
    }

    public class ComboBoxEdit : ComboBox
    {
        private readonly RepositoryItemComboBox properties;
        public ComboBoxEdit(RepositoryItemComboBox properties)
        {
            this.properties = properties;
            // DisableTextEditor and HideTextEditor both give a list-only drop-down here; in
            // DevExpress HideTextEditor hides the text box and shows only the buttons.
            DropDownStyle = properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            // The items are copied once, when the editor is made, so items added to the repository
            // item later never appear; a DevExpress combo box lists its Properties.Items as they
            // stand.
            foreach (var item in properties.Items) Items.Add(item);
        }
        public bool Loading { get; set; }
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!Loading) properties.RaiseSelectedIndexChanged(this);
        }
    }

    /// <summary>A row of radio buttons, one per item; EditValue is the chosen item's value.</summary>
    public class RadioGroup : FlowLayoutPanel
    {
        private readonly RepositoryItemRadioGroup properties;
        private int selectedIndex = -1;
        public RadioGroup() : this(new RepositoryItemRadioGroup()) { }
        public RadioGroup(RepositoryItemRadioGroup properties)
        {
            this.properties = properties;
            WrapContents = false;
            AutoSize = true;
            // The radio buttons are built once from the items present now, so later changes to
            // Properties.Items are not shown, unlike DevExpress, which redraws the group when its
            // items change.
            for (int i = 0; i < properties.Items.Count; i++)
            {
                int index = i;
                var radio = new RadioButton { Text = properties.Items[i].Description, AutoSize = true };
                radio.CheckedChanged += (s, e) => { if (radio.Checked) SelectedIndex = index; };
                Controls.Add(radio);
            }
        }
        public RepositoryItemRadioGroup Properties => properties;
        public int SelectedIndex
        {
            get => selectedIndex;
            set
            {
                if (selectedIndex == value) return;
                selectedIndex = value;
                for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == value;
                properties.RaiseSelectedIndexChanged(this);
            }
        }
        public object EditValue
        {
            get => selectedIndex >= 0 ? properties.Items[selectedIndex].Value : null;
            set => SelectedIndex = properties.Items.FindIndex(i => Equals(i.Value, value));
        }
    }
}
