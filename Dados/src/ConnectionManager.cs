/*
 * Wraps one OleDb connection per instance, built from the static connection string, and runs SQL
 * through it. Each query or command call opens the connection, binds the caller's parameters, runs
 * the statement and closes the connection again, so the next call finds it closed. A failure to
 * open shows up as null or -1 rather than as an exception.
 */
using System;
using System.Collections.Generic;

namespace Dados
{
    using System.Data.OleDb;
    using System.Data;

    public class ConnectionManager
    {
        public OleDbConnection strConnection;
        /// <summary>
        /// Read only when an instance is constructed, so it must be set before the first new
        /// ConnectionManager; changing it later does not affect instances already built.
        /// </summary>
        public static string stringConexao;

        public ConnectionManager()
        {
            strConnection = new OleDbConnection(stringConexao);
        }

        /// <summary>
        /// Any exception from Open is swallowed and reported as false, so callers never see the
        /// cause.
        /// </summary>
        public bool contectar()
        {
            try
            {
                strConnection.Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        public bool desconectar()
        {
            try
            {
                // Close runs only on a connection that is not already closed. The connection is not
                // disposed, because a disposed connection does not open again on the next call.
                if (strConnection.State != ConnectionState.Closed)
                {
                    strConnection.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable retornarTabela(string p_strSql, List<OleDbParameter> p_obParams, string p_strNmTabelaRetorno)
        {
            if (!contectar())
            {
                // Null here means only that the connection could not be opened.
                return null;
            }
            else
            {
              
                    OleDbDataAdapter objDataAdapter = new OleDbDataAdapter(p_strSql, strConnection);
                    if (p_obParams != null)
                    {
                        // An OleDbParameter can belong to only one parameter collection at a time,
                        // so callers need fresh parameter objects for each call.
                        foreach (OleDbParameter param in p_obParams)
                        {
                            objDataAdapter.SelectCommand.Parameters.Add(param);
                        }
                    }
                    DataSet objDataSet = new DataSet(); 
                    
                    try
                    {
                        // Fill leaves the connection in the state it found it, and it was opened
                        // above, so desconectar runs on both the success and the failure path.
                        objDataAdapter.Fill(objDataSet, p_strNmTabelaRetorno);
                        objDataAdapter.Dispose();
                        desconectar();
                        return objDataSet.Tables[p_strNmTabelaRetorno]; 
                    }
                    catch (Exception ex)
                    {
                        desconectar();
                        throw ex;
                    }
                
            }
        }

        /// <summary>
        /// Returns the number of rows affected, or -1 when opening or executing fails. As in
        /// retornarTabela, p_objParams may be null for a command without parameters.
        /// </summary>
        public int executarComando(string p_strSql, List<OleDbParameter> p_objParams)
        {
            int intRetorno = 0;
            if (!contectar())
            {
                intRetorno = -1;
            }
            else
            {
                OleDbCommand objOleDbCommand = new OleDbCommand(p_strSql, strConnection);
                if (p_objParams != null)
                {
                    foreach (OleDbParameter param in p_objParams)
                    {
                        objOleDbCommand.Parameters.Add(param);
                    }
                }
                try
                {
                    intRetorno = objOleDbCommand.ExecuteNonQuery();
                }
                catch
                {
                    intRetorno = -1;
                }
               
            }
            // Runs on both paths, including after a failed open, so -1 is returned only after a
            // close attempt.
            desconectar();
            return intRetorno;
        }
    }
}
