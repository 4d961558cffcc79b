/*
 * Checks, against fixed values, the date and time literals Formatos builds for each handler code,
 * and its Asc, Chr, reverse and replace helpers.
 */
using System;
using PS_Formatos;
using Xunit;

namespace PSCargoClientes.Tests
{
    public class FormatosPruebas
    {
        [Fact]
        public void FechaYHoraSegunElManejador()
        {
            DateTime dt = new DateTime(2024, 3, 5, 7, 8, 9);
            Assert.Equal("#2024/03/05#", Formatos.GenerarFecha(dt, 2));
            Assert.Equal("'20240305'", Formatos.GenerarFecha(dt, 3));
            Assert.Equal("'2024-03-05'", Formatos.GenerarFecha(dt, 4));
            // Code 0 is expected to give the same compact quoted form as code 3.
            Assert.Equal("'20240305'", Formatos.GenerarFecha(dt, 0));
            Assert.Equal("#07:08:09#", Formatos.GenerarHora(dt, 2));
            Assert.Equal("'07:08:09'", Formatos.GenerarHora(dt, 4));
        }

        [Fact]
        public void CadenasYCaracteres()
        {
            Assert.Equal(65, Formatos.Asc("A"));
            Assert.Equal(63, Formatos.Asc("Ñ"));
            Assert.Equal('a', Formatos.Chr(97));
            Assert.Equal("cba", Formatos.InvertirCadena("abc"));
            Assert.Equal("a-b-c", Formatos.ReemplazarCadena("a b c", " ", "-"));
        }
    }
}
