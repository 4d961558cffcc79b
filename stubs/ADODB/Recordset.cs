// Sustituto de ADODB.Recordset (Microsoft ActiveX Data Objects, COM). Un Recordset abierto con una consulta
// la corre por la conexión ODBC y guarda en memoria las filas y los valores reales que devuelve (de solo
// lectura, como los abren 001 y 007); uno armado con Fields.Append y Open() es un recordset de cliente en
// memoria con AddNew/Update/Delete/Sort. Solo los miembros que llaman 001 MonComandas y 007 EllaZo.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

namespace ADODB
{
    public class Recordset
    {
        private class Fila
        {
            public object[] Valores;
            public bool Borrada;
        }

        /// <summary>
        /// The page size for AbsolutePage is fixed here. ADO's PageSize also defaults to ten rows,
        /// but this stub has no PageSize property to change it.
        /// </summary>
        private const int iTamañoPagina = 10;
        private readonly List<Fila> filas = new List<Fila>();
        private List<Fila> vista = new List<Fila>();
        private int iPosicion;
        private bool bAbierto;
        private string sOrden = "";
        internal bool bActualizable;

        public Recordset()
        {
            Fields = new Fields(this);
            CursorLocation = CursorLocationEnum.adUseServer;
        }

        public Fields Fields { get; private set; }

        /// <summary>
        /// This value is stored but never read, so server and client cursors behave the same in
        /// this stub.
        /// </summary>
        public CursorLocationEnum CursorLocation { get; set; }

        public int State
        {
            get { return bAbierto ? (int)ObjectStateEnum.adStateOpen : (int)ObjectStateEnum.adStateClosed; }
        }

        /// <summary>
        /// With no source it opens the fields appended so far as an empty client recordset; with a SQL
        /// text and a Connection it runs the query and keeps every row read.
        /// </summary>
        public void Open(object Source = null, object ActiveConnection = null, CursorTypeEnum CursorType = CursorTypeEnum.adOpenUnspecified, LockTypeEnum LockType = LockTypeEnum.adLockUnspecified, int Options = -1)
        {
            if (bAbierto)
                throw new COMException("Operation is not allowed when the object is open.", unchecked((int)0x800A0E79));
            filas.Clear();
            if (Source == null)
            {
                bActualizable = true;
            }
            else
            {
                // ADO also accepts a connection string as ActiveConnection. This stub accepts only
                // a Connection object and throws for anything else.
                Connection cnx = ActiveConnection as Connection;
                if (cnx == null)
                    throw new COMException("The connection cannot be used to perform this operation. It is either closed or invalid in this context.", unchecked((int)0x800A0E7D));
                // CursorType and LockType are ignored, so a query recordset is always read-only
                // here, whereas ADO allows editing when an optimistic or pessimistic lock is
                // requested.
                bActualizable = false;
                Fields.lista.Clear();
                using (OdbcCommand cmd = new OdbcCommand(Convert.ToString(Source), cnx.ConexionAbierta()))
                using (OdbcDataReader lector = cmd.ExecuteReader())
                {
                    DataTable esquema = lector.GetSchemaTable();
                    for (int i = 0; i < lector.FieldCount; i++)
                    {
                        int iEscala = 0;
                        if (esquema != null && esquema.Columns.Contains("NumericScale") && !(esquema.Rows[i]["NumericScale"] is DBNull))
                            iEscala = Convert.ToInt32(esquema.Rows[i]["NumericScale"]);
                        Fields.lista.Add(new Field(this, i, lector.GetName(i), TipoAdo(lector.GetFieldType(i), iEscala)));
                    }
                    while (lector.Read())
                    {
                        object[] valores = new object[lector.FieldCount];
                        for (int i = 0; i < lector.FieldCount; i++)
                        {
                            valores[i] = lector.IsDBNull(i) ? DBNull.Value : lector.GetValue(i);
                            if (Fields.lista[i].Type == DataTypeEnum.adCurrency)
                                valores[i] = Field.Convierte(valores[i], DataTypeEnum.adCurrency);
                        }
                        filas.Add(new Fila { Valores = valores });
                    }
                }
            }
            bAbierto = true;
            sOrden = "";
            vista = new List<Fila>(filas);
            iPosicion = 0;
        }

        /// <summary>
        /// A DECIMAL with four decimals stands for SQL Server's money, so it reads as Currency.
        /// </summary>
        private static DataTypeEnum TipoAdo(Type tipo, int iEscala)
        {
            if (tipo == typeof(string)) return DataTypeEnum.adVarWChar;
            if (tipo == typeof(short)) return DataTypeEnum.adSmallInt;
            if (tipo == typeof(int)) return DataTypeEnum.adInteger;
            if (tipo == typeof(long)) return DataTypeEnum.adBigInt;
            if (tipo == typeof(sbyte)) return DataTypeEnum.adTinyInt;
            if (tipo == typeof(byte)) return DataTypeEnum.adUnsignedTinyInt;
            if (tipo == typeof(decimal)) return iEscala == 4 ? DataTypeEnum.adCurrency : DataTypeEnum.adNumeric;
            if (tipo == typeof(double)) return DataTypeEnum.adDouble;
            if (tipo == typeof(float)) return DataTypeEnum.adSingle;
            if (tipo == typeof(bool)) return DataTypeEnum.adBoolean;
            if (tipo == typeof(DateTime)) return DataTypeEnum.adDBTimeStamp;
            if (tipo == typeof(TimeSpan)) return DataTypeEnum.adDBTime;
            if (tipo == typeof(Guid)) return DataTypeEnum.adGUID;
            if (tipo == typeof(byte[])) return DataTypeEnum.adVarBinary;
            return DataTypeEnum.adVariant;
        }

        public void Close()
        {
            Abierto();
            bAbierto = false;
            filas.Clear();
            vista.Clear();
        }

        public bool BOF
        {
            get { Abierto(); return RecordCount == 0 || iPosicion < 0; }
        }

        public bool EOF
        {
            get { Abierto(); return RecordCount == 0 || iPosicion >= vista.Count; }
        }

        /// <summary>
        /// Rows that are not deleted. Read-only query recordsets also give the real count here.
        /// </summary>
        public int RecordCount
        {
            get
            {
                Abierto();
                int n = 0;
                foreach (Fila f in vista)
                    if (!f.Borrada) n++;
                return n;
            }
        }

        public void MoveFirst()
        {
            Abierto();
            iPosicion = 0;
            while (iPosicion < vista.Count && vista[iPosicion].Borrada) iPosicion++;
        }

        public void MoveNext()
        {
            if (EOF)
                throw new COMException("Either BOF or EOF is True, or the current record has been deleted. Requested operation requires a current record.", unchecked((int)0x800A0BCD));
            iPosicion++;
            while (iPosicion < vista.Count && vista[iPosicion].Borrada) iPosicion++;
        }

        /// <summary>
        /// FieldList and Values are ignored, so every field of the new row starts as DBNull. ADO
        /// would fill the listed fields with the given values.
        /// </summary>
        public void AddNew(object FieldList = null, object Values = null)
        {
            Abierto();
            if (!bActualizable)
                throw new COMException("Current Recordset does not support updating. This may be a limitation of the provider, or of the selected locktype.", unchecked((int)0x800A0CB3));
            object[] valores = new object[Fields.Count];
            for (int i = 0; i < valores.Length; i++) valores[i] = DBNull.Value;
            Fila f = new Fila { Valores = valores };
            filas.Add(f);
            vista.Add(f);
            iPosicion = vista.Count - 1;
        }

        /// <summary>
        /// The values are already in the row when assigned, so there is nothing left to send.
        /// </summary>
        public void Update(object Fields = null, object Values = null)
        {
            // Unlike ADO, the Fields and Values arguments are ignored; only the check for a
            // current row remains.
            FilaActual();
        }

        /// <summary>
        /// Marks the current row deleted; the cursor stays on it until the next move, which skips it.
        /// </summary>
        public void Delete(AffectEnum AffectRecords = AffectEnum.adAffectCurrent)
        {
            // AffectRecords is ignored, so only the current row is ever deleted, never the group
            // or all rows that ADO allows.
            FilaActual();
            if (!bActualizable)
                throw new COMException("Current Recordset does not support updating. This may be a limitation of the provider, or of the selected locktype.", unchecked((int)0x800A0CB3));
            vista[iPosicion].Borrada = true;
        }

        /// <summary>
        /// Field names separated by commas, each optionally followed by ASC or DESC. The rows are
        /// reordered (ties keep their order) and the cursor goes to the first one.
        /// </summary>
        public string Sort
        {
            get { return sOrden; }
            set
            {
                Abierto();
                sOrden = value ?? "";
                List<KeyValuePair<int, bool>> claves = new List<KeyValuePair<int, bool>>();
                foreach (string parte in sOrden.Split(','))
                {
                    string[] p = parte.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (p.Length == 0) continue;
                    int iCampo = Fields.lista.IndexOf(Fields[p[0]]);
                    claves.Add(new KeyValuePair<int, bool>(iCampo, p.Length > 1 && p[1].Equals("DESC", StringComparison.OrdinalIgnoreCase)));
                }
                List<Fila> nueva = new List<Fila>();
                foreach (Fila f in filas)
                    if (!f.Borrada) nueva.Add(f);
                List<KeyValuePair<int, Fila>> orden = new List<KeyValuePair<int, Fila>>();
                for (int i = 0; i < nueva.Count; i++) orden.Add(new KeyValuePair<int, Fila>(i, nueva[i]));
                orden.Sort((a, b) =>
                {
                    foreach (KeyValuePair<int, bool> c in claves)
                    {
                        int r = Compara(a.Value.Valores[c.Key], b.Value.Valores[c.Key]);
                        if (r != 0) return c.Value ? -r : r;
                    }
                    return a.Key.CompareTo(b.Key);
                });
                vista = new List<Fila>();
                foreach (KeyValuePair<int, Fila> k in orden) vista.Add(k.Value);
                iPosicion = 0;
            }
        }

        private static int Compara(object a, object b)
        {
            bool aNulo = a == null || a is DBNull, bNulo = b == null || b is DBNull;
            if (aNulo || bNulo) return aNulo == bNulo ? 0 : (aNulo ? -1 : 1);
            if (a is string || b is string)
                return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCultureIgnoreCase);
            if (a is DateTime || b is DateTime)
                return Convert.ToDateTime(a).CompareTo(Convert.ToDateTime(b));
            return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
        }

        /// <summary>
        /// The 1-based ordinal of the current row, or adPosBOF / adPosEOF / adPosUnknown.
        /// </summary>
        public PositionEnum AbsolutePosition
        {
            get
            {
                Abierto();
                if (RecordCount == 0) return PositionEnum.adPosUnknown;
                if (iPosicion < 0) return PositionEnum.adPosBOF;
                if (iPosicion >= vista.Count) return PositionEnum.adPosEOF;
                int n = 0;
                for (int i = 0; i <= iPosicion; i++)
                    if (!vista[i].Borrada) n++;
                return (PositionEnum)Math.Max(n, 1);
            }
            set { IrAOrdinal((int)value); }
        }

        /// <summary>
        /// The page (of ten rows) holding the current row; set, it goes to the first row of that page.
        /// </summary>
        public PositionEnum AbsolutePage
        {
            get
            {
                PositionEnum pos = AbsolutePosition;
                if ((int)pos < 1) return pos;
                return (PositionEnum)(((int)pos - 1) / iTamañoPagina + 1);
            }
            set { IrAOrdinal((int)value < 1 ? (int)value : ((int)value - 1) * iTamañoPagina + 1); }
        }

        private void IrAOrdinal(int ordinal)
        {
            Abierto();
            if (ordinal == (int)PositionEnum.adPosBOF) { iPosicion = -1; return; }
            if (ordinal == (int)PositionEnum.adPosEOF) { iPosicion = vista.Count; return; }
            if (ordinal < 1 || ordinal > RecordCount)
                throw new COMException("Arguments are of the wrong type, are out of acceptable range, or are in conflict with one another.", unchecked((int)0x800A0BB9));
            int n = 0;
            for (int i = 0; i < vista.Count; i++)
            {
                if (vista[i].Borrada) continue;
                if (++n == ordinal) { iPosicion = i; return; }
            }
        }

        /// <summary>
        /// adClipString text from the current row on: columns joined by ColumnDelimeter (tab when
        /// empty), each row ended by RowDelimeter (carriage return when empty), nulls as NullExpr. The
        /// cursor ends after the last row read.
        /// </summary>
        public string GetString(StringFormatEnum StringFormat = StringFormatEnum.adClipString, int NumRows = -1, string ColumnDelimeter = "", string RowDelimeter = "", string NullExpr = "")
        {
            if (EOF)
                throw new COMException("Either BOF or EOF is True, or the current record has been deleted. Requested operation requires a current record.", unchecked((int)0x800A0BCD));
            string sColumna = string.IsNullOrEmpty(ColumnDelimeter) ? "\t" : ColumnDelimeter;
            string sRenglon = string.IsNullOrEmpty(RowDelimeter) ? "\r" : RowDelimeter;
            StringBuilder sb = new StringBuilder();
            int iLeidos = 0;
            while (!EOF && (NumRows < 0 || iLeidos < NumRows))
            {
                object[] valores = FilaActual();
                for (int i = 0; i < valores.Length; i++)
                {
                    if (i > 0) sb.Append(sColumna);
                    sb.Append(valores[i] is DBNull ? NullExpr : Convert.ToString(valores[i], CultureInfo.CurrentCulture));
                }
                sb.Append(sRenglon);
                iLeidos++;
                MoveNext();
            }
            return sb.ToString();
        }

        internal object[] FilaActual()
        {
            Abierto();
            if (iPosicion < 0 || iPosicion >= vista.Count || vista[iPosicion].Borrada)
                throw new COMException("Either BOF or EOF is True, or the current record has been deleted. Requested operation requires a current record.", unchecked((int)0x800A0BCD));
            return vista[iPosicion].Valores;
        }

        private void Abierto()
        {
            if (!bAbierto)
                throw new COMException("Operation is not allowed when the object is closed.", unchecked((int)0x800A0E78));
        }
    }
}
