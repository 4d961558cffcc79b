/*
 * Exercises the static Conexiones helpers: opening a connection from a string, running queries and
 * statements, and mapping a string prefix to a handler code. Failures come back as null or false,
 * and the error text is left in the static sMensajeDeError. For handler 3 the string that was
 * actually tried is left in sCadenaDeConexionGlobal, so the tests read those statics after each
 * call.
 */
using System;
using System.Data;
using System.Data.Common;
using PS_Conexiones;
using Xunit;

namespace PSCargoClientes.Tests
{
    public class ConexionesPruebas
    {
        [Fact]
        public void AbreDsnYDevuelveFilasReales()
        {
            // Conexion hands back a connection that is already open; the test only closes it.
            DbConnection cnx = Conexiones.Conexion("DSN=Delfin");
            Assert.NotNull(cnx);
            Assert.Equal(ConnectionState.Open, cnx.State);
            Assert.Equal("1", Conexiones.DevuelveValorConSentencia(cnx, "SELECT NUM_EMP FROM tblEmpresas WHERE NUM_EMP=1"));
            DataTable tabla = Conexiones.DevuelveDataTable(cnx, "SELECT NOM_EMP, CONEXION FROM tblEmpresas WHERE NUM_EMP=1");
            Assert.Equal("DSN=Empresa", tabla.Rows[0]["CONEXION"].ToString());
            using (DbDataReader lector = Conexiones.DevuelveDataReader(cnx, "SELECT NUM_EMP FROM tblEmpresas ORDER BY NUM_EMP"))
            {
                Assert.True(lector.Read());
                Assert.Equal(1, Convert.ToInt32(lector[0]));
            }
            int iAfectados = 0;
            // The ref overload also reports the rows affected. Both overloads return false when
            // the statement fails.
            Assert.True(Conexiones.EjecutaSentencia(cnx, "UPDATE tblEmpresas SET NOM_EMP=NOM_EMP WHERE NUM_EMP=1", ref iAfectados));
            Assert.False(Conexiones.EjecutaSentencia(cnx, "UPDATE tblNoExiste SET X=1"));
            // The error is compared in lower case so the table name matches whatever case the
            // server uses.
            Assert.Contains("tblnoexiste", Conexiones.sMensajeDeError.ToLower());
            cnx.Close();
        }

        [Fact]
        public void CadenaQueNoConectaDevuelveNullYMensaje()
        {
            // Clearing the message first proves this failed call is the one that set it.
            Conexiones.sMensajeDeError = "";
            Assert.Null(Conexiones.Conexion("DSN=NoExisteEsteOrigen"));
            Assert.NotEqual("", Conexiones.sMensajeDeError);
        }

        [Fact]
        public void ManejadorSegunElPrefijoYCadenaSqlReconstruida()
        {
            // The handler code is chosen by the string's prefix: Jet → 2, DSN → 4, SQLOLEDB → 3.
            // Code 4 maps to the System.Data.Odbc provider name, and an unknown code such as 9
            // maps to "".
            Assert.Equal(2, Conexiones.DevuelveManejadorBaseDeDatos("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=x.mdb"));
            Assert.Equal(4, Conexiones.DevuelveManejadorBaseDeDatos("DSN=Delfin"));
            Assert.Equal(3, Conexiones.DevuelveManejadorBaseDeDatos("Provider=SQLOLEDB;Password=x"));
            Assert.Equal("System.Data.Odbc", Conexiones.ManejadorSeleccionado(4));
            Assert.Equal("", Conexiones.ManejadorSeleccionado(9));
            // El código 3 rehace la cadena por posición; la clave desconocida hace fallar al abrir, así que queda null.
            Assert.Null(Conexiones.Conexion("Provider=SQLOLEDB.1; Password=secreto; Persist Security Info=True; User ID=sa; Catalogo=PV; Data Source=127.0.0.1,1", 3));
            Assert.Equal("Server=127.0.0.1,1;Catalogo=PV;Persist Security Info=False;User ID=sa;Password=secreto;", Conexiones.sCadenaDeConexionGlobal);
            // Con menos de seis partes (la cadena de confianza) se quedan el servidor y la base de quien llama.
            Assert.Null(Conexiones.Conexion("Provider=SQLOLEDB.1; Integrated Security=SSPI; Initial Catalog=PV; Data Source=127.0.0.1,1; Connect Timeout=1", 3));
            Assert.Equal("integrated security=SSPI;initial catalog=PV;data source=127.0.0.1,1;connect timeout=1", Conexiones.sCadenaDeConexionGlobal);
        }
    }
}
