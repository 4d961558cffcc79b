/*
 * Builds screens in code. Campo places an optional 150-pixel label and then a new control of type
 * T on the same row. Boton adds a sized button wired to a click handler. Both add what they create
 * to the given parent and return it so the caller can keep a reference.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BribeVio
{
    /// <summary>
    /// Acomodo de los controles de las pantallas escritas en código (FrmAC004, 006, 007, 008,
    /// 011, 028, 029, 030): una etiqueta y su control por renglón, y los botones (también los de las demás).
    /// </summary>
    static class FrmACDisenio
    {
        public static T Campo<T>(Control padre, string nombre, string etiqueta, int x, int y, int ancho) where T : Control, new()
        {
            if (etiqueta != null)
            {
                Label lbl = new Label();
                lbl.Text = etiqueta;
                lbl.Location = new Point(x, y + 3);
                lbl.Size = new Size(150, 20);
                padre.Controls.Add(lbl);
                // The control starts 155 pixels right of where the label starts: x 10 puts the
                // label at 10 and the control at 165. With a null label the control sits at x
                // itself.
                x += 155;
            }
            T control = new T();
            control.Name = nombre;
            control.Location = new Point(x, y);
            control.Size = new Size(ancho, 21);
            if (control is ComboBox)
                ((ComboBox)(object)control).DropDownStyle = ComboBoxStyle.DropDownList;
            if (control is CheckBox)
                control.Text = "";
            padre.Controls.Add(control);
            return control;
        }

        public static Button Boton(Control padre, string nombre, string texto, int x, int y, EventHandler clic, int ancho = 90, int alto = 35)
        {
            Button boton = new Button();
            boton.Name = nombre;
            boton.Text = texto;
            boton.Location = new Point(x, y);
            boton.Size = new Size(ancho, alto);
            boton.Click += clic;
            padre.Controls.Add(boton);
            return boton;
        }
    }
}
