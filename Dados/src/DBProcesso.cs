/*
 * Reads case records from DesdProc for a chosen search mode and writes imported case details back
 * to the same table. buscar builds its WHERE clause from fixed fragments picked by a command code,
 * runs it with positional parameters through retornarTabela, and maps each row into a Processo.
 * atualizaProcessos sends its UPDATE through the same ConnectionManager instance.
 */
using System.Data;
using System.Data.OleDb;
using System;
using System.Collections.Generic;
using Metadados;

namespace Dados
{

    /// <summary>
    /// Manipula a tabela 'Processos' no banco de dados.
    /// </summary>
    public class DBProcesso
    {
        private ConnectionManager objConnManager = new ConnectionManager();

        /// <summary>
        /// Busca os Casos com base num comando de pesquisa informado.
        /// </summary>
        /// <param name="comando">Comando a ser executado.</param>
        /// <param name="arg">Argumento do comando a ser executado.</param>
        /// <returns>Retorna a lista de processos encontrados.</returns>
        public List<Processo> buscar(string comando, string arg)
        {

            List<OleDbParameter> lstParametro = new List<OleDbParameter>();

            // The LEFT join keeps cases without a principal litigant. Tribunal is the four
            // characters of NrUnificado starting at position 17. UltControle is the highest
            // numeric Codigo in AcomProc for the row, ignoring Origem 9.
            string comandoSQL = @"SELECT D.Idaut, D.IdProcesso, L.IdCliente, D.NrUnificado, D.NrProcesso, D.PInstancia, D.UltImportacao, D.PJe, SUBSTRING(D.NrUnificado,17,4) AS Tribunal, (SELECT MAX(CAST(Codigo AS Int)) FROM AcomProc WHERE IdDesdProc = D.Idaut AND Origem <> 9) AS UltControle FROM DesdProc D LEFT OUTER JOIN LitisCons L ON L.IdProcesso = D.IdProcesso AND L.Principal = 1 WHERE ";

            // Every fragment ends in AND so that the closing Encerrado filter can always be
            // appended. BUH keeps rows added in the last hour (1.0000/24 of a day), BUD in the
            // last day and BUM in the last 30 days.
            if (comando.Equals("BUH"))
                comandoSQL += "D.DataIncl >= GETDATE() - (1.0000/24) AND ";
            else if (comando.Equals("BUD"))
                comandoSQL += "D.DataIncl >= GETDATE()-1 AND ";
            else if (comando.Equals("BUM"))
                comandoSQL += "D.DataIncl >= GETDATE() - 30 AND ";
            else if (comando.Equals("BCE"))
            {
                comandoSQL += "D.IdProcesso IN (SELECT Idaut FROM Processos WHERE IdEquipe = ?) AND ";
                lstParametro.Add(new OleDbParameter("@pIdEquipe", arg));
            }
            else if (comando.Equals("BUE"))
            {
                comandoSQL += "D.IdProcesso IN (SELECT IdProcesso FROM LitisCons WHERE IdCliente = ?) AND ";
                lstParametro.Add(new OleDbParameter("@pIdCliente", arg));
            }

            // Parameters bind by position to each ? in order. Because comando matches a single
            // code, at most one parameter is added. BPE, BGE and MPE select one DesdProc row by
            // Idaut and skip the RealizaImp = 1 check that every other code, unknown codes
            // included, applies.
            if (comando.Equals("BPE") || comando.Equals("BGE") || comando.Equals("MPE"))
            {
                //Filtra o caso informado na pesquisa
                comandoSQL += "(D.Idaut = ?) AND ";
                lstParametro.Add(new OleDbParameter("@pIdProcesso", arg));
            }
            else
                comandoSQL += "D.RealizaImp = 1 AND ";

            // Closed cases are always excluded. Rows are ordered by tribunal code ascending, then
            // by newest Idaut within each tribunal.
            comandoSQL += "(D.Encerrado IS NULL OR D.Encerrado = 0) ORDER BY SUBSTRING(D.NrUnificado,17,4) ASC, D.Idaut DESC";

            //Executa a leitura de registros
            DataTable dtbTabela = objConnManager.retornarTabela(comandoSQL, lstParametro, "Processo");

            //Prepara o objeto de retorno da função
            List<Processo> listaProcessos = new List<Processo>();

            //Varre a tabela para incluí-lo na lista que será retornada
            if (dtbTabela.Rows.Count > 0)
            {
                foreach (DataRow linha in dtbTabela.Rows)
                {
                    Processo obj = new Processo();
                    obj.Idaut = Conversores.Inteiro(linha["Idaut"].ToString());
                    obj.IdCaso = Conversores.Inteiro(linha["IdProcesso"].ToString());
                    obj.IdPessoa = Conversores.Inteiro(linha["IdCliente"].ToString());
                    obj.Tribunal = linha["Tribunal"].ToString();
                    obj.NrUnificado = linha["NrUnificado"].ToString();
                    obj.NrProcesso = linha["NrProcesso"].ToString();
                    int instancia = Conversores.Inteiro(linha["PInstancia"].ToString());
                    // A PInstancia that converts to 0 is stored as instance 2.
                    if (instancia == 0) obj.Instancia = 2;
                    else obj.Instancia = Conversores.Inteiro(linha["PInstancia"].ToString());
                    obj.UltConsulta = Conversores.Data(linha["UltImportacao"].ToString());
                    obj.pje = Conversores.Inteiro(linha["PJe"].ToString());
                    obj.UltimoControle = Conversores.Inteiro(linha["UltControle"].ToString());
                    listaProcessos.Add(obj);
                }
            }

            return (listaProcessos);
        }

        /// <summary>
        /// Atualiza Objetos Metadados
        /// </summary>
        /// <param name="objProcesso">Objeto Metadados da classe Processos</param>
        public void atualizaProcessos(Processo objProcesso)
        {
            try
            {
                string comandoSQL;

                List<OleDbParameter> lstParametro = new List<OleDbParameter>();

                // The Add calls must follow the placeholder order: the six SET values first, then
                // Idaut for the WHERE.
                comandoSQL = "UPDATE DesdProc SET PInstancia = ?, Autor = ?, PteContr = ?, Observ = ?, Julgador = ?, UltImportacao = ? WHERE Idaut = ? ";

                lstParametro.Add(new OleDbParameter("@p01", objProcesso.Instancia));

                // Trim throws on a null Autor, Reu, Juiz or Observ section, and the catch rethrows
                // it. The author is cut to 100 characters, and the opposing party (PteContr) and
                // the judge to 50.
                string autor = objProcesso.Autor.Trim();
                lstParametro.Add(new OleDbParameter("@p02", autor.Substring(0, Math.Min(autor.Length, 100))));

                string reu = objProcesso.Reu.Trim();
                lstParametro.Add(new OleDbParameter("@p03", reu.Substring(0, Math.Min(reu.Length, 50))));

                // Observ joins the non-blank sections and prefixes each added one with a blank
                // line and a label. With an empty Observacoes and Advogados "A", it becomes "\n\n
                // Advogados: A".
                string observacao = "";
                if (!objProcesso.Observacoes.Trim().Equals("")) observacao = objProcesso.Observacoes;
                if (!objProcesso.Advogados.Trim().Equals("")) observacao += "\n\n Advogados: " + objProcesso.Advogados;
                if (!objProcesso.OutrasPartes.Trim().Equals("")) observacao += "\n\n Outras Partes: " + objProcesso.OutrasPartes;
                if (!objProcesso.Assunto.Trim().Equals("")) observacao += "\n\n Assunto: " + objProcesso.Assunto;
                lstParametro.Add(new OleDbParameter("@p04", observacao));

                string juiz = objProcesso.Juiz.Trim();
                lstParametro.Add(new OleDbParameter("@p05", juiz.Substring(0, Math.Min(juiz.Length, 50))));

                lstParametro.Add(new OleDbParameter("@p06", objProcesso.UltConsulta));
                lstParametro.Add(new OleDbParameter("@p07", objProcesso.Idaut));

                // The UPDATE runs through the query helper, and the table it returns is discarded.
                objConnManager.retornarTabela(comandoSQL, lstParametro, "Processo");
            }
            catch (Exception)
            {
                // Failures reach the caller, which can tell that the save failed.
                throw;
            }
        } 
    }
}
