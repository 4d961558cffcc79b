/*
 * Handles incoming package rows from tblac_paquetes. For each selected row, the package is
 * downloaded through AC_creaXML.obtiene, written with AC_creaXML.transferencia into the
 * Ruta_Paquetes folder and decompressed there. Its XML elements are then counted by name into one
 * summary table. A package that fails at any step is reported and left as it was; the others are
 * stamped by Procesado. After the loop, the summary grid is shown and the list is reloaded, so
 * stamped packages disappear from it.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using EvsaNor;

namespace BribeVio
{
    /// <summary>
    /// Lee los paquetes de transacciones que subieron las dependencias (según
    /// FrmAC026 "Leer Archivos" y el paquete de DP_CreaXML de 011): lista los de tblac_paquetes con Envio_Recep 2
    /// sin procesar, baja del servicio de transferencia los elegidos a la carpeta de paquetes, los descomprime,
    /// muestra cuántas transacciones trae cada uno y los marca procesados (Fecha_Procesa, Carga 0).
    /// </summary>
    public class FrmAC039SeleccionArchivos : Form
    {
        private DataGridView dgvPaquetes = new DataGridView();
        private DataGridView dgvContenido = new DataGridView();
        private Button btnLeer = new Button();
        private Button btnSalir = new Button();

        public FrmAC039SeleccionArchivos()
        {
            Text = "Selección de archivos";
            ClientSize = new Size(760, 520);
            StartPosition = FormStartPosition.CenterScreen;
            KeyPreview = true;
            dgvPaquetes.SetBounds(12, 12, 736, 220);
            dgvPaquetes.ReadOnly = true;
            dgvPaquetes.AllowUserToAddRows = false;
            dgvPaquetes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvContenido.SetBounds(12, 240, 736, 230);
            dgvContenido.ReadOnly = true;
            dgvContenido.AllowUserToAddRows = false;
            btnLeer.Text = "Leer";
            btnLeer.SetBounds(540, 480, 100, 30);
            btnSalir.Text = "Salir";
            btnSalir.SetBounds(648, 480, 100, 30);
            Controls.Add(dgvPaquetes);
            Controls.Add(dgvContenido);
            Controls.Add(btnLeer);
            Controls.Add(btnSalir);
            btnLeer.Click += btnLeer_Click;
            btnSalir.Click += delegate { Close(); };
            KeyDown += delegate (object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Escape) Close(); };
            Load += delegate { CargaPaquetes(); };
        }

        private void CargaPaquetes()
        {
            // The query compares Fecha_Procesa with the literal shown here. Procesado overwrites
            // that column, so a processed package stops matching.
            dgvPaquetes.DataSource = ComponentesNetGeneral.ObtieneDatosParaDataTable("SELECT Nombre_Paquete, Sucursal, Fecha, Conexion FROM tblac_paquetes WHERE Envio_Recep = 2 AND Fecha_Procesa = '1900-01-01' ORDER BY Nombre_Paquete", AC_General.conexionGlobal);
        }

        private void btnLeer_Click(object sender, EventArgs e)
        {
            // The folder and the service address are read from tblac_config on every click.
            // Directory.CreateDirectory does nothing if the folder already exists.
            string ruta = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT Ruta_Paquetes FROM tblac_config", AC_General.conexionGlobal);
            Directory.CreateDirectory(ruta);
            AC_creaXML.obtiene.Url = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT Cnx_WebService FROM tblac_config", AC_General.conexionGlobal);
            // One table collects the counts for all selected packages, with one row per package
            // and element name.
            DataTable contenido = new DataTable();
            contenido.Columns.Add("Paquete");
            contenido.Columns.Add("Transacción");
            contenido.Columns.Add("Cantidad", typeof(int));
            // Only selected rows are read; with none selected, the summary comes out empty.
            foreach (DataGridViewRow fila in dgvPaquetes.SelectedRows)
            {
                string paquete = fila.Cells["Nombre_Paquete"].Value.ToString();
                try
                {
                    byte[] datos = AC_creaXML.obtiene.DownloadFile(paquete);
                    AC_creaXML.transferencia.WriteBinaryFile(datos, ruta, paquete);
                    ComponentesNetGeneral.Descomprime(paquete, ruta + Path.DirectorySeparatorChar);
                    XmlDocument xml = new XmlDocument();
                    // The XML file is named after the package without its extension: for a package
                    // named abc.zip, abc.xml is read from ruta.
                    xml.Load(Path.Combine(ruta, Path.GetFileNameWithoutExtension(paquete) + ".xml"));
                    foreach (XmlNode nodo in xml.DocumentElement.ChildNodes)
                    {
                        // Quotes in the package name are doubled so the Select filter stays valid.
                        // Counting example: children A, B, A yield the rows (A, 2) and (B, 1).
                        DataRow[] renglon = contenido.Select("Paquete = '" + paquete.Replace("'", "''") + "' AND Transacción = '" + nodo.Name + "'");
                        if (renglon.Length == 0)
                            contenido.Rows.Add(paquete, nodo.Name, 1);
                        else
                            renglon[0]["Cantidad"] = (int)renglon[0]["Cantidad"] + 1;
                    }
                    // This is reached only after the download, decompression and parsing all
                    // succeed, so a failed package still matches the pending query and can be read
                    // again later.
                    Procesado(paquete, datos.Length);
                }
                catch (Exception ex)
                {
                    // The error is caught per package, so one failure does not stop the rest of
                    // the loop.
                    MessageBox.Show("No se pudo leer el paquete " + paquete + ": " + ex.Message, "Archivos", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            dgvContenido.DataSource = contenido;
            CargaPaquetes();
        }

        private void Procesado(string paquete, int tamano)
        {
            // The date is stored as yyyyMMdd text, Tam_Bytes gets the downloaded byte count and
            // Carga is set to 0. The arguments follow the order of the ? marks.
            AC_General.Ejecuta(AC_General.conexionGlobal, "UPDATE tblac_paquetes SET Fecha_Procesa = ?, Tam_Bytes = ?, Carga = 0 WHERE Nombre_Paquete = ?", DateTime.Now.ToString("yyyyMMdd"), tamano, paquete);
        }
    }
}
