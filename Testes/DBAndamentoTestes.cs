/*
 * Adds three entries to one DesdProc row through DBAndamento.Incluir, reads them back from
 * AcomProc, and checks through DBProcesso's MPE search how the row's UltimoControle ends up.
 */
using System;
using System.Data;
using Dados;
using Metadados;
using Xunit;

namespace Testes
{
    public class DBAndamentoTestes
    {
        [Fact]
        public void IncluiOAndamentoEUltimoControleIgnoraOrigem9()
        {
            ConnectionManager.stringConexao = Banco.Conexao;
            int registro = DBProcessoTestes.Desdobramento(0, DateTime.Now);
            DBAndamento db = new DBAndamento();
            // Pairs are Controle then Origem; the last pair, Origem 9, must not count toward
            // UltimoControle.
            foreach (int[] controleOrigem in new[] { new[] { 12, 1 }, new[] { 3, 1 }, new[] { 99, 9 } })
            {
                Andamento andamento = new Andamento();
                andamento.IdDesdProc = registro;
                andamento.Data = new DateTime(2026, 12, 1);
                andamento.Historico = "Juntada de petição " + controleOrigem[0];
                andamento.Controle = controleOrigem[0];
                andamento.Origem = controleOrigem[1];
                db.Incluir(andamento);
            }

            // Ordering by Idaut gives insertion order, so row 0 is the Controle 12 entry.
            DataTable linhas = Banco.Ler("SELECT Historico, Data FROM AcomProc WHERE IdDesdProc = ? ORDER BY Idaut", registro);
            Assert.Equal(3, linhas.Rows.Count);
            Assert.Equal("Juntada de petição 12", linhas.Rows[0]["Historico"]);
            Assert.Equal(new DateTime(2026, 12, 1), linhas.Rows[0]["Data"]);
            // 12 stays: the later Controle 3 doesn't replace it and 99 from Origem 9 is ignored.
            Assert.Equal(12, Assert.Single(new DBProcesso().buscar("MPE", registro.ToString())).UltimoControle);

            // An entry without its history is refused, and the failure reaches the caller.
            Andamento recusado = new Andamento();
            recusado.IdDesdProc = registro;
            recusado.Historico = null;
            Assert.ThrowsAny<Exception>(() => db.Incluir(recusado));
        }
    }
}
