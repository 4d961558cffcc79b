/*
 * Converts date text in several layouts to the compact yyyyMMdd form and appends text lines to a
 * file. CambioDeFecha handles dash dates through the current culture's parser and slash dates by
 * reordering their parts first. It returns "18000101" for empty input and returns other text
 * unchanged. escribe opens, writes and closes the file on each call, so no writer is kept between
 * calls.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Win32;


namespace IxtaLia
{
    partial class DP_LeeXML
    {


        /// <summary>
        /// Returns yyyyMMdd text, or the input itself when it has neither '-' nor '/', for example
        /// "20210305".
        /// </summary>
        public static string CambioDeFecha(string fechax)
        {
            string fecha = "";
            
            // Only the empty string takes the "18000101" default; whitespace goes through the
            // parsing paths below.
            if (fechax != "" )
            {
                try
                {
                    // The dash test runs first, so text holding both '-' and '/' is parsed whole
                    // by Convert.ToDateTime.
                    if (fechax.Contains("-"))
                        fecha = Convert.ToDateTime(fechax).ToString("yyyyMMdd");
                    else if (fechax.Contains("/"))
                    {
                        string[] lista;
                        // Splitting on spaces drops a trailing time, so "5/3/2021 10:00" gives
                        // "5/3/2021" as its first token.
                        lista = fechax.Split(' ');
                        if (lista.Length > 0)
                        {
                            // ---------------
                            // dd-mm-aaaa
                            // dd/mm/aaaa o mm/dd/aaaa
                            // mm/dd/aaaa 
                            // ---------------
                            if (lista[0].Length == 10) 
                            {
                                try
                                {
                                    // Builds "yyyy-(chars 3-4)-(chars 0-1)", treating the first
                                    // two characters as the day.
                                    fecha = Convert.ToDateTime(fechax.Substring(6, 4) + "-" + fechax.Substring(3, 2) + "-" + fechax.Substring(0, 2)).ToString("yyyyMMdd");
                                }
                                catch
                                {
                                    // If that parse fails, the text is rebuilt as "(chars
                                    // 3-4)-(chars 0-1)-yyyy" and parsed again; a failure here
                                    // reaches the outer catch.
                                    fecha = Convert.ToDateTime(fechax.Substring(3, 2) + "-" + fechax.Substring(0, 2) + "-" + fechax.Substring(6, 4)).ToString("yyyyMMdd");
                                }
                            }
                            else
                            {
                                string mes, dia, anio;
                                lista = lista[0].Split('/');
                                mes = "";
                                dia = "";
                                // The part above 12 is placed first in the rebuilt text; when
                                // neither part exceeds 12, the second part goes first, so
                                // "5/3/2021" becomes "3-5-2021".
                                if (Convert.ToInt32(lista[0]) > 12)
                                {
                                    mes = lista[0];
                                    dia = lista[1];
                                }
                                else if (Convert.ToInt32(lista[1]) > 12)
                                {
                                    mes = lista[1];
                                    dia = lista[0];
                                }
                                else
                                {
                                    mes = lista[1];
                                    dia = lista[0];
                                }
                                anio = lista[2];
                                fecha = Convert.ToDateTime(mes + "-" + dia + "-" + anio).ToString("yyyyMMdd");
                            }
                            
                        }
                    }
                    else
                        fecha = fechax;
                }
                catch (Exception ex)
                {
                    // The message starts with "Fecha"; the second argument carries the inner
                    // exception, the input and any partial result.
                    throw new System.ArgumentException("Fecha " + ex.Message, ex.InnerException + "CambioDeFecha(string fechax) " + fechax + "<-->" + fecha);
                }

            }
            else
                fecha = "18000101";
            return fecha;
        }

        /// <summary>
        /// numero 1 writes dato and a blank line, 2 writes two blank lines, 3 writes dato only, and
        /// other values write nothing.
        /// </summary>
        public static void escribe(int numero, string dato, String archivo)
        {
            try
            {
                string miarchivo = archivo;
                // The file is created if missing.
                StreamWriter writer = File.AppendText(miarchivo);

                switch (numero)
                {
                    case (1):
                        {
                            writer.WriteLine(dato);
                            writer.WriteLine("");
                            break;
                        }
                    case (2):
                        {
                            writer.WriteLine("");
                            writer.WriteLine("");
                            break;
                        }
                    case (3):
                        {
                            writer.WriteLine(dato);
                            break;
                        }
                }
                writer.Close();
            }
            catch
            {
                // Errors are reported only as "Error" on the console and are not rethrown.
                Console.WriteLine("Error");
            }
        }


    }
}
