/*
 * Static helpers turn text into dates, numbers and minute counts, and turn values back into
 * display strings. All but RetiraSeparadores catch every failure and return a fixed fallback
 * instead of throwing: an empty string, 0, 00:00:00 or a year-1900 date.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;


namespace Dados
{
    public class Conversores
    {


        /// <summary>
        /// Takes a minute count and splits it into hours and minutes, so 135 gives h 2 and m 15,
        /// shown as 2:15. Input beyond the Int16 range, or text that is not a number, gives an
        /// empty string.
        /// </summary>
        public static String Hora(String campo)
        {
            try
            {
                Int32 t = Convert.ToInt16(campo);
                Int32 h = t / 60;
                Int32 m = t - (h * 60);
                return h.ToString() + ":" + m.ToString().PadLeft(2, '0');
            }
            catch
            {
                return "";
            }
        }

        public static String MontaData(DateTime campo)
        {
            try
            {
                // Parts are not zero-padded, so day 5 of month 3 gives 5/3 followed by the year.
                return campo.Day.ToString() + "/" + campo.Month.ToString() + "/" + campo.Year.ToString();
            }
            catch
            {
                return "";
            }
        }


        public static DateTime Data(String campo)
        {
            try
            {
                return Convert.ToDateTime(campo);
            }
            catch
            {
                return new DateTime(1900, 1, 1);
            }
        }

        public static DateTime DataBr(String campo)
        {
            try
            {
                Int32 d, m, a;
                // Reads fixed positions: day at 0-1, month at 3-4 and year at 6-9. The separator
                // characters are not checked, and a short string or an impossible date falls back
                // to year 1900.
                d = Convert.ToInt16(campo.Substring(0, 2));
                m = Convert.ToInt16(campo.Substring(3, 2));
                a = Convert.ToInt16(campo.Substring(6, 4));
                return new DateTime(a, m, d);
            }
            catch
            {
                return new DateTime(1900, 1, 1);
            }
        }

        public static Int32 Inteiro(String campo)
        {
            try
            {
                return Convert.ToInt32(campo);
            }
            catch
            {
                // A failure returns 0, which cannot be told apart from a real zero; Double behaves
                // the same way.
                return 0;
            }
        }

        public static Double Double(String campo)
        {
            try
            {
                return Convert.ToDouble(campo);
            }
            catch
            {
                return 0;
            }
        }

        public static Int32 Minuto(string campo)
        {
            try
            {
                // Reads fixed hh:mm positions, so 02:30 gives 2*60 + 30 = 150, the reverse of
                // Hora.
                Int32 i = Convert.ToInt16(campo.Substring(0, 2)) * 60;
                i = i + Convert.ToInt16(campo.Substring(3, 2));
                return i;
            }
            catch
            {
                return 0;
            }
        }

        public static String SegundoMinuto(int segundos)
        {
            try
            {
                // For 3725 seconds, min is 62 and hora is 1, which leaves segundos 5 and min 2,
                // formatted as 01:02:05.
                int min = segundos / 60;
                int hora = min / 60;

                segundos = segundos - (min * 60);
                min = min - (hora * 60);

                return string.Format("{0:00}:{1:00}:{2:00}", hora, min, segundos);
            }
            catch
            {
                return "00:00:00";
            }
        }

        public static string NrCNJ(string campo)
        {
            try
            {
                // Only a value of 20 characters is formatted, in groups of 7, 2, 4, 1, 2 and 4
                // characters. Any other length, or null, gives an empty string.
                if (campo.Trim().Length == 20)
                {
                    return
                        campo.Substring(0, 7) + "-" + campo.Substring(7, 2) + "." +
                        campo.Substring(9, 4) + "." + campo.Substring(13, 1) + "." +
                        campo.Substring(14, 2) + "." + campo.Substring(16, 4);
                        
                }
                else
                    return "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Has no try block, so null input throws. Trim runs after the removals, so 12.345-6/7
        /// gives 1234567.
        /// </summary>
        public static string RetiraSeparadores(string text)
        {
            text = text.Replace(".", "");
            text = text.Replace("-", "");
            text = text.Replace("_", "");
            text = text.Replace("/", "");
            text = text.Replace("\\", "");
            text = text.Replace("|", "");

            return text.Trim();
        }

    }

}
