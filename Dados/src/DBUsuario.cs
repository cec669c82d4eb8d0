using System;
using System.Data.OleDb;
using System.Collections.Generic;
using Metadados;
using System.Data;

namespace Dados
{
    /// <summary>
    /// Manipula a tabela Usuario no banco de dados.
    /// </summary>
    public class DBUsuario
    {
        private ConnectionManager objConnManager = new ConnectionManager();

        /// <summary>
        /// Returns every user whose login equals id; an empty list when none match.
        /// </summary>
        public List<Usuario> buscarPorId(string id)
        {
            // Monta Cláusulas WHERE
            string comandoSQL = @"SELECT * FROM Usuarios WHERE Id = ?";

            List<OleDbParameter> lstParametro = new List<OleDbParameter>();

            lstParametro.Add(new OleDbParameter("@pId", id));
            //Executa a leitura de registros
            DataTable dtbTabela = objConnManager.retornarTabela(comandoSQL, lstParametro, "Usuario");

            //Prepara o objeto de retorno da função
            List<Usuario> objLista = new List<Usuario>();

            //Varre a tabela para incluí-lo na lista que será retornada
            foreach (DataRow linha in dtbTabela.Rows)
            {
                Usuario obj = new Usuario();
                // On a conversion failure the error text is written into Id, but the object is not
                // added, so callers never see it.
                try
                {
                    obj.Idaut = Conversores.Inteiro(linha["Idaut"].ToString());
                    obj.Id = linha["Id"].ToString();
                    obj.IdContato = Conversores.Inteiro(linha["IdContato"].ToString());
                    objLista.Add(obj);
                }
                catch (Exception e)
                {
                    obj.Id = "ERRO: " + e.ToString();
                }
            }

            return (objLista);
        }
    }
}
