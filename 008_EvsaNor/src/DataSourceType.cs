namespace EvsaNor
{
    /// <summary>
    /// Tipo de origen de datos ODBC con que ObtieneDSNs marca cada DSN de la lista (los de usuario,
    /// HKCU\Software\ODBC\ODBC.INI).
    /// </summary>
    public enum DataSourceType
    {
        System,
        User
    }
}
