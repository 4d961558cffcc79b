// Sustituto de ADODB.Connection (Microsoft ActiveX Data Objects, COM): una conexión ODBC de System.Data.Odbc
// abierta con la misma cadena (DSN=...). Solo los miembros que llaman 001 MonComandas y 007 EllaZo.
using System;
using System.Data;
using System.Data.Odbc;
using System.Runtime.InteropServices;

namespace ADODB
{
    public class Connection
    {
        internal OdbcConnection cnxOdbc;

        public int State
        {
            get { return cnxOdbc != null && cnxOdbc.State == ConnectionState.Open ? (int)ObjectStateEnum.adStateOpen : (int)ObjectStateEnum.adStateClosed; }
        }

        /// <summary>La cadena con que se abrió (PS_FuncionesVB abre con ella su propia conexión).</summary>
        public string ConnectionString
        {
            get { return cnxOdbc == null ? "" : cnxOdbc.ConnectionString; }
        }

        public void Open(string ConnectionString = "", string UserID = "", string Password = "", int Options = -1)
        {
            if (State == (int)ObjectStateEnum.adStateOpen)
                throw new COMException("Operation is not allowed when the object is open.", unchecked((int)0x800A0E79));
            string sCadena = ConnectionString ?? "";
            if (!string.IsNullOrEmpty(UserID))
                sCadena += ";UID=" + UserID;
            if (!string.IsNullOrEmpty(Password))
                sCadena += ";PWD=" + Password;
            cnxOdbc = new OdbcConnection(sCadena);
            cnxOdbc.Open();
        }

        public void Close()
        {
            if (State != (int)ObjectStateEnum.adStateOpen)
                throw new COMException("Operation is not allowed when the object is closed.", unchecked((int)0x800A0E78));
            cnxOdbc.Close();
        }

        internal OdbcConnection ConexionAbierta()
        {
            if (State != (int)ObjectStateEnum.adStateOpen)
                throw new COMException("Operation is not allowed when the object is closed.", unchecked((int)0x800A0E78));
            return cnxOdbc;
        }
    }
}
