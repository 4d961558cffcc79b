/*
 * Helpers for loading imported catalog data into the database and keeping ordering columns
 * consistent. creaComando builds commands on conexionGlobal1 with parameters named @p0, @p1 and so
 * on by position, and ejecuta, consultaEscalar and llenaTabla each open that connection, run one
 * command and close it again. VerificaEntablas sets VALIDO on article rows by checking
 * tblcatarticulos, and guardaSegmentables and grabaEntblSegmentbles then read VALIDO to choose
 * between insert, update or skip. That makes VerificaEntablas the step that must run first.
 * aumentaOrden shifts ordering numbers up to open a slot, and MoverArchivos copies a file between
 * folders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using EvsaNor;
using System.Data.Common;
using System.Web;

namespace IxtaLia
{
    partial class DP_LeeXML
    {
        /// <summary>
        /// Folder holding the running executable, captured once when the class is first used.
        /// </summary>
        public static string path = Application.StartupPath;

        /// <summary>
        /// Adds 1 to the order column of every row at or after position id in one of three tables,
        /// opening that position for a new entry: with id "3" and orders 2, 3, 5, the rows become
        /// 2, 4, 6. tipo 1 is tblcartas, 2 tblgrupospvenc, 3 tblmesas; any other value changes
        /// nothing.
        /// </summary>
        static void aumentaOrden(int tipo, string id)
        {
            DataTable drows = new DataTable();
            switch (tipo)
            {
                case 1:
                    // All matching rows are read into memory first, then each is updated by its
                    // code in a separate statement.
                    drows = llenaTabla("SELECT * FROM tblcartas WHERE ORDEN_CARTA >= @p0;", id);
                    foreach (DataRow row1 in drows.Rows)
                    {
                        ejecuta("UPDATE tblcartas SET ORDEN_CARTA = @p0 WHERE COD_CARTA = @p1;", Convert.ToInt32(row1["ORDEN_CARTA"].ToString()) + 1, row1["COD_CARTA"]);
                    }

                    break;

                case 2:
                    drows = llenaTabla("SELECT * FROM tblgrupospvenc WHERE ORD_GPO >= @p0;", id);
                    foreach (DataRow row2 in drows.Rows)
                    {
                        ejecuta("UPDATE tblgrupospvenc SET ORD_GPO = @p0 WHERE COD_GPO = @p1;", Convert.ToInt32(row2["ORD_GPO"].ToString()) + 1, row2["COD_GPO"]);
                    }
                    break;

                case 3:

                    drows = llenaTabla("SELECT * FROM tblmesas WHERE ORDEN_MES >= @p0;", id);
                    foreach (DataRow row3 in drows.Rows)
                    {
                        ejecuta("UPDATE tblmesas SET ORDEN_MES = @p0 WHERE COD_MESA = @p1;", Convert.ToInt32(row3["ORDEN_MES"].ToString()) + 1, row3["COD_MESA"].ToString());
                    }

                    break;

            }
        }

        private static DbCommand creaComando(string sql, object[] valores)
        {
            // Does not open the connection; the caller must open it before executing and close it
            // afterward.
            DbCommand comando = DP_General.conexionGlobal1.CreateCommand();
            comando.CommandText = sql;
            for (int i = 0; i < valores.Length; i++)
            {
                DbParameter parametro = comando.CreateParameter();
                // Names follow the array index, so the SQL must use @p0, @p1 in the same order as
                // the arguments: ejecuta(sql, 5, "A") binds @p0 = 5 and @p1 = "A".
                parametro.ParameterName = "@p" + i;
                // A null argument is sent as DBNull so the column receives SQL NULL.
                parametro.Value = valores[i] ?? DBNull.Value;
                comando.Parameters.Add(parametro);
            }
            return comando;
        }

        private static void ejecuta(string sql, params object[] valores)
        {
            DbCommand comando = creaComando(sql, valores);
            DP_General.conexionGlobal1.Open();
            try
            {
                comando.ExecuteNonQuery();
            }
            finally
            {
                DP_General.conexionGlobal1.Close();
            }
        }

        private static string consultaEscalar(string sql, params object[] valores)
        {
            DbCommand comando = creaComando(sql, valores);
            DP_General.conexionGlobal1.Open();
            try
            {
                object resultado = comando.ExecuteScalar();
                // No result row gives "", and a DBNull result also turns into "" through ToString;
                // callers compare COUNT results with the string "0".
                return resultado == null ? "" : resultado.ToString();
            }
            finally
            {
                DP_General.conexionGlobal1.Close();
            }
        }

        private static DataTable llenaTabla(string sql, params object[] valores)
        {
            DataTable tabla = new DataTable();
            DbCommand comando = creaComando(sql, valores);
            DP_General.conexionGlobal1.Open();
            try
            {
                using (DbDataReader lector = comando.ExecuteReader())
                {
                    // Load reads every row before the reader is disposed and the connection
                    // closes, so the table stays usable after return.
                    tabla.Load(lector);
                }
            }
            finally
            {
                DP_General.conexionGlobal1.Close();
            }
            return tabla;
        }

        /// <summary>
        /// Copies nombre from rutaOriginal to rutaFinal and leaves the source in place. An existing
        /// destination file is deleted first, because CopyTo without overwrite would fail. A
        /// missing destination folder is created. Nothing happens if the source folder or source
        /// file does not exist. Paths are joined with a backslash.
        /// </summary>
        public static void MoverArchivos(string rutaOriginal, string rutaFinal, string nombre)
        {

            DirectoryInfo directoryO = new DirectoryInfo(rutaOriginal);
            FileInfo fileO = new FileInfo(rutaOriginal + "\\" + nombre);
            FileInfo fileD = new FileInfo(rutaFinal + "\\" + nombre);
            if (directoryO.Exists == true)
            {
                DirectoryInfo directoryD = new DirectoryInfo(rutaFinal);
                if (directoryD.Exists == true)
                {
                    //Copia el Archivo de una carpeta a otra carpeta
                    if (fileD.Exists == true)
                    {
                        if (fileO.Exists == true)
                        {
                            // Deletes only when the source exists, so a missing source never
                            // removes the current destination.
                            fileD.Delete();
                            fileO.CopyTo(rutaFinal + "\\" + nombre);
                        }
                    }
                    else
                    {
                        if (fileO.Exists == true)
                        {
                            fileO.CopyTo(rutaFinal + "\\" + nombre);
                        }
                    }
                }
                else
                {
                    if (fileO.Exists == true)
                    {
                        System.IO.Directory.CreateDirectory(rutaFinal);
                        fileO.CopyTo(rutaFinal + "\\" + nombre);
                    }
                }
            }
        }

        /// <summary>
        /// Only rows whose COD1_ART equals codigo are changed; every other row keeps its current
        /// VALIDO.
        /// </summary>
        internal static void VerificaEntablas(DataTable Tabla, string codigo)
        {
            for (int i = 0; i < Tabla.Rows.Count; i++)
            {
                if (codigo == Tabla.Rows[i]["COD1_ART"].ToString())
                {
                    if (consultaEscalar("SELECT COUNT(*) FROM tblcatarticulos WHERE COD1_ART = @p0", codigo) == "0")
                        Tabla.Rows[i]["VALIDO"] = 1; //Nuevo articulo
                    else
                        Tabla.Rows[i]["VALIDO"] = 2; //Articulo a actualizar
                }
            }
        }

        /// <summary>
        /// Expects VALIDO on every row: Convert.ToInt32 throws on an empty or non-numeric value.
        /// Rows with 0 or 1 are inserted, rows with 2 are updated, and any other value is skipped.
        /// </summary>
        static void guardaSegmentables(DataTable Tabla)
        {
            // Computed once, so every article in the batch gets the same four dates FEC_UCO,
            // FEC_VEN, FEC_ING and FEC_UCP.
            string date = DateTime.Now.ToString("yyyy-MM-dd");
            for (int i = 0; i < Tabla.Rows.Count; i++)
            {
                switch (Convert.ToInt32(Tabla.Rows[i]["VALIDO"].ToString()))
                {
                    case 0:
                    case 1:
                        // Counts again before inserting, so a row marked 0 or 1 whose code already
                        // exists is left alone. New articles start with EXI_ACT and COD_AIM at 0,
                        // and numeric fields go through Convert.ToDecimal, which throws on empty
                        // text.
                        if (consultaEscalar("SELECT COUNT(COD1_ART) FROM tblcatarticulos WHERE COD1_ART = @p0;", Tabla.Rows[i]["COD1_ART"].ToString()) == "0")
                            ejecuta("INSERT INTO tblCatArticulos(COD1_ART, DES1_ART, DES2_ART, COD_MON, PTO_MAR, COD_IMP, IMP2_ART, ARCHIVO, ART_PAQ, COD_TIPO, ES_SERVICIO, REST_PTOS, VTA_SOLOBASE, COD_EMPRESA, ART_CAD, EXI_ACT, FEC_UCO, FEC_VEN, FEC_ING, FEC_UCP, COD_AIM, UND_CFDI,EQV_IMP1,EQV_IMP2,CVE_CFDI) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, 0, @p15, @p16, @p17, @p18, 0, @p19, @p20, @p21, @p22)",
                                Tabla.Rows[i]["COD1_ART"].ToString(), Tabla.Rows[i]["DES1_ART"].ToString(), Tabla.Rows[i]["DES2_ART"].ToString(), Convert.ToDecimal(Tabla.Rows[i]["COD_MON"].ToString()), Convert.ToDecimal(Tabla.Rows[i]["PTO_MAR"].ToString()), Convert.ToDecimal(Tabla.Rows[i]["COD_IMP"].ToString()), Convert.ToDecimal(Tabla.Rows[i]["IMP2_ART"].ToString()), Tabla.Rows[i]["ARCHIVO"].ToString(), Convert.ToDecimal(Tabla.Rows[i]["ART_PAQ"].ToString()), Convert.ToDecimal(Tabla.Rows[i]["COD_TIPO"].ToString()), Convert.ToDecimal(Tabla.Rows[i]["ES_SERVICIO"].ToString()), Convert.ToDecimal(Tabla.Rows[i]["REST_PTOS"].ToString()), Convert.ToDecimal(Tabla.Rows[i]["VTA_SOLOBASE"].ToString()), Convert.ToDecimal(Tabla.Rows[i]["COD_EMPRESA"].ToString()), Convert.ToDecimal(Tabla.Rows[i]["ART_CAD"].ToString()), date, date, date, date, Convert.ToDecimal(Tabla.Rows[i]["UND_CFDI"].ToString()), Convert.ToDecimal(Tabla.Rows[i]["EQV_IMP1"].ToString()), Convert.ToDecimal(Tabla.Rows[i]["EQV_IMP2"].ToString()), Tabla.Rows[i]["CVE_CFDI"].ToString()); //Nuevo
                        break;
                    case 2: //Editar articulo
                        // The update leaves the dates, stock, UND_CFDI, EQV_IMP1, EQV_IMP2 and
                        // CVE_CFDI as stored, and rewrites only the listed descriptive and pricing
                        // fields.
                        ejecuta("UPDATE tblcatarticulos SET ART_CAD = @p0, DES1_ART = @p1, DES2_ART = @p2, COD_MON = @p3, PTO_MAR = @p4, COD_IMP = @p5, IMP2_ART = @p6, ARCHIVO = @p7, ART_PAQ = @p8, COD_TIPO = @p9, ES_SERVICIO = @p10, REST_PTOS = @p11, VTA_SOLOBASE = @p12, COD_EMPRESA = @p13 WHERE COD1_ART = @p14",
                            Convert.ToDecimal(Tabla.Rows[i]["ART_CAD"].ToString()), Tabla.Rows[i]["DES1_ART"].ToString(), Tabla.Rows[i]["DES2_ART"].ToString(), Convert.ToDecimal(Tabla.Rows[i]["COD_MON"].ToString()), Convert.ToDecimal(Tabla.Rows[i]["PTO_MAR"].ToString()), Convert.ToDecimal(Tabla.Rows[i]["COD_IMP"].ToString()), Convert.ToDecimal(Tabla.Rows[i]["IMP2_ART"].ToString()), Tabla.Rows[i]["ARCHIVO"].ToString(), Convert.ToDecimal(Tabla.Rows[i]["ART_PAQ"].ToString()), Convert.ToDecimal(Tabla.Rows[i]["COD_TIPO"].ToString()), Convert.ToDecimal(Tabla.Rows[i]["ES_SERVICIO"].ToString()), Convert.ToDecimal(Tabla.Rows[i]["REST_PTOS"].ToString()), Convert.ToDecimal(Tabla.Rows[i]["VTA_SOLOBASE"].ToString()), Convert.ToDecimal(Tabla.Rows[i]["COD_EMPRESA"].ToString()), Tabla.Rows[i]["COD1_ART"].ToString()); //Guarda Cambios
                        break;
                }

            }
        }

        /// <summary>
        /// Links segment definitions only to articles marked VALIDO greater than 0 by
        /// VerificaEntablas. Rows still at 0 get no links here, even though guardaSegmentables may
        /// insert them.
        /// </summary>
        private static void grabaEntblSegmentbles(DataTable Tabla, DataTable TablaSegmentable)
        {
            // Clone copies the columns without rows, so Tmp holds only the filtered rows imported
            // below.
            DataTable Tmp = Tabla.Clone();
            DataRow[] row = Tabla.Select("VALIDO > 0");

            foreach (DataRow row1 in row)
            {
                Tmp.ImportRow(row1);
            }
            for (int i = 0; i < Tmp.Rows.Count; i++)
            {
                for (int e = 0; e < TablaSegmentable.Rows.Count; e++)
                {
                    // Compares every filtered article with every segment row; several segment rows
                    // may belong to one article.
                    if (Tmp.Rows[i]["COD1_ART"].ToString() == TablaSegmentable.Rows[e]["COD_ART"].ToString())
                    {
                        // Inserts a COD_ART, COD_UND and COD_SEG combination only when that exact
                        // triple is not already stored, so a repeated import adds no duplicates.
                        if (consultaEscalar("SELECT COUNT(*) FROM tblSegmentables WHERE (COD_ART = @p0) AND (COD_UND = @p1) AND (COD_SEG = @p2)", TablaSegmentable.Rows[e]["COD_ART"].ToString(), TablaSegmentable.Rows[e]["COD_UND"].ToString(), TablaSegmentable.Rows[e]["COD_SEG"].ToString()) == "0")
                            ejecuta("INSERT INTO tblSegmentables(COD_ART, COD_UND, COD_SEG)VALUES(@p0, @p1, @p2)", TablaSegmentable.Rows[e]["COD_ART"].ToString(), TablaSegmentable.Rows[e]["COD_UND"].ToString(), TablaSegmentable.Rows[e]["COD_SEG"].ToString());
                    }
                }
            }


        }
    }
}
