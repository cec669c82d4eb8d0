/*
 * Holds one entry linked to a process through IdProcesso and NrProcesso, and Processo keeps a list
 * of these in Andamentos. The constructor gives every property a non-null default of zero or an
 * empty string.
 */
using System;
using Metadados;

namespace Metadados
{
    public class Andamento
    {
        public int Idaut { get; set; }
        public int IdProcesso { get; set; }
        public int IdDesdProc { get; set; }
        public string NrProcesso { get; set; }
        public DateTime Data { get; set; }
        public string TipoAndamento { get; set; }
        public int IdTpAcomp { get; set; }
        public int Interno { get; set; }
        public string Historico { get; set; }
        public string Observacoes { get; set; }
        public int Controle { get; set; }
        public int Origem { get; set; }
        public int IdServico { get; set; }

        public Andamento()
        {
            this.Idaut = 0;
            this.IdProcesso = 0;
            this.IdDesdProc = 0;
            this.NrProcesso = string.Empty;
            // Date fields start at the first day of 1900 rather than DateTime.MinValue, as they do
            // in Calendario, Processo and Usuario.
            this.Data = new DateTime(1900, 1, 1);
            this.TipoAndamento = string.Empty;
            this.IdTpAcomp = 0;
            this.Interno = 0;
            this.Historico = string.Empty;
            this.Observacoes = string.Empty;
            this.Controle = 0;
            this.Origem = 0;
            this.IdServico = 0;
        }
    }
}
