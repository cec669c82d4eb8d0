/*
 * Groups client settings: a code, a start date, int flags, captcha provider settings and a
 * documents directory.
 */
using System;
using Metadados;

namespace Metadados
{
    public class Parametro
    {
        public int CodCliente { get; set; }
        public DateTime DataIniAndam { get; set; }
        public int GeraAudiencia { get; set; }
        public int UpperCaseBusca { get; set; }
        public int ProvedorCaptcha { get; set; }
        public string UsuarioCaptcha { get; set; }
        public string SenhaCaptcha { get; set; }
        public int ConsAndAutom { get; set; }
        public string DirDocumentos { get; set; }


        public Parametro()
        {
            this.CodCliente = 0;
            // DataIniAndam is set from the local clock at construction as now minus 30 days,
            // keeping the time of day. For example, an instance built at 14:05 holds 14:05 thirty
            // days earlier.
            this.DataIniAndam = System.DateTime.Now.AddDays(-30);
            this.GeraAudiencia = 0;
            this.UpperCaseBusca = 0;
            this.ProvedorCaptcha = 0;
            this.UsuarioCaptcha = string.Empty;
            this.SenhaCaptcha = string.Empty;
            this.ConsAndAutom = 0;
            this.DirDocumentos = string.Empty;
        }
    }
}
