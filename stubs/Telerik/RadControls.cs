// Sustituto de Telerik UI for WinForms (Telerik.WinControls), que no se sirve: solo los tipos Rad* y los
// miembros que llama 016 JalbeVia, como subclases de los controles simples de WinForms. Los temas y las
// formas de Telerik no existen aquí; ThemeName y RootElement se guardan sin efecto visual.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public enum DisplayStyle { None, Image, Text, ImageAndText }
}

namespace Telerik.WinControls.UI
{
    public class RootRadElement
    {
        public bool ApplyShapeToControl { get; set; }
    }

    // Las formas de Telerik no se escalan por su fuente: las posiciones del diseñador quedan tal cual.
    public class RadForm : Form, ISupportInitialize
    {
        public RadForm() { base.AutoScaleMode = AutoScaleMode.None; }
        /// <summary>
        /// The setter discards any value, so a designer's AutoScaleMode.Font assignment leaves the
        /// form unscaled, unlike a plain Form.
        /// </summary>
        public new AutoScaleMode AutoScaleMode { get { return base.AutoScaleMode; } set { } }
        readonly RootRadElement root = new RootRadElement();
        public RootRadElement RootElement { get { return root; } }
        public string ThemeName { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RadPanel : Panel, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RadLabel : Label, ISupportInitialize
    {
        public RadLabel() { AutoSize = true; }
        public ContentAlignment TextAlignment { get { return TextAlign; } set { TextAlign = value; } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RadTextBoxBase : TextBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RadTextBox : RadTextBoxBase
    {
    }

    public class RadButton : Button, ISupportInitialize
    {
        public ContentAlignment ImageAlignment { get { return ImageAlign; } set { ImageAlign = value; } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(bool isChecked) { IsChecked = isChecked; }
        public bool IsChecked { get; private set; }
    }

    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs args);

    // Botón que se queda hundido: una casilla con apariencia de botón.
    public class RadToggleButton : CheckBox, ISupportInitialize
    {
        public event StateChangedEventHandler ToggleStateChanged;
        public RadToggleButton() { Appearance = Appearance.Button; }
        public bool IsChecked { get { return Checked; } set { Checked = value; } }
        public DisplayStyle DisplayStyle { get; set; }
        public Size ImageScalingSize { get; set; }
        public ContentAlignment ImageAlignment { get { return ImageAlign; } set { ImageAlign = value; } }
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (ToggleStateChanged != null)
                ToggleStateChanged(this, new StateChangedEventArgs(Checked));
        }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    // Mosaico: un botón plano; Row/Column no acomodan nada (el panel los pone en orden), ColSpan da
    // el ancho en celdas.
    public class RadTileElement : Button
    {
        public const int Celda = 110;
        public RadTileElement()
        {
            FlatStyle = FlatStyle.Flat;
            Size = new Size(Celda, Celda);
        }
        public string ToolTipText { get; set; }
        /// <summary>
        /// TextWrap, AllowDrag and BackColor2 are only stored and have no effect on the button.
        /// </summary>
        public bool TextWrap { get; set; }
        public bool AllowDrag { get; set; }
        public Color BackColor2 { get; set; }
        public int Row { get; set; }
        public int Column { get; set; }
        public int ColSpan
        {
            get { return Width / Celda; }
            set { Width = Celda * value; }
        }
        public ContentAlignment TextAlignment { get { return TextAlign; } set { TextAlign = value; } }
        public Padding CellPadding { get { return Margin; } set { Margin = value; } }
    }

    public class RadPanorama : FlowLayoutPanel, ISupportInitialize
    {
        readonly ToolTip ayuda = new ToolTip();
        readonly Mosaicos items;
        public RadPanorama() { items = new Mosaicos(this); }
        public Mosaicos Items { get { return items; } }
        /// <summary>
        /// Stored only, with no effect on the panel.
        /// </summary>
        public int ScrollBarThickness { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public class Mosaicos
        {
            readonly RadPanorama panel;
            internal Mosaicos(RadPanorama panel) { this.panel = panel; }
            public int Count { get { return panel.Controls.Count; } }
            public RadTileElement this[int i] { get { return (RadTileElement)panel.Controls[i]; } }
            public void Add(RadTileElement tile)
            {
                panel.Controls.Add(tile);
                panel.ayuda.SetToolTip(tile, tile.ToolTipText);
            }
        }
    }
}
