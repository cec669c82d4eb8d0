/*
 * Inserts rows into TabelasC and returns the new identity, or looks up a row of type AC by its
 * description, both through one ConnectionManager instance.
 */
using System;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Windows.Forms;
using Metadados;
using System.Data;

namespace Dados
{
    public class DBTabelasC
    {
        private ConnectionManager objConnManager = new ConnectionManager();
        public int incluir(TabelasC p_objTabelaC)
        {
            // INSERT and SELECT @@Identity run as one batch, so the first cell of the returned
            // table holds the identity just generated.
            string comandoSQL = @"INSERT INTO TabelasC (Tipo, Descricao) VALUES (?, ?) SELECT @@Identity";

            List<OleDbParameter> lstParametro = new List<OleDbParameter>();

            lstParametro.Add(new OleDbParameter("@pTipo", p_objTabelaC.Tipo));
            lstParametro.Add(new OleDbParameter("@pDescricao", p_objTabelaC.Descricao));
            try
            {
                DataTable dtbTabela = objConnManager.retornarTabela(comandoSQL, lstParametro, "TabelasC");
                DataRow row = dtbTabela.Rows[0];
                //Retorna a ultima Identidade
                return (Convert.ToInt32(row[0].ToString()));

            }
            catch
            {
                // Any failure, including an empty result, returns 0, which callers must read as a
                // failed insert or a failed identity read.
                return (0);
            }
        }

        public TabelasC buscarPorDescricao(string descricao)
        {
            // Only rows of type AC match. If several rows share the description, the first
            // returned row is used.
            string comandoSQL = @"SELECT * FROM TabelasC T WHERE T.Tipo = 'AC' AND T.Descricao = ?";

            List<OleDbParameter> lstParametro = new List<OleDbParameter>();

            lstParametro.Add(new OleDbParameter("@pDescricao", descricao));

            //Prepara o objeto de retorno da função
            TabelasC obj = new TabelasC();

            // Both when nothing matches and when any error occurs, the method returns the newly
            // built TabelasC unchanged, so callers cannot tell the two cases apart.
            try
            {
                //Executa a leitura de registros
                DataTable dtbTabela = objConnManager.retornarTabela(comandoSQL, lstParametro, "TabelasC");
                if (dtbTabela.Rows.Count > 0)
                {
                    try
                    {
                        DataRow linha = dtbTabela.Rows[0];
                        obj.Idaut = Conversores.Inteiro(linha["Idaut"].ToString());
                        obj.Tipo = linha["Tipo"].ToString();
                        obj.Descricao = linha["Descricao"].ToString();
                    }
                    catch
                    {

                    }
                }
            }
            catch
            {

            }

            return (obj);
        }

    }
}
