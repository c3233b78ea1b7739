// Stand-in for DevComponents DotNetBar: items (ButtonItem, ItemContainer, ...) shown as ToolStrip items, and the bars that host them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SubItemsCollection : Collection<BaseItem>
    {
        readonly BaseItem owner;
        internal Action Changed;
        internal Action<BaseItem> ItemClicked;

        internal SubItemsCollection(BaseItem owner)
        {
            this.owner = owner;
        }

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            item.Owner?.Remove(item);
            base.InsertItem(index, item);
            item.Owner = this;
            item.Parent = owner;
            RaiseChanged();
        }

        protected override void RemoveItem(int index)
        {
            BaseItem item = this[index];
            base.RemoveItem(index);
            item.Owner = null;
            item.Parent = null;
            RaiseChanged();
        }

        protected override void ClearItems()
        {
            foreach (BaseItem item in this)
            {
                item.Owner = null;
                item.Parent = null;
            }
            base.ClearItems();
            RaiseChanged();
        }

        protected override void SetItem(int index, BaseItem item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }

        internal void RaiseChanged()
        {
            if (owner != null)
            {
                owner.OnSubItemsChanged();
            }
            Changed?.Invoke();
        }
    }

    public class BaseItem : Component
    {
        readonly List<ToolStripItem> views = new List<ToolStripItem>();
        string text;
        string tooltip;
        bool enabled = true;
        bool visible = true;
        internal SubItemsCollection Owner;

        public BaseItem()
        {
            SubItems = new SubItemsCollection(this);
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        public bool BeginGroup { get; set; }
        public bool GlobalItem { get; set; }
        internal BaseItem Parent;
        public SubItemsCollection SubItems { get; }
        public event EventHandler Click;

        public virtual string Text
        {
            get { return text; }
            set { text = value; RefreshViews(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; RefreshViews(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; RefreshViews(); }
        }

        public string Tooltip
        {
            get { return tooltip; }
            set { tooltip = value; RefreshViews(); }
        }

        internal void RaiseClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            Owner?.ItemClicked?.Invoke(this);
        }

        internal virtual void OnViewClick()
        {
            RaiseClick();
        }

        internal IEnumerable<ToolStripItem> Views
        {
            get
            {
                views.RemoveAll(v => v.IsDisposed);
                return views.ToArray();
            }
        }

        internal void AddViews(ToolStripItemCollection target, bool menu)
        {
            if (BeginGroup && target.Count > 0)
            {
                target.Add(new ToolStripSeparator());
            }
            AddOwnViews(target, menu);
        }

        internal virtual void AddOwnViews(ToolStripItemCollection target, bool menu)
        {
            ToolStripItem view = CreateView(menu);
            views.Add(view);
            if (view is ToolStripSplitButton split)
            {
                split.ButtonClick += (s, e) => OnViewClick();
            }
            else
            {
                view.Click += (s, e) => OnViewClick();
            }
            if (view is ToolStripDropDownItem dropDown)
            {
                FillDropDown(dropDown);
            }
            UpdateView(view);
            target.Add(view);
        }

        internal virtual ToolStripItem CreateView(bool menu)
        {
            return menu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
        }

        internal virtual void UpdateView(ToolStripItem view)
        {
            view.Text = Markup.Strip(text);
            view.Enabled = enabled;
            view.Available = visible;
            view.ToolTipText = tooltip;
        }

        internal void RefreshViews()
        {
            foreach (ToolStripItem view in Views)
            {
                UpdateView(view);
            }
        }

        internal virtual void OnSubItemsChanged()
        {
            foreach (ToolStripItem view in Views)
            {
                if (view is ToolStripDropDownItem dropDown)
                {
                    FillDropDown(dropDown);
                }
                else
                {
                    Owner?.RaiseChanged();
                    return;
                }
            }
        }

        internal void FillDropDown(ToolStripDropDownItem dropDown)
        {
            dropDown.DropDownItems.Clear();
            foreach (BaseItem item in SubItems)
            {
                item.AddViews(dropDown.DropDownItems, true);
            }
        }

        // Disposes the views a strip or menu holds and adds the views of the items instead.
        internal static void ReplaceViews(ToolStripItemCollection target, IEnumerable<BaseItem> items, bool menu)
        {
            while (target.Count > 0)
            {
                target[0].Dispose();
            }
            foreach (BaseItem item in items)
            {
                item.AddViews(target, menu);
            }
        }

        internal static void ShowMenu(SubItemsCollection items, ref ContextMenuStrip menu, Control control, Point screen)
        {
            menu?.Dispose();
            menu = new ContextMenuStrip();
            foreach (BaseItem item in items)
            {
                item.AddViews(menu.Items, true);
            }
            if (control != null)
            {
                menu.Show(control, control.PointToClient(screen));
            }
            else
            {
                menu.Show(screen);
            }
        }
    }

    public class ButtonItem : BaseItem
    {
        Image image;
        bool isChecked;
        bool fontBold;
        eButtonStyle buttonStyle;
        ContextMenuStrip popupMenu;

        public bool AutoExpandOnClick { get; set; }
        public int ImagePaddingHorizontal { get; set; }
        public int SubItemsExpandWidth { get; set; }
        public List<eShortcut> Shortcuts { get; } = new List<eShortcut>();

        public Image Image
        {
            get { return image; }
            set { image = value; RefreshViews(); }
        }

        public bool Checked
        {
            get { return isChecked; }
            set { isChecked = value; RefreshViews(); }
        }

        public bool FontBold
        {
            get { return fontBold; }
            set { fontBold = value; RefreshViews(); }
        }

        public eButtonStyle ButtonStyle
        {
            get { return buttonStyle; }
            set { buttonStyle = value; RefreshViews(); }
        }

        public void Popup(Point p)
        {
            ShowMenu(SubItems, ref popupMenu, null, p);
        }

        internal override ToolStripItem CreateView(bool menu)
        {
            if (menu)
            {
                return new ToolStripMenuItem();
            }
            if (SubItems.Count > 0)
            {
                return AutoExpandOnClick ? new ToolStripDropDownButton() : (ToolStripItem)new ToolStripSplitButton();
            }
            return new ToolStripButton();
        }

        internal override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            view.Image = DisplayImage();
            bool imageOnly = !(view is ToolStripMenuItem) && buttonStyle == eButtonStyle.Default && image != null;
            view.DisplayStyle = imageOnly ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
            view.Font = new Font(view.Font, fontBold ? FontStyle.Bold : FontStyle.Regular);
            if (view is ToolStripMenuItem menuItem)
            {
                menuItem.Checked = isChecked;
                menuItem.ShortcutKeyDisplayString = Shortcuts.Count > 0 ? new KeysConverter().ConvertToString((Keys)Shortcuts[0]) : null;
            }
            else if (view is ToolStripButton button)
            {
                button.Checked = isChecked;
            }
        }

        internal virtual Image DisplayImage()
        {
            return image;
        }
    }

    public class LabelItem : BaseItem
    {
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }

        internal override ToolStripItem CreateView(bool menu)
        {
            return new ToolStripLabel { Padding = new Padding(PaddingLeft, 0, PaddingRight, 0) };
        }
    }

    public class ItemContainer : BaseItem
    {
        public eOrientation LayoutOrientation { get; set; }
        public eOrientation Orientation { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        internal override void AddOwnViews(ToolStripItemCollection target, bool menu)
        {
            foreach (BaseItem item in SubItems)
            {
                item.AddViews(target, menu);
            }
        }

        internal override void OnSubItemsChanged()
        {
            Owner?.RaiseChanged();
        }
    }

    public class ComboBoxItem : BaseItem
    {
        public int ComboWidth { get; set; } = 100;
        public bool FontCombo { get; set; }
        public List<object> Items { get; } = new List<object>();
        public event EventHandler SelectedIndexChanged;

        internal override ToolStripItem CreateView(bool menu)
        {
            ToolStripComboBox combo = new ToolStripComboBox { AutoSize = false, Width = ComboWidth };
            if (FontCombo && Items.Count == 0)
            {
                foreach (FontFamily family in new InstalledFontCollection().Families)
                {
                    Items.Add(family.Name);
                }
            }
            combo.Items.AddRange(Items.ToArray());
            combo.SelectedIndexChanged += (s, e) =>
            {
                base.Text = combo.Text;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            };
            combo.TextChanged += (s, e) => base.Text = combo.Text;
            return combo;
        }
    }

    public class ColorPickerDropDown : ButtonItem
    {
        Color selectedColor;

        public Rectangle SelectedColorImageRectangle { get; set; }
        public event EventHandler SelectedColorChanged;

        public Color SelectedColor
        {
            get { return selectedColor; }
            set
            {
                if (selectedColor == value)
                {
                    return;
                }
                selectedColor = value;
                RefreshViews();
                SelectedColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override void OnViewClick()
        {
            using (ColorDialog dialog = new ColorDialog { Color = selectedColor })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    SelectedColor = dialog.Color;
                }
            }
            RaiseClick();
        }

        internal override Image DisplayImage()
        {
            return ColorPickerButton.WithColorBar(Image, SelectedColorImageRectangle, selectedColor);
        }
    }

    public class RibbonTabItem : ButtonItem
    {
        RibbonPanel panel;

        public RibbonPanel Panel
        {
            get { return panel; }
            set { panel = value; ShowPanel(); }
        }

        public new bool Checked
        {
            get { return base.Checked; }
            set { base.Checked = value; ShowPanel(); }
        }

        internal override void OnViewClick()
        {
            if (Owner != null)
            {
                foreach (BaseItem item in Owner)
                {
                    if (item is RibbonTabItem tab && tab != this)
                    {
                        tab.Checked = false;
                    }
                }
            }
            Checked = true;
            RaiseClick();
        }

        void ShowPanel()
        {
            if (panel != null)
            {
                panel.Visible = base.Checked;
            }
        }
    }

    // A bar's items; on a ribbon bar the items that don't fit go, in their order, to a "»" menu at its end, as DotNetBar's bars do.
    internal sealed class ItemStrip : ToolStrip
    {
        readonly SubItemsCollection source;
        readonly Dictionary<ToolStripItem, BaseItem> owners = new Dictionary<ToolStripItem, BaseItem>();
        ToolStripDropDownButton more;
        List<BaseItem> overflow = new List<BaseItem>();
        readonly bool overflowMenu;
        bool fitting;

        internal ItemStrip(SubItemsCollection source, ToolStripLayoutStyle layout, bool overflowMenu = false)
        {
            this.overflowMenu = overflowMenu;
            this.source = source;
            source.Changed = Rebuild;
            LayoutStyle = layout;
            GripStyle = ToolStripGripStyle.Hidden;
            Dock = DockStyle.Fill;
            CanOverflow = false;
        }

        internal void Rebuild()
        {
            SuspendLayout();
            if (!overflowMenu)
            {
                BaseItem.ReplaceViews(Items, source, false);
            }
            else
            {
                if (more != null)
                {
                    BaseItem.ReplaceViews(more.DropDownItems, new BaseItem[0], true);
                }
                BaseItem.ReplaceViews(Items, new BaseItem[0], false);
                owners.Clear();
                foreach (BaseItem item in source)
                {
                    int first = Items.Count;
                    item.AddViews(Items, false);
                    for (int i = first; i < Items.Count; i++)
                    {
                        owners[Items[i]] = item;
                    }
                }
                overflow = new List<BaseItem>();
                more = new ToolStripDropDownButton("\u00bb") { ShowDropDownArrow = false, Available = false };
                Items.Add(more);
            }
            ResumeLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            if (more != null && !fitting)
            {
                fitting = true;
                SuspendLayout();
                List<BaseItem> hidden = new List<BaseItem>();
                bool all = Place(DisplayRectangle.Width - 1, hidden);
                if (!all)
                {
                    hidden.Clear();
                    Place(DisplayRectangle.Width - 1 - more.GetPreferredSize(Size.Empty).Width - more.Margin.Horizontal, hidden);
                }
                more.Available = !all;
                if (!hidden.SequenceEqual(overflow))
                {
                    overflow = hidden;
                    BaseItem.ReplaceViews(more.DropDownItems, overflow, true);
                }
                ResumeLayout(false);
                fitting = false;
            }
            base.OnLayout(e);
        }

        // Shows the wanted items in order while they fit; returns whether all did, the rest are listed in hidden.
        bool Place(int room, List<BaseItem> hidden)
        {
            int x = 0;
            bool shown = false;
            ToolStripItem separator = null;
            foreach (ToolStripItem view in Items)
            {
                if (!owners.TryGetValue(view, out BaseItem owner))
                {
                    continue;
                }
                bool isSeparator = view is ToolStripSeparator;
                bool wanted = owner.Visible && (shown || !isSeparator);
                int width = view.GetPreferredSize(Size.Empty).Width + view.Margin.Horizontal;
                bool fits = wanted && hidden.Count == 0 && x + width <= room;
                if (wanted && !fits && !isSeparator && !hidden.Contains(owner))
                {
                    hidden.Add(owner);
                    // a group's line goes with the item it begins
                    if (separator != null)
                    {
                        separator.Available = false;
                    }
                }
                view.Available = fits;
                if (fits)
                {
                    x += width;
                    shown |= !isSeparator;
                }
                separator = fits && isSeparator ? view : null;
            }
            return hidden.Count == 0;
        }
    }

    public class Bar : Control, ISupportInitialize
    {
        public Bar()
        {
            Items = new SubItemsCollection(null);
            Controls.Add(new ItemStrip(Items, ToolStripLayoutStyle.Flow));
        }

        public SubItemsCollection Items { get; }
        public bool AntiAlias { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingTop { get; set; }
        public bool RoundCorners { get; set; }
        public bool Stretch { get; set; }
        public eDotNetBarStyle Style { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class RibbonBar : Control
    {
        public RibbonBar()
        {
            Items = new SubItemsCollection(null);
            Controls.Add(new ItemStrip(Items, ToolStripLayoutStyle.HorizontalStackWithOverflow, true));
        }

        public SubItemsCollection Items { get; }
        public bool AutoOverflowEnabled { get; set; }
        public ElementStyle BackgroundMouseOverStyle { get; } = new ElementStyle();
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool ContainerControlProcessDialogKey { get; set; }
        public string LicenseKey { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyleMouseOver { get; } = new ElementStyle();
        public bool TitleVisible { get; set; }
    }

    public class RibbonControl : Control
    {
        readonly ItemStrip strip;

        public RibbonControl()
        {
            Items = new SubItemsCollection(null);
            strip = new ItemStrip(Items, ToolStripLayoutStyle.HorizontalStackWithOverflow) { Dock = DockStyle.Top };
            Controls.Add(strip);
        }

        public SubItemsCollection Items { get; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool CanCustomize { get; set; }
        public bool CaptionVisible { get; set; }
        public bool EnableQatPlacement { get; set; }
        public Font KeyTipsFont { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public RibbonLocalization SystemText { get; } = new RibbonLocalization();
        public int TabGroupHeight { get; set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            strip.SendToBack();
        }
    }

    public class RibbonPanel : PanelEx
    {
        public bool StretchLastRibbonBar { get; set; }
    }

    public class ItemPanel : Control
    {
        readonly ItemStrip strip;
        eOrientation layoutOrientation;

        public ItemPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Items = new SubItemsCollection(null);
            Items.ItemClicked = OnItemClicked;
            strip = new ItemStrip(Items, ToolStripLayoutStyle.HorizontalStackWithOverflow) { BackColor = SystemColors.Window };
            strip.ItemAdded += (s, e) => e.Item.TextAlign = ContentAlignment.MiddleLeft;
            Controls.Add(strip);
        }

        public SubItemsCollection Items { get; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool ContainerControlProcessDialogKey { get; set; }
        public bool DragDropSupport { get; set; }
        public bool FitButtonsToContainerWidth { get; set; }
        public int ItemSpacing { get; set; }
        public string LicenseKey { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public event EventHandler ItemClick;

        public eOrientation LayoutOrientation
        {
            get { return layoutOrientation; }
            set
            {
                layoutOrientation = value;
                strip.LayoutStyle = value == eOrientation.Vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.Flow;
            }
        }

        public List<BaseItem> SelectedItems
        {
            get
            {
                List<BaseItem> selected = new List<BaseItem>();
                foreach (BaseItem item in Items)
                {
                    if (item is ButtonItem button && button.Checked)
                    {
                        selected.Add(item);
                    }
                }
                return selected;
            }
        }

        void OnItemClicked(BaseItem clicked)
        {
            foreach (BaseItem item in Items)
            {
                if (item is ButtonItem button)
                {
                    button.Checked = item == clicked;
                }
            }
            ItemClick?.Invoke(clicked, EventArgs.Empty);
        }
    }

    public class ContextMenuBar : Control, ISupportInitialize
    {
        public ContextMenuBar()
        {
            Items = new SubItemsCollection(null);
            Visible = false;
        }

        public SubItemsCollection Items { get; }
        public bool AntiAlias { get; set; }
        public eDockSide DockSide { get; set; }
        public bool Stretch { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public void SetContextMenuEx(Control control, BaseItem item)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Opening += (s, e) =>
            {
                BaseItem.ReplaceViews(menu.Items, item.SubItems, true);
                // sized for the new items, not the ones of the last opening
                menu.Size = menu.GetPreferredSize(Size.Empty);
                e.Cancel = menu.Items.Count == 0;
            };
            control.ContextMenuStrip = menu;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
