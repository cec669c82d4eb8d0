/*
 * Holds a user record: ids, name, email, a registration date, two more ints and SMTP account
 * settings. The constructor starts ints at 0, strings empty and DataCadastro at the first day of
 * 1900.
 */
using System;
using Metadados;

namespace Metadados
{
    public class Usuario
    {
        public int Idaut { get; set; }
        public DateTime DataCadastro { get; set; }
        public string Id { get; set; }
        public string Nome { get; set; }
        public string Email { get; set; }
        public int Inadimplencia { get; set; }
        public int QtImpAdm { get; set; }
        public int IdContato { get; set; }
        /// <summary>
        /// ContaSMTP and SenhaSMTP are plain strings that start empty rather than null.
        /// </summary>
        public string ContaSMTP { get; set; }
        public string SenhaSMTP { get; set; }

        public Usuario()
        {
            this.Idaut = 0;
            this.DataCadastro = new DateTime(1900, 1, 1);
            this.Id = string.Empty;
            this.Nome = string.Empty;
            this.Email = string.Empty;
            this.Inadimplencia = 0;
            this.QtImpAdm = 0;
            this.IdContato = 0;
            this.ContaSMTP = string.Empty;
            this.SenhaSMTP = string.Empty;
        }
    }
}
