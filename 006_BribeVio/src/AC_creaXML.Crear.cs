/*
 * Builds one dependency's update package and registers and sends it. It reads the package folder
 * and the branch id from the central tables and creates the shared static doc with a root that
 * carries company, branch and date. It then appends one section per option flag, and Seccion fills
 * each section from a query on conexionPV. Codigos and Marcas turn each grouping table into
 * parameter values and a matching placeholder list. The XML is zipped with the format files and
 * deleted, logged in tblac_paquetes with Envio_Recep 0, then uploaded. Success sets that row to 1
 * and adds a tbldp_paquetes row in the dependency; any failure sets it to -1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using EvsaNor;
using Ionic.Zip;

namespace BribeVio
{
    partial class AC_creaXML
    {
        #region Crear XML
        /// <summary>
        /// Arma el paquete de actualización de una dependencia (según FrmAC018
        /// y el formato de paquete de la dependencia, DP_CreaXML de 011): un XML con las secciones marcadas en
        /// las pantallas 019-024, tomadas del punto de venta central; se comprime junto con los formatos de
        /// documentos en la carpeta de paquetes, se registra en tblac_paquetes y en tbldp_paquetes de la
        /// dependencia (conexion) y se sube al servicio de transferencia.
        /// </summary>
        public static void crear(DbConnection conexion)
        {
            // Every file of this run lives in this folder; CreateDirectory does nothing when the
            // folder already exists.
            ruta = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT Ruta_Paquetes FROM tblac_config", AC_General.conexionGlobal);
            Directory.CreateDirectory(ruta);
            //La dependencia destino sale de su conexión DP
            id = Convert.ToString(AC_General.Valor(AC_General.conexionGlobal, "SELECT Id_Sucursal FROM tblac_dependencias WHERE Conexion_Dp = ?", nombreconexion));
            nombreEmpresa = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT NOM_EMP FROM tblEmpresa", AC_General.conexionPV);
            //"AC_<sucursal>_<yyyyMMdd_HHmmss>"
            DateTime fechaActual = DateTime.Now;
            // This base name, plus ".zip", is the key in both registry tables, in the upload and
            // in the UPDATEs that follow.
            NombrePaquete = "AC_" + id + "_" + fechaActual.ToString("yyyyMMdd_HHmmss");
            nombre = NombrePaquete + ".xml";

            // doc must exist and have its root appended before any Seccion call, because Seccion
            // appends to doc.DocumentElement.
            doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
            XmlElement raiz = doc.CreateElement("Estructura_del_Paquete_de_Actualizacion");
            raiz.SetAttribute("Empresa", nombreEmpresa);
            raiz.SetAttribute("Sucursal", id);
            // The root date keeps only the day; the time to the second is only in the package
            // name.
            raiz.SetAttribute("Fecha", fechaActual.ToString("yyyyMMdd"));
            doc.AppendChild(raiz);

            //Precios
            if (PreciodeCatalogo_20)
                Seccion("Precios_de_Catalogo", "SELECT * FROM tblUndCosPreArt");
            // Sections appear in the XML in the order of these calls, and a flag that is off omits
            // its section entirely.
            if (ListasdePrecios_20)
            {
                Seccion("Listas_de_Precios", "SELECT * FROM tblPrecios");
                Seccion("Precios_por_Volumen", "SELECT * FROM tblPrecVolum");
            }
            if (Ofertas_20)
            {
                Seccion("Ofertas", "SELECT * FROM tblOfertas");
                Seccion("Lista_de_Ofertas", "SELECT * FROM tblListaDeOfertas");
            }
            if (Restricciones_20)
                Seccion("Restricciones_de_Venta", "SELECT * FROM tblArtRestringe");

            //Políticas (las de restaurante y las demás no tienen tablas en el punto de venta de aquí)
            if (Unidades_22)
                Seccion("Unidades", "SELECT * FROM tblCatUnidades");
            if (Servicios_22)
                Seccion("Servicios", "SELECT * FROM tblservicios");

            //Clientes, proveedores y artículos de las agrupaciones marcadas (un parámetro por código)
            object[] clientes = Codigos(AgrupacionesClientes);
            // With no codes the section is skipped, so an empty "IN ()" is never built.
            if (clientes.Length != 0)
            {
                // The codes array is passed as params, so each code binds to one "?" in order; the
                // returned element then carries the screen options as "1"/"0" attributes.
                XmlElement opciones = Seccion("Clientes", "SELECT * FROM tblCatClientes WHERE COD_CLI IN " + Marcas(clientes), clientes);
                opciones.SetAttribute("ListaPrecios", ListaPrecios_21 ? "1" : "0");
                opciones.SetAttribute("Ruta", Ruta_21 ? "1" : "0");
                opciones.SetAttribute("DatosCredito", DatosCreditos_21 ? "1" : "0");
                opciones.SetAttribute("Estatus", Estatus_21 ? "1" : "0");
                opciones.SetAttribute("Contactos", Contactos_21 ? "1" : "0");
                Seccion("Grupo_Agrupaciones_Cliente", "SELECT * FROM tblGpoClientes WHERE COD_CLI IN " + Marcas(clientes), clientes);
            }
            object[] proveedores = Codigos(AgrupacionesProveedores);
            if (proveedores.Length != 0)
            {
                XmlElement opciones = Seccion("Proveedores", "SELECT * FROM tblCatProveedor WHERE COD_PROV IN " + Marcas(proveedores), proveedores);
                opciones.SetAttribute("Descuentos", Descuentos_24 ? "1" : "0");
                opciones.SetAttribute("Contactos", Contactos_24 ? "1" : "0");
                Seccion("Grupo_Agrupaciones_Proveedor", "SELECT * FROM tblGpoAgrProveedor WHERE COD_PROV IN " + Marcas(proveedores), proveedores);
            }
            object[] articulos = Codigos(AgrupacionesArticulos);
            if (articulos.Length != 0)
            {
                Seccion("Articulos", "SELECT * FROM tblCatArticulos WHERE COD1_ART IN " + Marcas(articulos), articulos);
                // With UnidadBase_23 the extra filter keeps only rows whose EQV_UND is 1; the same
                // article codes bind to the IN list.
                XmlElement unidades = Seccion("Unidades_Articulo", "SELECT * FROM tblUndCosPreArt WHERE COD1_ART IN " + Marcas(articulos) + (UnidadBase_23 ? " AND EQV_UND = 1" : ""), articulos);
                unidades.SetAttribute("CostoPromedio", CostoPromedio_23 ? "1" : "0");
                unidades.SetAttribute("CostoReposicion", CostoDeReposicion_23 ? "1" : "0");
                unidades.SetAttribute("CostoUltimaCompra", CostoUltimaCompra_23 ? "1" : "0");
                Seccion("Grupo_Agrupaciones_Articulo", "SELECT * FROM tblGpoArticulos WHERE COD1_ART IN " + Marcas(articulos), articulos);
                if (ProveedorXArticulo_23)
                    Seccion("Proveedor_por_Articulo", "SELECT * FROM tblArtiProveedor WHERE COD1_ART IN " + Marcas(articulos), articulos);
                if (NivelesInventario_23)
                    Seccion("Niveles_de_Inventario", "SELECT * FROM tblExiPorAlmacen WHERE COD1_ART IN " + Marcas(articulos), articulos);
                // The article codes are matched against COD1_PAQ here rather than COD1_ART.
                if (Paquetes_23)
                    Seccion("Paquetes", "SELECT * FROM tblEncPaquetes WHERE COD1_PAQ IN " + Marcas(articulos), articulos);
            }

            //Formatos de documentos: sus archivos van dentro del zip
            contadorarregloF = 0;
            // The section is written only when Formatos exists and has a "formatos" column;
            // otherwise the counter stays 0 and no format file is zipped.
            if (Formatos != null && Formatos.Columns.Contains("formatos"))
            {
                XmlElement seccion = doc.CreateElement("Formatos_de_Documentos");
                raiz.AppendChild(seccion);
                foreach (DataRow fila in Formatos.Rows)
                {
                    XmlElement archivo = doc.CreateElement("Formato");
                    archivo.InnerText = fila["formatos"].ToString();
                    seccion.AppendChild(archivo);
                    ArchivosComprimir[contadorarregloF++] = fila["formatos"].ToString();
                }
            }

            string rutaArchivo = Path.Combine(ruta, nombre);
            // The XML is saved first because AddFile reads it from disk.
            doc.Save(rutaArchivo);

            //Se comprime el xml con los formatos y solo queda el zip
            ZipFile compresor = new ZipFile();
            // An empty directory name puts the XML at the root of the zip.
            compresor.AddFile(rutaArchivo, "");
            for (int i = 0; i < contadorarregloF; i++)
                compresor.AddFile(Path.Combine(path, "Formatos", ArchivosComprimir[i]), Path.GetDirectoryName(Path.Combine("Formatos", ArchivosComprimir[i])));
            compresor.Save(Path.Combine(ruta, NombrePaquete + ".zip"));
            // Only the zip stays in the package folder.
            File.Delete(rutaArchivo);

            string fecha = fechaActual.ToString("yyyyMMdd");
            // The row is written before the upload with Envio_Recep 0, and the zip size is cast to
            // int.
            AC_General.Ejecuta(AC_General.conexionGlobal, "INSERT INTO tblac_paquetes(Nombre_Paquete, Fecha, Conexion, Envio_Recep, Sucursal, Fecha_Crea, Carga, Tam_Bytes, Fecha_Procesa) VALUES (?, ?, ?, 0, ?, ?, 0, ?, '19000101')",
                NombrePaquete + ".zip", fecha, conexiondependencia, id, fecha, (int)new FileInfo(Path.Combine(ruta, NombrePaquete + ".zip")).Length);
            // paso records the last step reached, so the error message shows where the upload or a
            // registration failed.
            int paso = 0;
            try
            {
                paso = 1;
                url = ComponentesNetGeneral.BuscaRegistroConVariasCondiciones("SELECT Cnx_WebService FROM tblac_config", AC_General.conexionGlobal);
                obtiene.Url = url;
                paso = 2;
                obtiene.UploadFile(transferencia.ReadBinaryFile(ruta, NombrePaquete + ".zip"), NombrePaquete + ".zip");
                paso = 3;
                //La dependencia lo recibe (Envio_Recep 2, como los paquetes que la AC recibe de ella)
                AC_General.Ejecuta(conexion, "INSERT INTO tbldp_paquetes(Nombre_Paquete, Fecha, Conexion, Envio_Recep, Sucursal) VALUES (?, ?, ?, 2, ?)", NombrePaquete + ".zip", fecha, url, id);
                paso = 4;
                // The central row reaches 1 only after both the upload and the dependency insert
                // succeed.
                AC_General.Ejecuta(AC_General.conexionGlobal, "UPDATE tblac_paquetes SET Envio_Recep = 1 WHERE Nombre_Paquete = ?", NombrePaquete + ".zip");
            }
            catch (Exception ex)
            {
                // On failure the zip stays on disk and the row is marked -1.
                AC_General.Ejecuta(AC_General.conexionGlobal, "UPDATE tblac_paquetes SET Envio_Recep = -1 WHERE Nombre_Paquete = ?", NombrePaquete + ".zip");
                MessageBox.Show(paso + " -- " + System.Environment.NewLine + ex.Message + "-----" + ex.InnerException);
            }
        }

        /// <summary>
        /// Agrega a la raíz una sección con un elemento "Registro" por renglón de la consulta al punto de venta
        /// central y un elemento por columna.
        /// </summary>
        static XmlElement Seccion(string nombreSeccion, string sentencia, params object[] valores)
        {
            // Each row becomes a "Registro" element with one child per column, named after the
            // column, so column names must be valid XML names.
            DataTable tabla = AC_General.Consulta(AC_General.conexionPV, sentencia, valores);
            XmlElement seccion = doc.CreateElement(nombreSeccion);
            doc.DocumentElement.AppendChild(seccion);
            foreach (DataRow fila in tabla.Rows)
            {
                XmlElement registro = doc.CreateElement("Registro");
                foreach (DataColumn columna in tabla.Columns)
                {
                    XmlElement campo = doc.CreateElement(columna.ColumnName);
                    // Dates keep only the day, in yyyy-MM-dd. Null values give "" and, like empty
                    // strings, leave an empty element, so every Registro lists all columns.
                    string valor = fila[columna] is DateTime ? ((DateTime)fila[columna]).ToString("yyyy-MM-dd") : fila[columna].ToString();
                    if (valor != "")
                        campo.InnerText = valor;
                    registro.AppendChild(campo);
                }
                seccion.AppendChild(registro);
            }
            return seccion;
        }

        //Códigos de la tabla de agrupaciones, los valores de IN (?, ?)
        static object[] Codigos(DataTable tabla)
        {
            // A null table gives an empty array, which makes crear skip the matching sections.
            List<object> lista = new List<object>();
            if (tabla != null)
                foreach (DataRow fila in tabla.Rows)
                    lista.Add(fila["codigo"].ToString());
            return lista.ToArray();
        }

        static string Marcas(object[] codigos)
        {
            // One "?" per code, for example three codes give "(?, ?, ?)", which pairs with the
            // values that Codigos returns.
            return "(" + string.Join(", ", Enumerable.Repeat("?", codigos.Length)) + ")";
        }

        #endregion
    }
}
