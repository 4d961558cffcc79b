// Sustituto de ADODB.Fields y ADODB.Field (Microsoft ActiveX Data Objects, COM): la lista de campos de un
// Recordset. Lo que se asigna a Value se convierte al tipo del campo, como hace ADO.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace ADODB
{
    public class Fields
    {
        private readonly Recordset rstDueño;
        internal readonly List<Field> lista = new List<Field>();

        internal Fields(Recordset rst)
        {
            rstDueño = rst;
        }

        public int Count
        {
            get { return lista.Count; }
        }

        public Field this[object Index]
        {
            get
            {
                if (Index is string)
                {
                    foreach (Field f in lista)
                        if (string.Equals(f.Name, (string)Index, StringComparison.OrdinalIgnoreCase))
                            return f;
                }
                else if (Index != null)
                {
                    int i = Convert.ToInt32(Index);
                    if (i >= 0 && i < lista.Count)
                        return lista[i];
                }
                throw new COMException("Item cannot be found in the collection corresponding to the requested name or ordinal.", unchecked((int)0x800A0CC1));
            }
        }

        /// <summary>
        /// DefinedSize, Attrib and FieldValue are ignored here, so a text field has no length
        /// limit; in ADO, DefinedSize sets the field's size.
        /// </summary>
        public void Append(string Name, DataTypeEnum Type, int DefinedSize = 0, FieldAttributeEnum Attrib = FieldAttributeEnum.adFldUnspecified, object FieldValue = null)
        {
            if (rstDueño.State != (int)ObjectStateEnum.adStateClosed)
                throw new COMException("Operation is not allowed in this context.", unchecked((int)0x800A0C93));
            foreach (Field f in lista)
                if (string.Equals(f.Name, Name, StringComparison.OrdinalIgnoreCase))
                    throw new COMException("Object is already in collection. Cannot append.", unchecked((int)0x800A0D27));
            lista.Add(new Field(rstDueño, lista.Count, Name, Type));
        }
    }

    /// <summary>
    /// This stub's Field has only Name, Type and Value, whereas ADO's Field also has DefinedSize,
    /// ActualSize and OriginalValue, among others.
    /// </summary>
    public class Field
    {
        private readonly Recordset rstDueño;
        private readonly int iOrdinal;

        internal Field(Recordset rst, int ordinal, string nombre, DataTypeEnum tipo)
        {
            rstDueño = rst;
            iOrdinal = ordinal;
            Name = nombre;
            Type = tipo;
        }

        public string Name { get; private set; }
        public DataTypeEnum Type { get; private set; }

        public object Value
        {
            get { return rstDueño.FilaActual()[iOrdinal]; }
            set
            {
                object[] fila = rstDueño.FilaActual();
                if (!rstDueño.bActualizable)
                    throw new COMException("Current Recordset does not support updating. This may be a limitation of the provider, or of the selected locktype.", unchecked((int)0x800A0CB3));
                fila[iOrdinal] = Convierte(value, Type);
            }
        }

        /// <summary>
        /// Converts a value to the field's type the way ADO coerces a Variant: text that holds a
        /// number goes through decimal first ("3.0" into an integer field gives 3), and Currency keeps
        /// four decimals without trailing zeros (2.5000 reads back as 2.5).
        /// </summary>
        internal static object Convierte(object valor, DataTypeEnum tipo)
        {
            if (valor == null || valor is DBNull)
                return DBNull.Value;
            CultureInfo cultura = CultureInfo.CurrentCulture;
            switch (tipo)
            {
                case DataTypeEnum.adVarWChar:
                    return Convert.ToString(valor, cultura);
                case DataTypeEnum.adSmallInt:
                    return Convert.ToInt16(Numero(valor));
                case DataTypeEnum.adInteger:
                    return Convert.ToInt32(Numero(valor));
                case DataTypeEnum.adBigInt:
                    return Convert.ToInt64(Numero(valor));
                case DataTypeEnum.adTinyInt:
                    return Convert.ToSByte(Numero(valor));
                case DataTypeEnum.adUnsignedTinyInt:
                    return Convert.ToByte(Numero(valor));
                case DataTypeEnum.adCurrency:
                    return Moneda(Convert.ToDecimal(Numero(valor)));
                case DataTypeEnum.adNumeric:
                    return Convert.ToDecimal(Numero(valor));
                case DataTypeEnum.adDouble:
                    return Convert.ToDouble(Numero(valor));
                case DataTypeEnum.adSingle:
                    return Convert.ToSingle(Numero(valor));
                case DataTypeEnum.adBoolean:
                    return Convert.ToBoolean(valor, cultura);
                case DataTypeEnum.adDBDate:
                case DataTypeEnum.adDBTimeStamp:
                    return Convert.ToDateTime(valor, cultura);
                default:
                    return valor;
            }
        }

        private static object Numero(object valor)
        {
            if (valor is string)
                return decimal.Parse(((string)valor).Trim(), NumberStyles.Any, CultureInfo.CurrentCulture);
            return valor;
        }

        /// <summary>
        /// A Currency value: rounded to four decimals, with no trailing zeros.
        /// </summary>
        internal static decimal Moneda(decimal valor)
        {
            return Math.Round(valor, 4) / 1.000000000000000000000000000000000m;
        }
    }
}
