using System;
using System.Data.OleDb;
using System.Collections.Generic;
using Metadados;
using System.Data;

namespace Dados
{
    /// <summary>
    /// Manipula a tabela MovFinan no banco de dados.
    /// </summary>
    public class DBMovFinan
    {
        /// <summary>
        /// Each instance opens its own ConnectionManager; every query below goes through its
        /// retornarTabela, which takes the SQL, positional parameters and a table name.
        /// </summary>
        private ConnectionManager objConnManager = new ConnectionManager();
        /// <summary>
        /// Busca os arquivos de debitos a partir da tabela MovFinan
        /// </summary>
        /// <param name="idFatura">idFatura</param>
        public List<MovFinan> buscarArquivos(int idFatura)
        {
            // Monta Cláusulas WHERE
            string comandoSQL = @"SELECT M.Idaut, M.TpContaH, M.TpContaD, M.IdVincH, M.IdVincD, M.DocVinc, M.Terminacao FROM MovFinan M LEFT OUTER JOIN LitisCons L ON L.IdProcesso = M.IdVincD WHERE IdFatura = ? ORDER BY L.NrPasta, M.Data";

            List<OleDbParameter> lstParametro = new List<OleDbParameter>();

            // OLE DB binds parameters by position, not by name, so this value fills the single ?
            // in the WHERE clause.
            lstParametro.Add(new OleDbParameter("@pIdFatura", idFatura));
            //Executa a leitura de registros
            DataTable dtbTabela = objConnManager.retornarTabela(comandoSQL, lstParametro, "MovFinan");

            //Prepara o objeto de retorno da função
            List<MovFinan> listaMovFinan = new List<MovFinan>();
            
            //Varre a tabela para incluí-lo na lista que será retornada
            foreach (DataRow linha in dtbTabela.Rows)
            {
                MovFinan obj = new MovFinan();
                // A row that fails to convert is dropped silently and the loop goes on, so the
                // result can hold fewer items than the query returned.
                try
                {
                    obj.Idaut = Conversores.Inteiro(linha["Idaut"].ToString());
                    // IdDebite comes from whichever side of the entry has account type "B",
                    // checked H before D; if neither is "B" it keeps its default value.
                    if (linha["TpContaH"].ToString().Trim() == "B") obj.IdDebite = Conversores.Inteiro(linha["IdVincH"].ToString());
                    else if (linha["TpContaD"].ToString().Trim() == "B") obj.IdDebite = Conversores.Inteiro(linha["IdVincD"].ToString());
                    obj.Documento = linha["DocVinc"].ToString().Trim();
                    obj.Terminacao = linha["Terminacao"].ToString().Trim();
                    listaMovFinan.Add(obj);
                }
                catch (Exception e)
                {
                }
            }

            return (listaMovFinan);
        }

        /// <summary>
        /// Busca os arquivos de debitos a partir da tabela Textos
        /// </summary>
        /// <param name="listaDebites">lista de Debitos</param>
        public List<MovFinan> buscarArquivosDebites(List<int> listaDebites)
        {
            string comandoSQL = @"SELECT T.Idaut, T.FilePathAlt, T.Titulo, T.Terminacao FROM Textos AS T WHERE T.IdServico <> 0 AND T.IdCliente = 0 AND T.IdProcesso = 0 AND (";
            // The ids are concatenated into the SQL text rather than passed as parameters; being
            // ints, they can only add digits and a minus sign.
            foreach (int idDebite in listaDebites)
            {
                comandoSQL += "T.IdServico = " + idDebite.ToString() + " OR ";
            }
            // Cuts the trailing " OR " (4 characters) and closes the parenthesis. With ids 5 and 7
            // the filter ends "(T.IdServico = 5 OR T.IdServico = 7)".
            // With an empty list the cut falls into the "AND (" instead, and the database rejects it.
            comandoSQL = comandoSQL.Substring(0, comandoSQL.Length - 4) + ")";

            //Executa a leitura de registros
            DataTable dtbTabela = objConnManager.retornarTabela(comandoSQL, null, "Textos");

            //Prepara o objeto de retorno da função
            List<MovFinan> listaMovFinan = new List<MovFinan>();
            
            //Varre a tabela para incluí-lo na lista que será retornada
            foreach (DataRow linha in dtbTabela.Rows)
            {
                MovFinan obj = new MovFinan();
                try
                {
                    obj.Idaut = Conversores.Inteiro(linha["Idaut"].ToString());
                    // Documento is filled from Idaut here, not from a title or path column.
                    obj.Documento = linha["Idaut"].ToString().Trim();
                    obj.Terminacao = linha["Terminacao"].ToString().Trim();
                    listaMovFinan.Add(obj);
                }
                catch (Exception e)
                {
                }
            }

            return (listaMovFinan);
        }


    }
}
