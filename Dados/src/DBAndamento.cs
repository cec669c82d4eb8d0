using System;
using System.Collections.Generic;

namespace Dados
{
    using System.Data.OleDb;
    using System.Data;

  /// <summary>
  /// Writes case progress entries into AcomProc.
  /// </summary>
  public class DBAndamento
  {
    private ConnectionManager objConnManager = new ConnectionManager();
    /// <summary>
    /// The ? marks are bound by position, so the parameter order must follow the column list and
    /// the parameter names play no part. An error in the insert is thrown on to the caller.
    /// </summary>
    public void Incluir(Metadados.Andamento objAndamento)
    {
      try
      {
        String sqlComando = "INSERT INTO AcomProc (IdProcesso, IdDesdProc, NrProcesso, " +
                            "Data, IdTpAcomp, Interno, Historico, Obsv, Codigo, Origem, IdServico) VALUES " +
                            "(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
        List<OleDbParameter> parametros = new List<OleDbParameter>();
        parametros.Add(new OleDbParameter("@pIdProcesso", objAndamento.IdProcesso));
        parametros.Add(new OleDbParameter("@pIdDesdProc", objAndamento.IdDesdProc));
        parametros.Add(new OleDbParameter("@pNrProcesso", objAndamento.NrProcesso));
        parametros.Add(new OleDbParameter("@pData", objAndamento.Data));
        parametros.Add(new OleDbParameter("@pIdTpAcomp", objAndamento.IdTpAcomp));
        parametros.Add(new OleDbParameter("@pInterno", objAndamento.Interno));
        parametros.Add(new OleDbParameter("@pHistorico", objAndamento.Historico));
        parametros.Add(new OleDbParameter("@pObs", objAndamento.Observacoes));
        parametros.Add(new OleDbParameter("@pCodigo", objAndamento.Controle));
        parametros.Add(new OleDbParameter("@pOrigem", objAndamento.Origem));
        parametros.Add(new OleDbParameter("@pIdServico", objAndamento.IdServico));
        // The insert runs through retornarTabela, and the returned table is not used.
        objConnManager.retornarTabela(sqlComando, parametros, "Andamento");
      }
      catch { throw; }
    }
    
  }
}
