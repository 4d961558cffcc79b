/*
 * Tests ClassMulticom against a local stub of the provider: recharges, service payments, balances,
 * reversals and MAC registration over both the asmx service and the ServicioTAE endpoints, plus
 * loading companies and amounts into the Empresa DSN. The constructor aims both settings and the
 * asmx URL at the stub's port and then calls MacAddress; each test calls ClassMulticom methods and
 * reads the outcome from its properties Confirmacion, Folio, Saldo, Descripcion or
 * RespuestaMacAddress.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using BrivaRex;
using Xunit;
using static Pruebas.Comun.BaseDatos;
using static Pruebas.Comun.Procesos;

// Cada prueba arranca su propio sustituto del proveedor (stubs/Multicom, estado nuevo: PV001/1234, saldo
// 1000.00) en un puerto libre de 127.0.0.1 y lo detiene al final.
public class MulticomPruebas : IDisposable
{
    readonly Process servidor;
    readonly ClassMulticom m;
    readonly string url;
    /// <summary>
    /// Fixed timestamp passed to the calls that take a date.
    /// </summary>
    const string fecha = "2026-01-01 10:00:00";
    /// <summary>
    /// Twelve hex digits with no separators, the same shape MacAdd is asserted to have.
    /// </summary>
    const string mac = "0A1B2C3D4E5F";

    public MulticomPruebas()
    {
        int puerto = PuertoLibre();
        servidor = Sustituto("Multicom.exe", puerto);
        servidor.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
        string baseUrl = "http://127.0.0.1:" + puerto;
        BrivaRex.Properties.Settings.Default["BrivaRex_ServiciosTAE_ServicioTAE"] = baseUrl + "/ServicioTAE.svc";
        BrivaRex.Properties.Settings.Default["BrivaRex_TAE_ServicioTAE"] = baseUrl + "/TAE/ServicioTAE.svc";
        m = new ClassMulticom();
        url = baseUrl + "/Service.asmx";
        // Asserted in the constructor, so a rejected URL fails every test before its body runs.
        Assert.True(m.actualizarWSUrl(url));
        // Called once here; tests read MacAdd afterwards.
        m.MacAddress();
    }

    public void Dispose()
    {
        if (!servidor.HasExited) servidor.Kill();
        // Kill alone leaves the Process object open; Dispose releases it.
        servidor.Dispose();
    }

    [Fact]
    public void RecargaConsultaSaldoYReverso_PorXml()
    {
        m.RegistroMacAddress("PV001", "1234", mac);
        // The recharge follows the MAC registration; 00 means accepted and Folio holds the
        // authorization.
        m.solicitarTransaccion("PV001", "1234", "TEL50", fecha, "5512345678", "C1", fecha, mac);
        Assert.Equal("00", m.Confirmacion);
        string autorizacion = m.Folio;
        Assert.NotEqual("", autorizacion);

        // Querying by transaction id C1 must return that same authorization.
        m.solicitarProcesamintoConsulta("PV001", "C1", "1234", "5512345678");
        Assert.Equal("00", m.Confirmacion);
        Assert.Equal(autorizacion, m.Folio);

        m.solicitaSaldo("PV001", fecha, "1", "");
        // 1000.00 minus the 50 recharge gives 950.00; reversing C1 must bring it back to 1000.00.
        Assert.Equal("950.00", m.Saldo);

        m.solicitarReverso("PV001", "1234", fecha, "C1");
        Assert.Equal("00", m.Confirmacion);
        m.solicitaSaldo("PV001", fecha, "1", "");
        Assert.Equal("1000.00", m.Saldo);
    }

    [Fact]
    public void RecargaSaldoYReverso_PorServicioTAE()
    {
        Assert.True(m.registroMacAddressMulticom("PV001", "1234", mac));
        // Same flow through the ServicioTAE methods: the 30 recharge leaves 970.00, and reversing
        // T1 restores 1000.00.
        m.solicitarecargaMulticom("PV001", "1234", "MOV30", fecha, "5598765432", "T1", mac);
        Assert.Equal("00", m.Confirmacion);
        m.solicitaSaldoMulticom("PV001", "1234");
        Assert.Equal("970.00", m.Saldo);
        m.solicitaReversaMulticom("PV001", "1234", fecha, "T1");
        Assert.Equal("00", m.Confirmacion);
        m.solicitaSaldoMulticom("PV001", "1234");
        Assert.Equal("1000.00", m.Saldo);
    }

    [Fact]
    public void MacLocal_YAltaCambioYBajaConElProveedor()
    {
        // MacAdd, lowercased, must equal one local interface address from /sys/class/net with its
        // colons removed, that is 12 hex digits.
        Assert.Contains(m.MacAdd.ToLower(), Directory.GetDirectories("/sys/class/net").Select(d => File.ReadAllText(Path.Combine(d, "address")).Trim().Replace(":", "")));
        Assert.Equal(12, m.MacAdd.Length);

        m.RegistroMacAddress("PV001", "1234", m.MacAdd);
        Assert.True(m.RespuestaMacAddress);
        m.ModificacionMacAddress("PV001", "1234", m.MacAdd, "AABBCCDDEEFF");
        Assert.True(m.RespuestaMacAddress);
        m.EliminaMacAddress("PV001", "1234", "AABBCCDDEEFF");
        Assert.True(m.RespuestaMacAddress);
        // A second delete of the same MAC must fail, since it is no longer registered.
        m.EliminaMacAddress("PV001", "1234", "AABBCCDDEEFF");
        Assert.False(m.RespuestaMacAddress);
    }

    [Fact]
    public void PagoDeServicioYSuConsulta()
    {
        m.SOLICITARPAGOSERVICIO("PV001", "1234", "CFE", "350.50", fecha, "REF123", "P1", fecha);
        Assert.Equal("00", m.Confirmacion);
        string autorizacion = m.Folio;
        // Queried by reference and transaction id, the payment must return the authorization from
        // the payment call.
        m.CONSULTARPAGOSERVICIO("PV001", "1234", "REF123", "P1");
        Assert.Equal("00", m.Confirmacion);
        Assert.Equal(autorizacion, m.Folio);
    }

    [Fact]
    public void RechazoDelProveedor_LlegaEnConfirmacionYDescripcion()
    {
        // 5000 exceeds the 1000.00 starting balance; the stub's code and text arrive unchanged in
        // Confirmacion and Descripcion.
        m.SOLICITARPAGOSERVICIO("PV001", "1234", "CFE", "5000", fecha, "REF9", "P9", fecha);
        Assert.Equal("05", m.Confirmacion);
        Assert.Equal("SALDO INSUFICIENTE.", m.Descripcion);
    }

    [Fact]
    public void SinServidor_LaRecargaDevuelveElCodigo99()
    {
        // WaitForExit ensures the port is closed before the call; Dispose later skips Kill because
        // HasExited is then true.
        servidor.Kill();
        servidor.WaitForExit();
        m.solicitarTransaccion("PV001", "1234", "TEL20", fecha, "5512345678", "C3", fecha, m.MacAdd);
        // With no server, code 99 comes back and Folio echoes the transaction id C3.
        Assert.Equal("99", m.Confirmacion);
        Assert.Equal("C3", m.Folio);
    }

    [Fact]
    public void Carga_DaDeAltaCompaniasYMontosComoArticulos()
    {
        // Appended to each delete so that rows for these six keys are cleared before the load.
        string claves = " IN ('TEL20', 'TEL50', 'TEL100', 'INT20', 'MOV30', 'MOV100')";
        // Tax 917 at 16 percent, group 7 and version row 999 are set up alongside the deletions;
        // the finally removes version 999 again.
        Ejecuta("Empresa", "DELETE FROM tblCatArticulos WHERE COD1_ART" + claves, "DELETE FROM tblPrecios WHERE COD1_ART" + claves,
            "DELETE FROM tblUndCosPreArt WHERE COD1_ART" + claves, "DELETE FROM tblGpoArticulos WHERE COD1_ART" + claves,
            "DELETE FROM tblMontosTA WHERE CLAVE_TA" + claves, "DELETE FROM tblEmpresasTA WHERE COD_EMPRESA IN (1, 2)",
            "DELETE FROM tblImpuestos WHERE COD_IMP = 917", "INSERT INTO tblImpuestos (COD_IMP, POR_IMP) VALUES (917, 16)",
            "UPDATE tblParametrosGenerales SET TA_CADENA = 0, TA_IMPTO = 917, TA_GRUPO = 7",
            "DELETE FROM tblversion WHERE VER = 999", "INSERT INTO tblversion (VER) VALUES (999)");
        try
        {
            Assert.True(m.Carga("DSN=Empresa", "1"));
            // La segunda carga pone otra vez el nombre del catálogo a los artículos que ya existen.
            Ejecuta("Empresa", "UPDATE tblCatArticulos SET DES1_ART = 'NOMBRE ANTERIOR' WHERE COD1_ART = 'TEL20'");
            Assert.True(m.Carga("DSN=Empresa", "1"));
        }
        finally
        {
            Ejecuta("Empresa", "DELETE FROM tblversion WHERE VER = 999");
        }
        Assert.Equal("MOVISTAR", Valor("Empresa", "SELECT NOM_EMPRESA FROM tblEmpresasTA WHERE COD_EMPRESA = 2"));
        Assert.Equal("RECARGA TELCEL 20", Valor("Empresa", "SELECT DES1_ART FROM tblCatArticulos WHERE COD1_ART = 'TEL20'"));
        Assert.Equal("RECARGA INTERNET AMIGO 50MB $ 20", Valor("Empresa", "SELECT DES1_ART FROM tblCatArticulos WHERE COD1_ART = 'INT20'"));
        // A count of 1 after two loads shows the second load added no extra price row for TEL20.
        Assert.Equal("1", Valor("Empresa", "SELECT COUNT(*) FROM tblPrecios WHERE COD1_ART = 'TEL20'"));
        // 17.2414 is 20 / 1.16 = 17.24137..., rounded to four places, matching the 16 percent tax
        // 917.
        Assert.Equal(17.2414m, Escalar("Empresa", "SELECT PRE_ART FROM tblPrecios WHERE COD1_ART = 'TEL20'"));
        Assert.Equal(100m, Escalar("Empresa", "SELECT MONTO_TA FROM tblMontosTA WHERE CLAVE_TA = 'MOV100' AND COD_EMPRESA = 2"));
        // Group 7 is the TA_GRUPO value set above.
        Assert.Equal("7", Valor("Empresa", "SELECT COD_GPO FROM tblGpoArticulos WHERE COD1_ART = 'MOV30'"));
    }
}
