/*
 * Checks that INIFile.Read matches section and key regardless of case, trims the value, skips
 * comment lines and same-named keys in other sections, and returns the default for a missing key
 * or file.
 */
using System.IO;
using Metadados;
using Xunit;

namespace Testes
{
    public class INIFileTestes
    {
        [Fact]
        public void LeValorDaSecaoOuPadrao()
        {
            string arquivo = Path.GetTempFileName();
            File.WriteAllText(arquivo, "[Outra]\nConexao=errada\n\n[Banco]\n; comentario\n  Conexao = Provider=SQLOLEDB;Data Source=localhost  \n");
            INIFile ini = new INIFile(arquivo);

            Assert.Equal("Provider=SQLOLEDB;Data Source=localhost", ini.Read("banco", "CONEXAO", "padrao"));
            Assert.Equal("padrao", ini.Read("Banco", "Usuario", "padrao"));
            Assert.Equal("padrao", new INIFile(arquivo + ".nenhum").Read("Banco", "Conexao", "padrao"));
            File.Delete(arquivo);
        }
    }
}
