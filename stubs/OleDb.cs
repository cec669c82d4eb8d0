// Stand-in for System.Data.OleDb and SQL Server's OLE DB provider, built into Dados off Windows,
// where Mono has no OLE DB and there is no SQL Server. It hands the SQL to MariaDB through
// MySqlConnector and keeps only the members that Dados calls. It behaves as SQL Server's provider
// does for what Dados sends: ? markers bound by position, the T-SQL that MariaDB doesn't take
// translated, SQL Server's implicit conversions (sql_mode MSSQL), and a disposed connection that
// does not open again. Its classes live in namespace Dados so that Dados's own code finds them
// before the types of the same names that its "using System.Data.OleDb" imports.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace Dados
{
    public class OleDbConnection : IDisposable
    {
        private string connectionString;
        internal MySqlConnection conexao;

        public OleDbConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public ConnectionState State
        {
            get { return conexao == null ? ConnectionState.Closed : conexao.State; }
        }

        /// <summary>
        /// The OLE DB string (Provider=...;Data Source=...;Initial Catalog=...;User ID=...;Password=...)
        /// reaches MariaDB without its Provider.
        /// </summary>
        public void Open()
        {
            if (string.IsNullOrEmpty(connectionString))
                throw new InvalidOperationException("The ConnectionString property has not been initialized.");
            DbConnectionStringBuilder dados = new DbConnectionStringBuilder();
            dados.ConnectionString = connectionString;
            dados.Remove("Provider");
            conexao = new MySqlConnection(dados.ConnectionString);
            conexao.Open();
            using (MySqlCommand modo = new MySqlCommand("SET SESSION sql_mode = 'MSSQL'", conexao))
                modo.ExecuteNonQuery();
        }

        public void Close()
        {
            if (conexao != null)
                conexao.Close();
        }

        /// <summary>
        /// As the real OleDbConnection's Dispose, clears the connection string.
        /// </summary>
        public void Dispose()
        {
            if (conexao != null)
                conexao.Dispose();
            conexao = null;
            connectionString = null;
        }
    }

    /// <summary>
    /// Its name plays no part: OLE DB binds parameters by position.
    /// </summary>
    public class OleDbParameter
    {
        public object Value { get; private set; }

        public OleDbParameter(string name, object value)
        {
            Value = value;
        }
    }

    public class OleDbCommand
    {
        private string commandText;
        private OleDbConnection connection;

        public List<OleDbParameter> Parameters { get; private set; }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            commandText = cmdText;
            this.connection = connection;
            Parameters = new List<OleDbParameter>();
        }

        public int ExecuteNonQuery()
        {
            using (MySqlCommand comando = ParaMariaDB())
                return comando.ExecuteNonQuery();
        }

        /// <summary>
        /// The parameters go unnamed, so each fills the next ? marker; a name written in the SQL
        /// text is no marker, and MySqlConnector refuses it as SQL Server does.
        /// </summary>
        internal MySqlCommand ParaMariaDB()
        {
            MySqlCommand comando = new MySqlCommand(Traduzir(commandText), connection.conexao);
            foreach (OleDbParameter param in Parameters)
                comando.Parameters.Add(new MySqlParameter { Value = param.Value ?? DBNull.Value });
            return comando;
        }

        /// <summary>
        /// Translates the T-SQL that Dados sends and MariaDB doesn't take, and nothing else.
        /// </summary>
        internal static string Traduzir(string sql)
        {
            RegexOptions opcoes = RegexOptions.IgnoreCase;
            // "INSERT ... VALUES (...) SELECT @@Identity" runs as one batch, and its SELECT row is
            // what Fill returns.
            sql = Regex.Replace(sql, @"\)\s*SELECT\s+@@Identity\s*$", "); SELECT @@Identity", opcoes);
            // DATEADD(dd, n, DATEDIFF(dd, 0, GETDATE())) is midnight today plus n days.
            sql = Regex.Replace(sql, @"DATEADD\(\s*dd\s*,\s*(-?\d+)\s*,\s*DATEDIFF\(\s*dd\s*,\s*0\s*,\s*GETDATE\(\)\s*\)\s*\)",
                "(CURDATE() + INTERVAL $1 DAY)", opcoes);
            // A datetime minus a number subtracts that many days, fractions included.
            sql = Regex.Replace(sql, @"GETDATE\(\)\s*-\s*(\([^()]*\)|\d+(\.\d+)?)",
                "(NOW() - INTERVAL ROUND($1 * 86400) SECOND)", opcoes);
            sql = Regex.Replace(sql, @"GETDATE\(\)", "NOW()", opcoes);
            // TOP(n) in a subquery becomes LIMIT n before the subquery's closing parenthesis.
            Match top;
            while ((top = Regex.Match(sql, @"SELECT\s+TOP\s*\(\s*(\d+)\s*\)\s*", opcoes)).Success)
            {
                int inicio = top.Index + top.Length;
                int fim = inicio;
                for (int nivel = 0; fim < sql.Length && !(sql[fim] == ')' && nivel == 0); fim++)
                {
                    if (sql[fim] == '(') nivel++;
                    else if (sql[fim] == ')') nivel--;
                }
                sql = sql.Substring(0, top.Index) + "SELECT " + sql.Substring(inicio, fim - inicio) +
                      " LIMIT " + top.Groups[1].Value + sql.Substring(fim);
            }
            return sql;
        }
    }

    public class OleDbDataAdapter : IDisposable
    {
        public OleDbCommand SelectCommand { get; private set; }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }

        /// <summary>
        /// The first result that has columns fills the table named srcTable; a command with no
        /// result runs and fills nothing.
        /// </summary>
        public int Fill(DataSet dataSet, string srcTable)
        {
            using (MySqlCommand comando = SelectCommand.ParaMariaDB())
            using (MySqlDataAdapter adaptador = new MySqlDataAdapter(comando))
                return adaptador.Fill(dataSet, srcTable);
        }

        public void Dispose()
        {
        }
    }
}
