/*
 * Builds a two-level TreeView from a group query and a per-group member query, and records a
 * customer charge by reading the customer's credit term, trying folio pairs until one is not yet
 * present in tblEncCargosAbonos, inserting the header, then raising the customer's balance. Busca
 * and Ejecuta each open a connection from the global connection string and driver byte and close
 * it after one statement, while the tree builder shares one connection across all its queries.
 * Text values from callers go through EscapaTexto before being placed between quotes in SQL.
 */
using System;
using System.Data;
using System.Windows.Forms;
using PS_Conexiones;
using PS_Formatos;
using PS_Folios;
using System.Data.Common;
using PS_VariablesGlobales;

namespace PS_CargoClientes
{
    class clsOperacion
    {
        /// <summary>
        /// sentencia1 must return DES_GPO and COD_GPO; sentencia2 must be text that the group's
        /// integer code, appended as digits, completes into a query returning COD_GPO, DES_AGR and
        /// COD_AGR. Every node added is checked, and the node Name holds the code.
        /// </summary>
        public void ArbolActualizacion(TreeView arbol, string sentencia1, string sentencia2)
        {
            DataTable dtbPadre, dtbHijo;
            TreeNode nodoPadre, nodoHijo;
            DbConnection cnxBaseDatos = null;
            cnxBaseDatos = Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD);
            dtbPadre = Conexiones.DevuelveDataTable(cnxBaseDatos, sentencia1);
            for (int i = 0; i < dtbPadre.Rows.Count; i++)
            {
                nodoPadre = new TreeNode();
                Int32 IiCodGpoInv = 0;
                nodoPadre.Text = dtbPadre.Rows[i]["DES_GPO"].ToString();
                IiCodGpoInv = Convert.ToInt32(dtbPadre.Rows[i]["COD_GPO"]);
                nodoPadre.Name = dtbPadre.Rows[i]["COD_GPO"].ToString();
                // For group code 7 the statement run is sentencia2 followed by "7".
                dtbHijo = Conexiones.DevuelveDataTable(cnxBaseDatos, sentencia2 + IiCodGpoInv);
                if (dtbHijo.Rows.Count > 0)
                {
                    for (int j = 0; j < dtbHijo.Rows.Count; j++)
                    {
                        nodoHijo = new TreeNode();
                        // Only member rows whose COD_GPO matches the parent's code become child
                        // nodes; others leave an empty node that is never added.
                        if (Convert.ToInt32(dtbHijo.Rows[j]["COD_GPO"]) == IiCodGpoInv)
                        {
                            nodoHijo.Text = dtbHijo.Rows[j]["DES_AGR"].ToString();
                            nodoHijo.Checked = true;
                            nodoHijo.Name = dtbHijo.Rows[j]["COD_AGR"].ToString();
                            nodoPadre.Nodes.Add(nodoHijo);
                        }
                    }
                }
                nodoPadre.Checked = true;
                nodoPadre.Name = dtbPadre.Rows[i]["COD_GPO"].ToString();
                arbol.Nodes.Add(nodoPadre);
            }
            cnxBaseDatos.Close();
        }

        /// <summary>
        /// Stores the charge header under a fresh document folio, then adds TotalIva to the customer's
        /// balance; on folio exhaustion it warns and returns with nothing written.
        /// </summary>
        public void GrabarCargo(int Estatus, Decimal Total, string ClienteCodigo, string CodigoConcepto, DateTimePicker Fecha, Decimal TotalIva, Decimal Iva)
        {
            int liGraba, liContador, liModificaFolio;
            string sFolio, lsSql, sFolioGlobal;
            DateTime gloFecha;
            DateTime gloHora;
            string sCliente = "";
            decimal ldblSalCliente = 0;
            decimal ldblTIVA = 0;
            decimal ldblTotNeto = 0;
            decimal ldblIVA = 0;
            int iPlazo;
            DataTable rstCliente;
            clsFolios glbFolios = new clsFoliosClass();

            ldblSalCliente = TotalIva;   // Suma iva todo!!!
            ldblTIVA = Iva;  // Es el iva por importe
            ldblIVA = TotalIva;
            // With Total 100 and TotalIva 116, ldblTotNeto is 16, which goes to IVA_DOC, while
            // TotalIva fills SAL_DOC and IMP_DOC and Iva fills POR_IMP.
            ldblTotNeto = TotalIva - Total;  // Es el iva total
            iPlazo = 0;

            sCliente = ClienteCodigo;
            gloHora = Fecha.Value;
            gloFecha = Fecha.Value;
       // OBTENEMOS EL PLAZO DE PAGO DEL CLIENTE
            lsSql = "SELECT PLA_CRE FROM tblCatClientes WHERE COD_CLI='" + EscapaTexto(sCliente) + "';";
            rstCliente = Busca(lsSql);
            // An unknown customer leaves the term at 0.
            if (rstCliente.Rows.Count > 0) 
            {
                iPlazo = Convert.ToInt32(rstCliente.Rows[0]["PLA_CRE"].ToString());
            }

         // ACTUALIZAMOS LA TABLA TblCatClientes
            //  Actualizar la fecha de ultimo movimiento y el saldo a la fecha del cliente
            
            // Antes de agregar el movimiento hay que generar los folios
            liGraba = 0;
            liContador = 0;
            liModificaFolio = 0;
            string sConce = CodigoConcepto;
            
            // Each pass checks the candidate folio against existing headers and inserts only when
            // it is absent; collisions keep the loop going.
            do
            {
               sFolio = glbFolios.GeneraFolio(false, sConce, Globales.sCadenaDeConexionBD, 1, false);
               sFolioGlobal = glbFolios.RegresaFolioGrl(false, "CCLI", Globales.sCadenaDeConexionBD);
               lsSql = "SELECT FOL_DOC FROM tblEncCargosAbonos WHERE FOL_DOC='" + sFolio + "';";
               rstCliente = Busca(lsSql);
               if (rstCliente.Rows.Count == 0) 
               {
                   lsSql = "INSERT INTO tblEncCargosAbonos (FOL_DOC,FOL_GRL,COD_CON,CON_CEP,CON_GRL,COD_CLI,FEC_DOC,FEC_REG,SAL_DOC,HORA_DOC,COD_USU,IMP_DOC,IVA_DOC,POR_IMP,COD_STS,NOTA,PLA_PAG,COD_CAJ,COD_SUCU,CONTAB,FOL_LIQ,ENVIADO) VALUES ('" + sFolio + "','" + sFolioGlobal + "','" + EscapaTexto(sConce) + "','" + EscapaTexto(sConce) + "','CCLI','" + EscapaTexto(sCliente) + "'," + Formatos.GenerarFecha(gloFecha, Globales.bytManejadorBD) + "," + Formatos.GenerarFecha(System.DateTime.Now, Globales.bytManejadorBD) + "," + ldblIVA + "," + Formatos.GenerarHora(gloHora, Globales.bytManejadorBD) + ",'" + clsCargoClientes.sUsuReg + "'," + ldblIVA + "," + ldblTotNeto + "," + ldblTIVA + "," + Estatus + ",' '," + iPlazo + "," + clsCargoClientes.iCajaCXC + ",'" + clsCargoClientes.sCodSucu + "',0,'',0);";
                   if (!Ejecuta(lsSql))
                   {
                       // Returning here leaves no header and no balance change.
                       MessageBox.Show("No es posible grabar el movimiento", "Cargo a clientes", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                       return;
                   }
                   liGraba = 1;
               }
               else
               {
                   // Once liContador reaches 40 with no insert, the generators are called with
                   // true and the counter restarts, at most three times; the fourth time the
                   // counter reaches 40, the method warns and gives up.
                   if (liContador >= 40 && liGraba == 0)
                   {
                       if (liModificaFolio == 3)
                       {
                           MessageBox.Show("No es posible grabar el movimiento", "Revisa consecutivo de folios", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                           return; 
                       }
                       sFolio = glbFolios.GeneraFolio(true, sConce, Globales.sCadenaDeConexionBD, 1, false);
                       sFolioGlobal = glbFolios.RegresaFolioGrl(true, "CCLI", Globales.sCadenaDeConexionBD);
                       liModificaFolio++;
                       liContador = 0;
                   }
                   else
                   {
                       sFolio = glbFolios.GeneraFolio(false, sConce, Globales.sCadenaDeConexionBD, 1, false);
                       sFolioGlobal = glbFolios.RegresaFolioGrl(false, "CCLI", Globales.sCadenaDeConexionBD);
                   }
               }
               liContador++;
            } while (liGraba == 0);
            // Reached only after a successful insert, because both failure paths return from
            // inside the loop.
            sFolio = glbFolios.GeneraFolio(true, sConce, Globales.sCadenaDeConexionBD, 1, false);
            sFolioGlobal = glbFolios.RegresaFolioGrl(true, "CCLI", Globales.sCadenaDeConexionBD);
            // The balance rises by TotalIva, the same amount stored in the header's SAL_DOC.
            lsSql = "UPDATE tblCatClientes SET FEC_UPAG=" + Formatos.GenerarFecha(System.DateTime.Now, Globales.bytManejadorBD) + ",SAL_CLI=SAL_CLI+" + ldblSalCliente + " WHERE COD_CLI='" + EscapaTexto(sCliente) + "';";
            Ejecuta(lsSql);
            
        }
        internal DataTable Busca(string sentencia)
        {
            DataTable iTablaReferida;
            DbConnection cnxBaseDatos = null;
            cnxBaseDatos = Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD);
            iTablaReferida = Conexiones.DevuelveDataTable(cnxBaseDatos, sentencia);
            cnxBaseDatos.Close();
            return iTablaReferida;
        }

        /// <summary>
        /// Returns false when the statement throws; the exception text is then in
        /// Conexiones.sMensajeDeError. An empty statement also gives false.
        /// </summary>
        private bool Ejecuta(string sentencia)
        {
            DbConnection cnxBaseDatos = null;
            cnxBaseDatos = Conexiones.Conexion(Globales.sCadenaDeConexionBD, Globales.bytManejadorBD);
            bool bResultado = Conexiones.EjecutaSentencia(cnxBaseDatos, sentencia);
            cnxBaseDatos.Close();
            return bResultado;
        }

        /// <summary>
        /// iva is a percentage: Importe 100 with iva 16 gives 100 + 100 × 0.16 = 116.
        /// </summary>
        internal decimal SumaIva(decimal Importe, decimal iva)
        {
            decimal importeTotal = Importe + (Importe * (iva / 100));
            return importeTotal;
        }

        /// <summary>
        /// Doubles each single quote so the text stays one SQL string literal, e.g. a'b becomes
        /// a''b; null is returned as null.
        /// </summary>
        private static string EscapaTexto(string sTexto)
        {
            return sTexto == null ? null : sTexto.Replace("'", "''");
        }
     }
}
