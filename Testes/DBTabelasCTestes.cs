/*
 * Checks that DBTabelasC.incluir returns the new row's Idaut and that buscarPorDescricao only
 * searches rows of type AC.
 */
using Dados;
using Metadados;
using Xunit;

namespace Testes
{
    public class DBTabelasCTestes
    {
        public DBTabelasCTestes()
        {
            ConnectionManager.stringConexao = Banco.Conexao;
        }

        private static TabelasC Linha(string tipo, string descricao)
        {
            TabelasC linha = new TabelasC();
            linha.Tipo = tipo;
            linha.Descricao = descricao;
            return linha;
        }

        [Fact]
        public void IncluiERetornaOId()
        {
            int id = new DBTabelasC().incluir(Linha("AC", "Conciliação"));

            // The id is read back directly to confirm the description was stored under it.
            Assert.True(id > 0);
            Assert.Equal("Conciliação", Banco.Ler("SELECT Descricao FROM TabelasC WHERE Idaut = ?", id).Rows[0][0]);
        }

        [Fact]
        public void BuscaSoOsDoTipoAC()
        {
            DBTabelasC db = new DBTabelasC();
            int ac = db.incluir(Linha("AC", "Instrução"));
            db.incluir(Linha("TP", "Só de outro tipo"));

            Assert.Equal(ac, db.buscarPorDescricao("Instrução").Idaut);
            // A description found only under another type gives a result with Idaut 0 rather than
            // null.
            Assert.Equal(0, db.buscarPorDescricao("Só de outro tipo").Idaut);
        }
    }
}
