// Stand-in for DevComponents DotNetBar: the AdvTree tree control (nodes, cells, columns, check boxes, hosted controls), drawn on a ScrollableControl.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public class ColumnWidth
    {
        internal Action Changed;
        int absolute = 100;

        public int Absolute
        {
            get { return absolute; }
            set { absolute = value; Changed?.Invoke(); }
        }
    }

    public class ColumnHeader : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public ColumnWidth Width { get; } = new ColumnWidth();
    }

    public class ColumnHeaderCollection : Collection<ColumnHeader>
    {
        internal Action Changed;

        protected override void InsertItem(int index, ColumnHeader item)
        {
            base.InsertItem(index, item);
            item.Width.Changed = () => Changed?.Invoke();
            Changed?.Invoke();
        }
    }

    public class NodeConnector : Component
    {
        public Color LineColor { get; set; }
        public int LineWidth { get; set; }
    }

    public class Cell
    {
        string text;
        bool isChecked;
        bool checkBoxVisible;
        bool enabled = true;
        internal Node Parent;

        public eCellPartAlignment CheckBoxAlignment { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value; Parent?.NotifyChanged(); }
        }

        public bool Checked
        {
            get { return isChecked; }
            set { isChecked = value; Parent?.NotifyChanged(); }
        }

        public bool CheckBoxVisible
        {
            get { return checkBoxVisible; }
            set { checkBoxVisible = value; Parent?.NotifyChanged(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Parent?.NotifyChanged(); }
        }
    }

    public class CellCollection : Collection<Cell>
    {
        readonly Node owner;

        internal CellCollection(Node owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, Cell item)
        {
            base.InsertItem(index, item);
            item.Parent = owner;
            owner.NotifyChanged();
        }
    }

    public class NodeCollection : Collection<Node>
    {
        internal readonly Node OwnerNode;
        internal readonly AdvTree OwnerTree;
        internal Action Changed;

        internal NodeCollection(Node ownerNode, AdvTree ownerTree)
        {
            OwnerNode = ownerNode;
            OwnerTree = ownerTree;
        }

        protected override void InsertItem(int index, Node item)
        {
            item.Collection?.Remove(item);
            base.InsertItem(index, item);
            item.Collection = this;
            RaiseChanged();
        }

        protected override void RemoveItem(int index)
        {
            Node item = this[index];
            base.RemoveItem(index);
            item.Collection = null;
            OwnerTree?.OnNodeRemoved(item);
            RaiseChanged();
        }

        protected override void ClearItems()
        {
            foreach (Node item in this)
            {
                item.Collection = null;
                OwnerTree?.OnNodeRemoved(item);
            }
            base.ClearItems();
            RaiseChanged();
        }

        protected override void SetItem(int index, Node item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }

        public void Sort()
        {
            List<Node> sorted = new List<Node>(this);
            sorted.Sort((a, b) => string.Compare(a.Text, b.Text, StringComparison.CurrentCulture));
            for (int i = 0; i < sorted.Count; i++)
            {
                Items[i] = sorted[i];
            }
            RaiseChanged();
        }

        internal void RaiseChanged()
        {
            if (OwnerNode != null)
            {
                OwnerNode.NotifyChanged();
            }
            Changed?.Invoke();
        }
    }

    public class Node
    {
        internal NodeCollection Collection;
        bool expanded;
        Image image;
        Control hostedControl;

        public Node()
        {
            Cells = new CellCollection(this);
            Cells.Add(new Cell());
            Nodes = new NodeCollection(this, null);
            NodesColumns.Changed = NotifyChanged;
        }

        public CellCollection Cells { get; }
        public NodeCollection Nodes { get; }
        public ColumnHeaderCollection NodesColumns { get; } = new ColumnHeaderCollection();
        public bool NodesColumnsHeaderVisible { get; set; }
        public object Tag { get; set; }
        public bool Selectable { get; set; } = true;
        public event EventHandler NodeClick;

        public string Text
        {
            get { return Cells[0].Text; }
            set { Cells[0].Text = value; }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; NotifyChanged(); }
        }

        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; NotifyChanged(); }
        }

        public Control HostedControl
        {
            get { return hostedControl; }
            set { hostedControl = value; NotifyChanged(); }
        }

        internal Node Parent
        {
            get { return Collection?.OwnerNode; }
        }

        public int Index
        {
            get { return Collection == null ? -1 : Collection.IndexOf(this); }
        }

        public AdvTree TreeControl
        {
            get
            {
                NodeCollection c = Collection;
                while (c != null && c.OwnerNode != null)
                {
                    c = c.OwnerNode.Collection;
                }
                return c?.OwnerTree;
            }
        }

        public void Remove()
        {
            Collection?.Remove(this);
        }

        public void EnsureVisible()
        {
            for (Node p = Parent; p != null; p = p.Parent)
            {
                p.expanded = true;
            }
            TreeControl?.ScrollTo(this);
        }

        internal void NotifyChanged()
        {
            Collection?.RaiseChanged();
        }

        internal void RaiseNodeClick()
        {
            NodeClick?.Invoke(this, EventArgs.Empty);
        }
    }

    public class AdvTree : ScrollableControl, ISupportInitialize
    {
        sealed class Row
        {
            internal Node Node;
            internal int Level;
            internal Rectangle Bounds;
        }

        readonly List<Row> rows = new List<Row>();
        bool anyExpandable;
        Node selectedNode;
        int headerHeight;

        public AdvTree()
        {
            Nodes = new NodeCollection(null, this) { Changed = Relayout };
            Columns.Changed = Relayout;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            AutoScroll = true;
            BackColor = SystemColors.Window;
        }

        public NodeCollection Nodes { get; }
        public ColumnHeaderCollection Columns { get; } = new ColumnHeaderCollection();
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public List<ElementStyle> Styles { get; } = new List<ElementStyle>();
        public ElementStyle NodeStyle { get; set; }
        public NodeConnector NodesConnector { get; set; }
        public bool ColumnsVisible { get; set; } = true;
        public bool DragDropEnabled { get; set; }
        public bool DragDropNodeCopyEnabled { get; set; }
        public eExpandButtonType ExpandButtonType { get; set; }
        public int ExpandWidth { get; set; } = 14;
        public bool GridColumnLines { get; set; }
        public int Indent { get; set; } = 16;
        public string LicenseKey { get; set; }
        public bool MultiNodeDragCountVisible { get; set; }
        public bool MultiNodeDragDropAllowed { get; set; }
        public string PathSeparator { get; set; }
        public eSelectionStyle SelectionBoxStyle { get; set; }
        public event EventHandler SelectionChanged;
        public event EventHandler SelectedIndexChanged;

        public Node SelectedNode
        {
            get { return selectedNode; }
            set
            {
                if (selectedNode == value)
                {
                    return;
                }
                selectedNode = value;
                Invalidate();
                SelectionChanged?.Invoke(this, EventArgs.Empty);
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int SelectedIndex
        {
            get { return selectedNode == null ? -1 : selectedNode.Index; }
            set { SelectedNode = value >= 0 && value < Nodes.Count ? Nodes[value] : null; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Relayout();
        }

        internal void OnNodeRemoved(Node node)
        {
            if (node.HostedControl != null && node.HostedControl.Parent == this)
            {
                Controls.Remove(node.HostedControl);
            }
            if (selectedNode == node)
            {
                SelectedNode = null;
            }
        }

        int RowHeight
        {
            get { return Font.Height + 6; }
        }

        void Relayout()
        {
            rows.Clear();
            headerHeight = Columns.Count > 0 && ColumnsVisible ? RowHeight : 0;
            int y = headerHeight;
            AddRows(Nodes, 0, ref y);
            anyExpandable = rows.Exists(r => HasChildren(r.Node));
            int width = 0;
            foreach (ColumnHeader c in Columns)
            {
                width += c.Width.Absolute;
            }
            AutoScrollMinSize = new Size(width, y);
            Point scroll = AutoScrollPosition;
            foreach (Row row in rows)
            {
                Control hosted = row.Node.HostedControl;
                if (hosted != null)
                {
                    if (hosted.Parent != this)
                    {
                        Controls.Add(hosted);
                    }
                    int x = row.Bounds.X + ContentOffset(row);
                    hosted.SetBounds(x + scroll.X, row.Bounds.Y + 2 + scroll.Y, Math.Max(20, ClientSize.Width - x - 2), hosted.Height);
                }
            }
            Invalidate();
        }

        void AddRows(NodeCollection nodes, int level, ref int y)
        {
            foreach (Node node in nodes)
            {
                int height = RowHeight;
                if (node.Image != null)
                {
                    height = Math.Max(height, node.Image.Height + 4);
                }
                if (node.HostedControl != null)
                {
                    height = Math.Max(height, node.HostedControl.Height + 4);
                }
                rows.Add(new Row { Node = node, Level = level, Bounds = new Rectangle(level * Indent, y, Math.Max(ClientSize.Width, AutoScrollMinSize.Width) - level * Indent, height) });
                y += height;
                if (node.Expanded)
                {
                    AddRows(node.Nodes, level + 1, ref y);
                }
            }
        }

        int ContentOffset(Row row)
        {
            int x = anyExpandable ? ExpandWidth + 2 : 2;
            return row.Node.Image != null ? x + row.Node.Image.Width + 3 : x;
        }

        static bool HasChildren(Node node)
        {
            return node.Nodes.Count > 0;
        }

        ColumnHeaderCollection ColumnsFor(Node node)
        {
            Node parent = node.Parent;
            return parent != null && parent.NodesColumns.Count > 0 ? parent.NodesColumns : Columns;
        }

        List<Rectangle> CellBounds(Row row)
        {
            List<Rectangle> result = new List<Rectangle>();
            ColumnHeaderCollection columns = ColumnsFor(row.Node);
            int start = row.Bounds.X + ContentOffset(row);
            for (int i = 0; i < row.Node.Cells.Count; i++)
            {
                int left, right;
                if (i < columns.Count)
                {
                    int x = 0;
                    for (int c = 0; c < i; c++)
                    {
                        x += columns[c].Width.Absolute;
                    }
                    left = i == 0 ? start : x;
                    right = x + columns[i].Width.Absolute;
                }
                else
                {
                    left = i == 0 ? start : result[i - 1].Right + 8;
                    right = left + (i == 0 && columns.Count == 0 ? Math.Max(ClientSize.Width, row.Bounds.Right) - left : 100);
                }
                result.Add(new Rectangle(left, row.Bounds.Y, Math.Max(0, right - left), row.Bounds.Height));
            }
            return result;
        }

        static Rectangle CheckBoxBounds(Rectangle cell)
        {
            return new Rectangle(cell.X + 2, cell.Y + (cell.Height - 13) / 2, 13, 13);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            foreach (Row row in rows)
            {
                Node node = row.Node;
                List<Rectangle> cells = CellBounds(row);
                bool selected = node == selectedNode;
                if (selected)
                {
                    Rectangle band = SelectionBoxStyle == eSelectionStyle.FullRowSelect ? new Rectangle(0, row.Bounds.Y, Math.Max(ClientSize.Width, AutoScrollMinSize.Width), row.Bounds.Height) : cells[0];
                    g.FillRectangle(SystemBrushes.Highlight, band);
                }
                if (HasChildren(node))
                {
                    int cx = row.Bounds.X + ExpandWidth / 2 + 1, cy = row.Bounds.Y + row.Bounds.Height / 2;
                    Point[] glyph = node.Expanded
                        ? new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 3) }
                        : new[] { new Point(cx - 2, cy - 4), new Point(cx + 3, cy), new Point(cx - 2, cy + 4) };
                    g.FillPolygon(SystemBrushes.ControlDark, glyph);
                }
                if (node.Image != null)
                {
                    g.DrawImage(node.Image, cells[0].X - node.Image.Width - 3, row.Bounds.Y + (row.Bounds.Height - node.Image.Height) / 2, node.Image.Width, node.Image.Height);
                }
                for (int i = 0; i < cells.Count; i++)
                {
                    Cell cell = node.Cells[i];
                    Rectangle r = cells[i];
                    if (cell.CheckBoxVisible)
                    {
                        CheckBoxState state = cell.Checked
                            ? (cell.Enabled ? CheckBoxState.CheckedNormal : CheckBoxState.CheckedDisabled)
                            : (cell.Enabled ? CheckBoxState.UncheckedNormal : CheckBoxState.UncheckedDisabled);
                        CheckBoxRenderer.DrawCheckBox(g, CheckBoxBounds(r).Location, state);
                        r = new Rectangle(r.X + 18, r.Y, Math.Max(0, r.Width - 18), r.Height);
                    }
                    Color color = !cell.Enabled ? SystemColors.GrayText : selected && (i == 0 || SelectionBoxStyle == eSelectionStyle.FullRowSelect) ? SystemColors.HighlightText : ForeColor;
                    TextRenderer.DrawText(g, Markup.Strip(cell.Text), Font, r, color, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                }
            }
            if (headerHeight > 0)
            {
                g.ResetTransform();
                g.TranslateTransform(AutoScrollPosition.X, 0);
                int x = 0;
                foreach (ColumnHeader column in Columns)
                {
                    Rectangle r = new Rectangle(x, 0, column.Width.Absolute, headerHeight);
                    g.FillRectangle(SystemBrushes.Control, r);
                    g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    TextRenderer.DrawText(g, column.Text, Font, r, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                    x += column.Width.Absolute;
                }
            }
            g.ResetTransform();
            ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            Point p = new Point(e.X - AutoScrollPosition.X, e.Y - AutoScrollPosition.Y);
            Row row = rows.Find(r => p.Y >= r.Bounds.Top && p.Y < r.Bounds.Bottom);
            if (row == null || e.Y < headerHeight)
            {
                return;
            }
            Node node = row.Node;
            if (HasChildren(node) && p.X >= row.Bounds.X && p.X < row.Bounds.X + ExpandWidth + 2)
            {
                node.Expanded = !node.Expanded;
                return;
            }
            List<Rectangle> cells = CellBounds(row);
            for (int i = 0; i < cells.Count; i++)
            {
                Cell cell = node.Cells[i];
                if (cell.CheckBoxVisible && cell.Enabled && CheckBoxBounds(cells[i]).Contains(p))
                {
                    cell.Checked = !cell.Checked;
                }
            }
            if (node.Selectable)
            {
                SelectedNode = node;
            }
            node.RaiseNodeClick();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            int step = e.KeyCode == Keys.Down ? 1 : e.KeyCode == Keys.Up ? -1 : 0;
            if (step == 0)
            {
                return;
            }
            int i = rows.FindIndex(r => r.Node == selectedNode) + step;
            while (i >= 0 && i < rows.Count && !rows[i].Node.Selectable)
            {
                i += step;
            }
            if (i >= 0 && i < rows.Count)
            {
                SelectedNode = rows[i].Node;
                ScrollTo(selectedNode);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Relayout();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            Relayout();
        }

        internal void ScrollTo(Node node)
        {
            Relayout();
            Row row = rows.Find(r => r.Node == node);
            if (row == null)
            {
                return;
            }
            int top = -AutoScrollPosition.Y;
            if (row.Bounds.Top - headerHeight < top || row.Bounds.Bottom > top + ClientSize.Height)
            {
                AutoScrollPosition = new Point(-AutoScrollPosition.X, row.Bounds.Top - headerHeight);
                Relayout();
            }
        }
    }
}
