// Stands in for DevExpress.XtraReports.UI.XRControl and its collections: the properties a report designer sets on a
// control (kept as set), its data and expression bindings, its child controls and its print events. The HTML layout
// of a control is written by ReportHtmlWriter.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    [Flags]
    public enum HorizontalAnchorStyles
    {
        None = 0,
        Left = 1,
        Right = 2,
        Both = Left | Right
    }

    [Flags]
    public enum VerticalAnchorStyles
    {
        None = 0,
        Top = 1,
        Bottom = 2,
        Both = Top | Bottom
    }

    /// <summary>
    /// Which of a control's own style values win over its style sheet style.
    /// </summary>
    public class StylePriority
    {
        public bool UseBackColor { get; set; } = true;
        public bool UseBorderColor { get; set; } = true;
        public bool UseBorders { get; set; } = true;
        public bool UseBorderWidth { get; set; } = true;
        public bool UseFont { get; set; } = true;
        public bool UseForeColor { get; set; } = true;
        public bool UsePadding { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
        public bool UseBorderDashStyle { get; set; } = true;
    }

    public class XRControl : Component, ISupportInitialize
    {
        private SizeF _size = new SizeF(100F, 25F);

        public XRControl()
        {
            Controls = new XRControlCollection(this);
            DataBindings = new XRBindingCollection();
            ExpressionBindings = new ExpressionBindingCollection();
            StylePriority = new StylePriority();
            Visible = true;
            CanGrow = true;
            WordWrap = true;
            Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            TextAlignment = TextAlignment.TopLeft;
            BackColor = Color.Empty;
            ForeColor = Color.Empty;
            BorderColor = Color.Empty;
            BorderWidth = 1F;
        }

        public string Name { get; set; }

        public virtual string Text { get; set; }

        public object Tag { get; set; }

        /// <summary>
        /// The value the printed text comes from, when one is set.
        /// </summary>
        public object Value { get; set; }

        public Font Font { get; set; }

        public Color ForeColor { get; set; }

        public Color BackColor { get; set; }

        public Color BorderColor { get; set; }

        public BorderSide Borders { get; set; }

        public float BorderWidth { get; set; }

        public PaddingInfo Padding { get; set; }

        public TextAlignment TextAlignment { get; set; }

        public bool Visible { get; set; }

        public bool CanGrow { get; set; }

        public bool CanShrink { get; set; }

        public bool WordWrap { get; set; }

        public bool Multiline { get; set; }

        public bool KeepTogether { get; set; }

        public StringTrimming TextTrimming { get; set; }

        public string NavigateUrl { get; set; }

        public string Target { get; set; }

        public string StyleName { get; set; }

        public string OddStyleName { get; set; }

        public string EvenStyleName { get; set; }

        public HorizontalAnchorStyles AnchorHorizontal { get; set; }

        public VerticalAnchorStyles AnchorVertical { get; set; }

        public StylePriority StylePriority { get; private set; }

        public XRControlCollection Controls { get; private set; }

        public XRBindingCollection DataBindings { get; private set; }

        public ExpressionBindingCollection ExpressionBindings { get; private set; }

        /// <summary>
        /// The control this one is placed in (a band, panel, table, row ...).
        /// </summary>
        public XRControl Parent { get; internal set; }

        public PointFloat LocationFloat { get; set; }

        public Point Location
        {
            get { return new Point((int)LocationFloat.X, (int)LocationFloat.Y); }
            set { LocationFloat = new PointFloat(value.X, value.Y); }
        }

        public virtual SizeF SizeF
        {
            get { return _size; }
            set { _size = value; }
        }

        public Size Size
        {
            get { return new Size((int)SizeF.Width, (int)SizeF.Height); }
            set { SizeF = new SizeF(value.Width, value.Height); }
        }

        public float WidthF
        {
            get { return SizeF.Width; }
            set { SizeF = new SizeF(value, SizeF.Height); }
        }

        public virtual float HeightF
        {
            get { return SizeF.Height; }
            set { SizeF = new SizeF(SizeF.Width, value); }
        }

        public int Width
        {
            get { return (int)WidthF; }
            set { WidthF = value; }
        }

        public int Height
        {
            get { return (int)HeightF; }
            set { HeightF = value; }
        }

        /// <summary>
        /// The report (or subreport) whose layout holds this control.
        /// </summary>
        public XtraReportBase Report
        {
            get
            {
                for (var control = this; control != null; control = control.Parent)
                {
                    if (control is XtraReportBase report)
                        return report;
                }
                return null;
            }
        }

        /// <summary>
        /// The outermost report: the one opened in the viewer.
        /// </summary>
        public XtraReport RootReport
        {
            get
            {
                XtraReport root = null;
                for (var control = this; control != null; control = control.Parent)
                {
                    if (control is XtraReport report)
                        root = report;
                    if (control.Parent == null && control is XtraReport top && top.OwnerSubreport != null)
                        return top.OwnerSubreport.RootReport;
                }
                return root;
            }
        }

        public event PrintEventHandler BeforePrint;

        public event EventHandler AfterPrint;

        /// <summary>
        /// Raises BeforePrint; false when a handler cancelled the print of this control.
        /// </summary>
        internal bool RaiseBeforePrint()
        {
            var args = new PrintEventArgs();
            BeforePrint?.Invoke(this, args);
            return !args.Cancel;
        }

        internal void RaiseAfterPrint()
        {
            AfterPrint?.Invoke(this, EventArgs.Empty);
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }

        public void PerformLayout()
        {
        }
    }

    public class XRControlCollection : IEnumerable<XRControl>
    {
        private readonly XRControl _owner;
        private readonly List<XRControl> _items = new List<XRControl>();

        internal XRControlCollection(XRControl owner)
        {
            _owner = owner;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public XRControl this[int index]
        {
            get { return _items[index]; }
        }

        /// <summary>
        /// The control of that name, or null.
        /// </summary>
        public XRControl this[string name]
        {
            get { return _items.Find(c => string.Equals(c.Name, name, StringComparison.Ordinal)); }
        }

        public virtual void Add(XRControl control)
        {
            if (control == null || _items.Contains(control))
                return;
            control.Parent?.Controls.Remove(control);
            control.Parent = _owner;
            _items.Add(control);
        }

        public void AddRange(XRControl[] controls)
        {
            foreach (var control in controls)
                Add(control);
        }

        public virtual void Remove(XRControl control)
        {
            if (_items.Remove(control))
                control.Parent = null;
        }

        public bool Contains(XRControl control)
        {
            return _items.Contains(control);
        }

        public int IndexOf(XRControl control)
        {
            return _items.IndexOf(control);
        }

        /// <summary>
        /// Moves a control to a position in the z-order list (0 is the front); the layout does not depend on it.
        /// </summary>
        public void SetChildIndex(XRControl control, int index)
        {
            if (!_items.Remove(control))
                return;
            _items.Insert(Math.Max(0, Math.Min(index, _items.Count)), control);
        }

        public IEnumerator<XRControl> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }

    /// <summary>
    /// Binds a control property to a data member path of the current row; an optional format string
    /// (composite, e.g. "{0:MM/dd/yyyy}" or "#{0}") formats the value.
    /// </summary>
    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember) : this(propertyName, dataSource, dataMember, null)
        {
        }

        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
        {
            PropertyName = propertyName;
            DataSource = dataSource;
            DataMember = dataMember;
            FormatString = formatString;
        }

        public string PropertyName { get; private set; }

        public object DataSource { get; private set; }

        public string DataMember { get; private set; }

        public string FormatString { get; set; }
    }

    public class XRBindingCollection : List<XRBinding>
    {
        public new XRBinding Add(XRBinding binding)
        {
            RemoveAll(b => b.PropertyName == binding.PropertyName);
            base.Add(binding);
            return binding;
        }

        public XRBinding Add(string propertyName, object dataSource, string dataMember)
        {
            return Add(new XRBinding(propertyName, dataSource, dataMember));
        }

        public XRBinding Add(string propertyName, object dataSource, string dataMember, string formatString)
        {
            return Add(new XRBinding(propertyName, dataSource, dataMember, formatString));
        }

        public XRBinding this[string propertyName]
        {
            get { return Find(b => b.PropertyName == propertyName); }
        }
    }

    /// <summary>
    /// An expression evaluated on an event (e.g. "BeforePrint") and written to a property. The layout understands
    /// parameter references ("?Name"), fields ("[Path]") and Iif over the row index parity.
    /// </summary>
    public class ExpressionBinding
    {
        public ExpressionBinding(string propertyName, string expression) : this("BeforePrint", propertyName, expression)
        {
        }

        public ExpressionBinding(string eventName, string propertyName, string expression)
        {
            EventName = eventName;
            PropertyName = propertyName;
            Expression = expression;
        }

        public string EventName { get; set; }

        public string PropertyName { get; set; }

        public string Expression { get; set; }
    }

    public class ExpressionBindingCollection : List<ExpressionBinding>
    {
        public void AddRange(ExpressionBinding[] bindings)
        {
            base.AddRange(bindings);
        }
    }
}
