/*
 * Reads the database connection string from Exemplo.ini in the program's base directory, then
 * prints the service parameters, the processes one search command finds and the reminders due, all
 * through the Dados classes.
 */
using System;
using System.IO;
using Dados;
using Metadados;

namespace Exemplo
{
    /// <summary>
    /// A caller's way in: the connection string from an INI file, then a few of the library's calls.
    /// </summary>
    public class Programa
    {
        public static void Main(string[] args)
        {
            INIFile ini = new INIFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Exemplo.ini"));
            // Must come before any DB class is used, since they read this static string; a missing
            // key leaves it empty.
            ConnectionManager.stringConexao = ini.Read("Banco", "Conexao", "");

            Parametro parametro = new DBParametro().LerParametros();
            Console.WriteLine("Cliente {0}, andamentos desde {1}, documentos em '{2}'",
                parametro.CodCliente, Conversores.MontaData(parametro.DataIniAndam), parametro.DirDocumentos);

            // Without arguments the search command is BUM with an empty filter.
            string comando = args.Length > 0 ? args[0] : "BUM";
            foreach (Processo processo in new DBProcesso().buscar(comando, args.Length > 1 ? args[1] : ""))
                Console.WriteLine("Caso {0}: {1} ({2}), instância {3}",
                    processo.Idaut, Conversores.NrCNJ(processo.NrUnificado), processo.Tribunal, processo.Instancia);

            foreach (Calendario lembrete in new DBCalendario().BuscaLembretes("0"))
                Console.WriteLine("Lembrete {0} para {1}: {2}", lembrete.Idaut, lembrete.Email, lembrete.Assunto);
        }
    }
}
