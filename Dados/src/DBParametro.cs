using System;
using System.Data.OleDb;
using Metadados;
using System.Data;
using System.Windows.Forms;

namespace Dados
{
    /// <summary>
    /// Manipula a tabela 'Parametros' no banco de dados.
    /// </summary>
    public class DBParametro
    {
        private ConnectionManager objConnManager = new ConnectionManager();

        /// <summary>
        /// Método responsável em ler os parâmetros do serviço e da tabela Parametros
        /// </summary>
        public Parametro LerParametros()
        {
            Parametro Objeto = new Parametro();

            // The two tables are cross-joined with no condition, so with more than one row in
            // either only the first combined row below is used.
            string Comando = @"SELECT P.IdCliente, S.DataIniAndam, S.GeraAudiencia, S.UpperCaseBusca, S.ProvedorCaptcha, S.UsuarioCaptcha, S.SenhaCaptcha, S.ConsAndAutom, DirDocumentos FROM AlnevoSrv AS S, Parametros AS P";

            try
            {
                DataTable db = objConnManager.retornarTabela(Comando, null, "AlnevoSrv");

                // With no rows the Parametro keeps its default values rather than failing.
                if (db.Rows.Count > 0)
                {
                    DataRow dr = db.Rows[0];
                    Objeto.CodCliente = Conversores.Inteiro(dr["IdCliente"].ToString());
                    Objeto.GeraAudiencia = Conversores.Inteiro(dr["GeraAudiencia"].ToString());
                    Objeto.DataIniAndam = Conversores.Data(dr["DataIniAndam"].ToString());
                    Objeto.UpperCaseBusca = Conversores.Inteiro(dr["UpperCaseBusca"].ToString());
                    Objeto.ProvedorCaptcha = Conversores.Inteiro(dr["ProvedorCaptcha"].ToString());
                    Objeto.UsuarioCaptcha = dr["UsuarioCaptcha"].ToString();
                    Objeto.SenhaCaptcha = dr["SenhaCaptcha"].ToString(); 
                    Objeto.ConsAndAutom = Conversores.Inteiro(dr["ConsAndAutom"].ToString());
                    Objeto.DirDocumentos = dr["DirDocumentos"].ToString().Trim(); 
                }
            }
            catch (Exception ex)
            {
                // Errors rethrow with the original stack, so callers must handle a failed settings
                // read.
                throw;
            }

            return Objeto;
        }
    }
}
