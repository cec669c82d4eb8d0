using System;
using System.Collections.Generic;
using System.Data;
using Dados;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Testes
{
    /// <summary>
    /// The local database that stubs/start-db.sh creates, and the rows that the tests write to it
    /// through ConnectionManager, as a caller would.
    /// </summary>
    public static class Banco
    {
        public const string Conexao = "Provider=SQLOLEDB;Data Source=localhost;Initial Catalog=escritorio;User ID=escritorio;Password=escritorio";

        public static List<OleDbParameter> Parametros(object[] valores)
        {
            List<OleDbParameter> lista = new List<OleDbParameter>();
            foreach (object valor in valores)
                lista.Add(new OleDbParameter("@p" + lista.Count, valor));
            return lista;
        }

        public static DataTable Ler(string sql, params object[] valores)
        {
            ConnectionManager.stringConexao = Conexao;
            return new ConnectionManager().retornarTabela(sql, Parametros(valores), "Tabela");
        }

        /// <summary>
        /// Runs an INSERT and returns the new Idaut.
        /// </summary>
        public static int Inserir(string sql, params object[] valores)
        {
            return Convert.ToInt32(Ler(sql + " SELECT @@Identity", valores).Rows[0][0]);
        }

        /// <summary>
        /// A user whose contact has the given name and e-mail addresses; returns the user's Idaut.
        /// </summary>
        public static int Usuario(string login, string nome, string email, string emailP)
        {
            int contato = Inserir("INSERT INTO Contatos (Nome, Email, EmailP) VALUES (?, ?, ?)", nome, email, emailP);
            return Inserir("INSERT INTO Usuarios (Id, IdContato, InibeAlertas) VALUES (?, ?, 0)", login, contato);
        }
    }
}
