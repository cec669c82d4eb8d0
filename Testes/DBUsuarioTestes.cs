/*
 * Checks that DBUsuario.buscarPorId finds a user by login, returning a list that holds one match
 * with its contact link, and is empty for an unknown login.
 */
using Dados;
using Metadados;
using Xunit;

namespace Testes
{
    public class DBUsuarioTestes
    {
        [Fact]
        public void BuscaPeloLogin()
        {
            ConnectionManager.stringConexao = Banco.Conexao;
            int gil = Banco.Usuario("gil", "Gil", "gil@escritorio", "");
            DBUsuario db = new DBUsuario();

            Usuario usuario = Assert.Single(db.buscarPorId("gil"));
            Assert.Equal(gil, usuario.Idaut);
            Assert.True(usuario.IdContato > 0);
            Assert.Empty(db.buscarPorId("ninguem"));
        }
    }
}
