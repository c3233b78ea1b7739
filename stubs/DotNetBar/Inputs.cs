// Stand-in for DevComponents DotNetBar: input controls (CheckBoxX, TextBoxX, ComboBoxEx, Slider, IntegerInput, DateTimeInput, ...) on WinForms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxX : CheckBox
    {
        eCheckBoxStyle checkBoxStyle;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public bool FocusCuesEnabled { get; set; }
        public object CheckValueChecked { get; set; } = "Y";

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = Markup.Strip(value); }
        }

        public object CheckValue
        {
            get { return Checked ? CheckValueChecked : "N"; }
            set { Checked = Equals(value, CheckValueChecked); }
        }

        public eCheckBoxStyle CheckBoxStyle
        {
            get { return checkBoxStyle; }
            set
            {
                checkBoxStyle = value;
                AutoCheck = value != eCheckBoxStyle.RadioButton;
                Invalidate();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            if (checkBoxStyle == eCheckBoxStyle.RadioButton)
            {
                Checked = true;
            }
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (checkBoxStyle == eCheckBoxStyle.RadioButton && Checked && Parent != null)
            {
                foreach (Control sibling in Parent.Controls)
                {
                    if (sibling != this && sibling is CheckBoxX other && other.checkBoxStyle == eCheckBoxStyle.RadioButton)
                    {
                        other.Checked = false;
                    }
                }
            }
            base.OnCheckedChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (checkBoxStyle != eCheckBoxStyle.RadioButton)
            {
                base.OnPaint(e);
                return;
            }
            Size glyph = RadioButtonRenderer.GetGlyphSize(e.Graphics, System.Windows.Forms.VisualStyles.RadioButtonState.UncheckedNormal);
            Rectangle text = new Rectangle(glyph.Width + 4, 0, Width - glyph.Width - 4, Height);
            System.Windows.Forms.VisualStyles.RadioButtonState state = Checked
                ? (Enabled ? System.Windows.Forms.VisualStyles.RadioButtonState.CheckedNormal : System.Windows.Forms.VisualStyles.RadioButtonState.CheckedDisabled)
                : (Enabled ? System.Windows.Forms.VisualStyles.RadioButtonState.UncheckedNormal : System.Windows.Forms.VisualStyles.RadioButtonState.UncheckedDisabled);
            RadioButtonRenderer.DrawParentBackground(e.Graphics, ClientRectangle, this);
            RadioButtonRenderer.DrawRadioButton(e.Graphics, new Point(0, (Height - glyph.Height) / 2), text, Text, Font,
                TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak, Focused, state);
        }
    }

    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
    }

    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }
        public bool FocusCuesEnabled { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                object item = Items[e.Index];
                Rectangle r = e.Bounds;
                if (item is DevComponents.Editors.ComboItem comboItem && comboItem.Image != null)
                {
                    e.Graphics.DrawImage(comboItem.Image, r.X + 1, r.Y + (r.Height - comboItem.Image.Height) / 2, comboItem.Image.Width, comboItem.Image.Height);
                    r.X += comboItem.Image.Width + 4;
                    r.Width -= comboItem.Image.Width + 4;
                }
                TextRenderer.DrawText(e.Graphics, GetItemText(item), e.Font, r, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    public class Slider : Control
    {
        readonly Label label = new Label { Dock = DockStyle.Left, TextAlign = ContentAlignment.MiddleLeft };
        readonly TrackBar track = new TrackBar { Dock = DockStyle.Fill, AutoSize = false, TickStyle = TickStyle.None };

        public Slider()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Controls.Add(track);
            Controls.Add(label);
            track.ValueChanged += (s, e) => ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool FocusCuesEnabled { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool TrackMarker { get; set; }
        public event EventHandler ValueChanged;

        public override string Text
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        public int LabelWidth
        {
            get { return label.Width; }
            set { label.Width = value; }
        }

        public int Value
        {
            get { return track.Value; }
            set { track.Value = Math.Max(track.Minimum, Math.Min(track.Maximum, value)); }
        }

        public int Minimum
        {
            get { return track.Minimum; }
            set { track.Minimum = value; }
        }

        public int Maximum
        {
            get { return track.Maximum; }
            set { track.Maximum = value; }
        }

        public int Step
        {
            get { return track.SmallChange; }
            set { track.SmallChange = value; track.LargeChange = value; }
        }
    }

    public class ProgressBarX : ProgressBar
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool FocusCuesEnabled { get; set; }
        public new eDotNetBarStyle Style { get; set; }

        public eProgressItemType ProgressType
        {
            get { return base.Style == ProgressBarStyle.Marquee ? eProgressItemType.Marquee : eProgressItemType.Standard; }
            set { base.Style = value == eProgressItemType.Marquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous; }
        }
    }

    public class ComboTree : ComboBox
    {
        sealed class Entry
        {
            internal Node Node;
            internal int Level;

            public override string ToString()
            {
                return new string(' ', Level * 4) + Node.Text;
            }
        }

        public ComboTree()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Nodes = new NodeCollection(null, null) { Changed = Rebuild };
        }

        public NodeCollection Nodes { get; }

        public Node SelectedNode
        {
            get { return (SelectedItem as Entry)?.Node; }
            set
            {
                foreach (Entry entry in Items)
                {
                    if (entry.Node == value)
                    {
                        SelectedItem = entry;
                        return;
                    }
                }
                SelectedIndex = -1;
            }
        }

        void Rebuild()
        {
            Node selected = SelectedNode;
            BeginUpdate();
            Items.Clear();
            Add(Nodes, 0);
            EndUpdate();
            SelectedNode = selected;
        }

        void Add(NodeCollection nodes, int level)
        {
            foreach (Node node in nodes)
            {
                Items.Add(new Entry { Node = node, Level = level });
                Add(node.Nodes, level + 1);
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            Node node = SelectedNode;
            if (node != null && !node.Selectable && SelectedIndex + 1 < Items.Count)
            {
                SelectedIndex++;
                return;
            }
            base.OnSelectedIndexChanged(e);
        }
    }
}

namespace DevComponents.Editors
{
    public class ComboItem
    {
        public ComboItem()
        {
        }

        public ComboItem(string text)
        {
            Text = text;
        }

        public string Text { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }

        public override string ToString()
        {
            return Text ?? string.Empty;
        }
    }

    public class VisualControlBase : NumericUpDown
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }

    public class NumericInputBase : VisualControlBase
    {
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public bool ShowUpDown { get; set; }
    }

    public class IntegerInput : NumericInputBase
    {
        public IntegerInput()
        {
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
        }

        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }

        public int MinValue
        {
            get { return (int)Minimum; }
            set { Minimum = value; }
        }

        public int MaxValue
        {
            get { return (int)Maximum; }
            set { Maximum = value; }
        }
    }
}

namespace DevComponents.Editors.DateTimeAdv
{
    public class MonthCalendarItem
    {
        public DateTime[] AnnuallyMarkedDates { get; set; }
        public DateTime[] MarkedDates { get; set; }
        public DateTime[] MonthlyMarkedDates { get; set; }
        public DayOfWeek[] WeeklyMarkedDays { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle CommandsBackgroundStyle { get; } = new ElementStyle();
        public ElementStyle NavigationBackgroundStyle { get; } = new ElementStyle();
        public bool ClearButtonVisible { get; set; }
        public bool TodayButtonVisible { get; set; }
        public DateTime DisplayMonth { get; set; }
        public DayOfWeek FirstDayOfWeek { get; set; }
    }

    public class DateTimeInput : DateTimePicker, ISupportInitialize
    {
        eDateTimePickerFormat format;

        public bool AntiAlias { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonDropDown { get; } = new InputButtonSettings();
        public MonthCalendarItem MonthCalendar { get; } = new MonthCalendarItem();
        public eDotNetBarStyle Style { get; set; }

        public new eDateTimePickerFormat Format
        {
            get { return format; }
            set
            {
                format = value;
                base.Format = DateTimePickerFormat.Custom;
                CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
