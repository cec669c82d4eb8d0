/*
 * Carries the data of one calendar activity: its schedule, reminder, display styling and links to
 * a process, person and user by id. Several values that look numeric or temporal are kept as
 * strings (Hora, StartTime, EndTime, AllDay, Reminder, Lembrete), while StartDate, EndDate and the
 * other dates are DateTime. The constructor sets every property, so no string starts null and
 * every DateTime starts at the first day of 1900.
 */
using System;
using Metadados;

namespace Metadados
{
    public class Calendario
    {
        public int Idaut { get; set; }
        public int IdAtividade { get; set; }
        public DateTime ProximoAviso { get; set; }
        public DateTime DataHora { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CreatedBy { get; set; }
        public string NomeAtribuido { get; set; }
        public string Assunto { get; set; }
        public string Notas { get; set; }
        public string Cliente { get; set; }
        public string Empresa { get; set; }
        public string NrPasta { get; set; }
        public string Titulo { get; set; }
        public string NrUnificado { get; set; }
        public string NrProcesso { get; set; }
        public string Autor { get; set; }
        public string Reu { get; set; }
        public string Criador { get; set; }
        public string Destinatario { get; set; }
        public string Email { get; set; }
        public int IdUsuario { get; set; }
        /// <summary>
        /// Hora is text kept apart from the DataHora DateTime, and nothing here keeps the two in
        /// step.
        /// </summary>
        public string Hora { get; set; }
        public string Modo { get; set; }
        public string Tipo { get; set; }
        public string Contact { get; set; }
        public string ContactId { get; set; }
        public string BackColor { get; set; }
        public string FontColor { get; set; }
        public string FontStyle { get; set; }
        public int FontSize { get; set; }
        public string Priority { get; set; }
        public string Reminder { get; set; }
        public string ReminderTime { get; set; }
        public DateTime ReminderDate { get; set; }
        public int Status { get; set; }
        public int IdDesdProc { get; set; }
        public int IdPessoa { get; set; }
        public int IdProcesso { get; set; }
        public int IdTipoCompr { get; set; }
        public int EntryId { get; set; }
        public int FlagTransf { get; set; }
        public DateTime StartDate { get; set; }
        public string ShowTimeAs { get; set; }
        public DateTime EndDate { get; set; }
        public string Location { get; set; }
        public int AlarmLeadIndex { get; set; }
        public string AllDay { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string TpOrigem { get; set; }
        public int IdOrigem { get; set; }
        public string TipoEvento { get; set; }
        public int IdEvento { get; set; }
        public int Atribuido { get; set; }
        public string Lembrete { get; set; }
        public int DireitosUsu { get; set; }
        public int Concluido { get; set; }
        public string EmailContato { get; set; }
        public int TipoAlerta { get; set; }
        public int IdEquipe { get; set; }

        /// <summary>
        /// Ints default to 0 except FontSize (8) and Atribuido (1). Strings default to empty except
        /// BackColor, FontColor, Reminder, ReminderTime and Lembrete, which get fixed text below.
        /// </summary>
        public Calendario()
        {
            this.Idaut = 0;
            this.IdAtividade = 0;
            this.ProximoAviso = new DateTime(1900, 1, 1);
            this.DataHora = new DateTime(1900, 1, 1);
            this.CreatedOn = new DateTime(1900, 1, 1);
            this.CreatedBy = 0;
            this.NomeAtribuido = string.Empty;
            this.Assunto = string.Empty;
            this.Notas = string.Empty;
            this.Empresa = string.Empty;
            this.Cliente = string.Empty;
            this.NrPasta = string.Empty;
            this.Titulo = string.Empty;
            this.NrUnificado = string.Empty;
            this.NrProcesso = string.Empty;
            this.Autor = string.Empty;
            this.Reu = string.Empty;
            this.Criador = string.Empty;
            this.Destinatario = string.Empty;
            this.Email = string.Empty;
            this.IdUsuario = 0;
            this.Hora = string.Empty;
            this.Modo = string.Empty;
            this.Tipo = string.Empty;
            this.Contact = string.Empty;
            this.ContactId = string.Empty;
            // Both colours are held as signed decimal text, not as numbers, so code that reads
            // them has to parse the string. FontColor's default has a leading minus sign.
            this.BackColor = "16777215";
            this.FontColor = "-16777208";
            this.FontStyle = string.Empty;
            // FontSize is the only styling value stored as an int, and it defaults to 8 rather
            // than 0.
            this.FontSize = 8;
            this.Priority = string.Empty;
            // Reminder and Lembrete both start as the text "0", not empty, so a test for an empty
            // string will not treat a new activity as lacking a reminder value.
            this.Reminder = "0";
            // ReminderTime starts as "00:00", while StartTime and EndTime start empty, so an
            // empty-string test marks only those two as unset.
            this.ReminderTime = "00:00";
            this.ReminderDate = new DateTime(1900, 1, 1);
            this.Status = 0;
            this.IdDesdProc = 0;
            this.IdPessoa = 0;
            this.IdProcesso = 0;
            this.IdTipoCompr = 0;
            this.EntryId = 0;
            this.FlagTransf = 0;
            this.StartDate = new DateTime(1900, 1, 1);
            this.ShowTimeAs = string.Empty;
            this.EndDate = new DateTime(1900, 1, 1);
            this.Location = string.Empty;
            this.AlarmLeadIndex = 0;
            this.AllDay = string.Empty;
            this.StartTime = string.Empty;
            this.EndTime = string.Empty;
            this.TpOrigem = string.Empty;
            this.IdOrigem = 0;
            this.TipoEvento = string.Empty;
            this.IdEvento = 0;
            // Atribuido is the only id-like int here that does not start at 0, so a new activity
            // has it set to 1.
            this.Atribuido = 1;
            this.Lembrete = "0";
            this.DireitosUsu = 0;
            this.Concluido = 0;
            this.EmailContato = string.Empty;
            this.TipoAlerta = 0;
            this.IdEquipe = 0;
        }
    }
}
