// Las pruebas (tests/011_IxtaLia) llaman a las clases internas del programa.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("IxtaLia.Tests")]
