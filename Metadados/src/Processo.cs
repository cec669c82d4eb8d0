/*
 * Describes one legal process: its identifiers, court and venue, dates, parties with their
 * documents and lawyers, claim value, hearing details and its list of Andamento entries. It also
 * carries lookup state (captcha image, browser session id, last query time, error text and error
 * counter) alongside the case data. The constructor sets every property, so strings start empty,
 * the Andamentos list exists, and only ImgCaptcha starts null.
 */
using System;
using System.Collections.Generic;
using Metadados;

namespace Metadados
{
    public class Processo
    {
        /// <summary>
        /// Alerta and Erro are plain text slots that start empty, so code can compare them with
        /// string.Empty to see whether one was set.
        /// </summary>
        public string Alerta { get; set; }
        public string Erro { get; set; }
        public int Idaut { get; set; }
        public int IdCaso { get; set; }
        public int IdPessoa { get; set; }
        public string NrProcesso { get; set; }
        public string NrUnificado { get; set; }
        public int Instancia { get; set; }
        public string Tribunal { get; set; }
        public string Comarca { get; set; }
        public string Vara { get; set; }
        public string EndVara { get; set; }
        public string BairroVara { get; set; }
        public string CidadeVara { get; set; }
        public string OficioRegistro { get; set; }
        public DateTime DataCadastro { get; set; }
        public DateTime DataDistribuicao { get; set; }
        public DateTime DataEnceramento { get; set; }
        public string Distribuicao { get; set; }
        public string TipoAcao { get; set; }
        public string Assunto { get; set; }
        public string Classe { get; set; }
        public string Rito { get; set; }
        public string Fase { get; set; }
        public string Autor { get; set; }
        public string AutorDoc { get; set; }
        public string AutorCPFCNPJ { get; set; }
        public string Reu { get; set; }
        public string ReuDoc { get; set; }
        public string ReuCPFCNPJ { get; set; }
        public string Juiz { get; set; }
        public string Relator { get; set; }
        /// <summary>
        /// The claim value is a double, so amounts are binary floating point and some decimal
        /// fractions are not stored exactly.
        /// </summary>
        public double ValorAcao { get; set; }
        public string OutrasPartes { get; set; }
        public string Advogados { get; set; }
        public string AdvogadoAutor { get; set; }
        public string AdvogadoAutorOAB { get; set; }
        public string AdvogadoAutorEnd { get; set; }
        public string AdvogadoReu { get; set; }
        public string AdvogadoReuOAB { get; set; }
        public string AdvogadoReuEnd { get; set; }
        public string Localizacao { get; set; }
        public string Observacoes { get; set; }
        /// <summary>
        /// The list starts empty, so entries can be added without a null check. The setter still
        /// accepts a replacement list, including null.
        /// </summary>
        public List<Andamento> Andamentos { get; set; }
        /// <summary>
        /// UltimoControle is an int starting at 0, matching the Controle int on each Andamento in
        /// type and default, but nothing here links the two.
        /// </summary>
        public int UltimoControle { get; set; }
        /// <summary>
        /// Holds raw image bytes. It is the only property the constructor leaves null, so readers
        /// must check for null before using it.
        /// </summary>
        public byte[] ImgCaptcha { get; set; }
        public string IdBrowserSession { get; set; }
        public DateTime UltConsulta { get; set; }
        public string Objeto { get; set; }
        public string Situacao { get; set; }
        public string Cartorio { get; set; }
        public string Prioridade { get; set; }
        public DateTime DataAudiencia { get; set; }
        public string TipoAudiencia { get; set; }
        /// <summary>
        /// pje is an int that starts at 0, like the other int flags in this class.
        /// </summary>
        public int pje { get; set; }
        /// <summary>
        /// ContadorErro is an int counter starting at 0, and nothing in this class increments it.
        /// </summary>
        public int ContadorErro { get; set; }
        public int Status { get; set; }

        public Processo()
        {
            this.Alerta = string.Empty;
            this.Erro = string.Empty;
            this.Idaut = 0;
            this.IdCaso = 0;
            this.IdPessoa = 0;
            this.NrProcesso = string.Empty;
            this.NrUnificado = string.Empty;
            this.Instancia = 0;
            this.Tribunal = string.Empty;
            this.Comarca = string.Empty;
            this.Vara = string.Empty;
            this.EndVara = string.Empty;
            this.BairroVara = string.Empty;
            this.CidadeVara = string.Empty;
            this.OficioRegistro = string.Empty;
            // Convert.ToDateTime parses with the current culture. Because day and month are both
            // 1, month-first and day-first cultures read the same date, which the DateTime
            // constructor in Andamento and Calendario gives directly.
            this.DataCadastro = System.Convert.ToDateTime("1/1/1900");
            this.DataDistribuicao = System.Convert.ToDateTime("1/1/1900");
            this.DataEnceramento = System.Convert.ToDateTime("1/1/1900");
            this.Distribuicao = string.Empty;
            this.TipoAcao = string.Empty;
            this.Assunto = string.Empty;
            this.Classe = string.Empty;
            this.Rito = string.Empty;
            this.Fase = string.Empty;
            this.Autor = string.Empty;
            this.AutorDoc = string.Empty;
            this.AutorCPFCNPJ = string.Empty;
            this.Reu = string.Empty;
            this.ReuDoc = string.Empty;
            this.ReuCPFCNPJ = string.Empty;
            this.Juiz = string.Empty;
            this.Relator = string.Empty;
            this.ValorAcao = 0;
            this.OutrasPartes = string.Empty;
            this.Advogados = string.Empty;
            this.AdvogadoAutor = string.Empty;
            this.AdvogadoAutorOAB = string.Empty;
            this.AdvogadoAutorEnd = string.Empty;
            this.AdvogadoReu = string.Empty;
            this.AdvogadoReuOAB = string.Empty;
            this.AdvogadoReuEnd = string.Empty;
            this.Localizacao = string.Empty;
            this.Observacoes = string.Empty;
            this.Andamentos = new List<Andamento>();
            this.UltimoControle = 0;
            this.ImgCaptcha = null;
            this.IdBrowserSession = string.Empty;
            this.UltConsulta = System.Convert.ToDateTime("1/1/1900");
            this.Objeto = string.Empty;
            this.Situacao = string.Empty;
            this.Cartorio = string.Empty;
            this.Prioridade = string.Empty;
            this.DataAudiencia = System.Convert.ToDateTime("1/1/1900");
            this.TipoAudiencia = string.Empty;
            this.pje = 0;
            this.ContadorErro = 0;
            this.Status = 0;
        }
    }
}
