/*
 * Runs ConnectionManager against the test database, checking that one instance serves several
 * commands in a row and that a failed connection or statement comes back as -1 or null instead of
 * an exception.
 */
using System.Collections.Generic;
using Dados;
using Xunit;

namespace Testes
{
    public class ConnectionManagerTestes
    {
        [Fact]
        public void ExecutaEConsultaMaisDeUmaVez()
        {
            ConnectionManager.stringConexao = Banco.Conexao;
            ConnectionManager conexao = new ConnectionManager();
            string inserir = "INSERT INTO TabelasC (Tipo, Descricao) VALUES (?, ?)";

            Assert.Equal(1, conexao.executarComando(inserir, Banco.Parametros(new object[] { "CM", "primeira" })));
            Assert.Equal(1, conexao.executarComando(inserir, Banco.Parametros(new object[] { "CM", "" })));
            // Both CM rows match, the empty description included, so this count and the one below
            // assume TabelasC held no CM rows before.
            Assert.Equal(2, conexao.executarComando("UPDATE TabelasC SET Descricao = ? WHERE Tipo = ?", Banco.Parametros(new object[] { "nova", "CM" })));
            Assert.Equal(2, conexao.retornarTabela("SELECT * FROM TabelasC WHERE Tipo = ?", Banco.Parametros(new object[] { "CM" }), "TabelasC").Rows.Count);
            Assert.Equal(-1, conexao.executarComando("UPDATE TabelaNenhuma SET Coluna = 1", new List<OleDbParameter>()));
        }

        [Fact]
        public void ConexaoRecusadaNaoConsultaNemExecuta()
        {
            // The instance is expected to keep the bad password it was built with even after the
            // static string is restored for the other tests.
            ConnectionManager.stringConexao = Banco.Conexao.Replace("Password=escritorio", "Password=errada");
            ConnectionManager conexao = new ConnectionManager();
            ConnectionManager.stringConexao = Banco.Conexao;

            Assert.Null(conexao.retornarTabela("SELECT 1", null, "Tabela"));
            Assert.Equal(-1, conexao.executarComando("DELETE FROM TabelasC", new List<OleDbParameter>()));
        }
    }
}
