using System.Runtime.CompilerServices;

// Las pruebas de tests/016_JalbeVia llaman a clsBaseDatos y clsFunciones (internas).
[assembly: InternalsVisibleTo("JalbeVia.Tests")]
