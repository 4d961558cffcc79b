/*
 * Shows the contents of a pending package in ten read-only views laid out as two rows of five,
 * each with its own title label. Every view is filled by a single call to
 * ConstruirForms.CargaFrmConsultarPaquete when the form loads. After that call, the three grouping
 * trees are fully expanded. The Salir button and the Escape key both close the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BribeVio
{
    /// <summary>
    /// Lo que lleva el paquete pendiente (según
    /// ConstruirForms.CargaFrmConsultarPaquete): una lista por pantalla de opciones y los árboles de agrupaciones.
    /// </summary>
    public class FrmAC025ConsultarPaquete : Form
    {
        public static bool banderaborrar;

        private ListBox lstFormatos = new ListBox(), lstPoliticas = new ListBox(), lstPoliticas2 = new ListBox(), lstPrecios = new ListBox(),
            lstClientes = new ListBox(), lstArticulos = new ListBox(), lstProveedores = new ListBox();
        private TreeView trvClientes = new TreeView(), trvArticulos = new TreeView(), trvProveedores = new TreeView();
        private Button btnSalir = new Button();

        public FrmAC025ConsultarPaquete()
        {
            Text = "Consultar paquete";
            ClientSize = new Size(1000, 620);
            KeyPreview = true;
            // Controls and titles are paired by index, so a new view needs its title at the same
            // position in titulos; the array order also decides where each view sits on screen.
            Control[] controles = { lstFormatos, lstPoliticas, lstPoliticas2, lstPrecios, lstClientes, trvClientes, lstArticulos, trvArticulos, lstProveedores, trvProveedores };
            string[] titulos = { "Formatos", "Políticas", "Restaurantes", "Precios", "Clientes", "Agrupaciones de clientes", "Artículos", "Agrupaciones de artículos", "Proveedores", "Agrupaciones de proveedores" };
            for (int i = 0; i < controles.Length; i++)
            {
                Label titulo = new Label();
                titulo.Text = titulos[i];
                // i % 5 picks the column and i / 5 the row. For example, i = 7 (Agrupaciones de
                // artículos) gives x = 12 + 2 * 196 = 404, title y = 12 + 290 = 302 and tree y =
                // 34 + 290 = 324.
                titulo.SetBounds(12 + (i % 5) * 196, 12 + (i / 5) * 290, 190, 20);
                controles[i].SetBounds(12 + (i % 5) * 196, 34 + (i / 5) * 290, 190, 250);
                Controls.Add(titulo);
                Controls.Add(controles[i]);
            }
            btnSalir.Text = "Salir";
            btnSalir.SetBounds(888, 584, 100, 30);
            Controls.Add(btnSalir);
            btnSalir.Click += delegate { Close(); };
            // KeyPreview lets the form see Escape even when a list or tree has the focus.
            KeyDown += delegate (object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Escape) Close(); };
            Load += delegate
            {
                ConstruirForms.CargaFrmConsultarPaquete(lstFormatos, lstPoliticas, lstPoliticas2, lstPrecios, lstClientes, trvClientes,
                    lstArticulos, trvArticulos, lstProveedores, trvProveedores);
                // The expansion must come after the fill call, because the trees have no nodes
                // before it.
                trvClientes.ExpandAll();
                trvArticulos.ExpandAll();
                trvProveedores.ExpandAll();
            };
        }
    }
}
