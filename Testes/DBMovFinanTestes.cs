/*
 * Checks DBMovFinan's file lookups: the movements of one invoice, and the Textos rows of a list of
 * services.
 */
using System.Collections.Generic;
using System.Linq;
using Dados;
using Metadados;
using Xunit;

namespace Testes
{
    public class DBMovFinanTestes
    {
        public DBMovFinanTestes()
        {
            ConnectionManager.stringConexao = Banco.Conexao;
        }

        [Fact]
        public void BuscaOsArquivosDaFaturaPeloLadoDoDebite()
        {
            string sql = "INSERT INTO MovFinan (IdFatura, TpContaH, TpContaD, IdVincH, IdVincD, DocVinc, Terminacao) VALUES (?, ?, ?, ?, ?, ?, ?)";
            // Parameter order: IdFatura, TpContaH, TpContaD, IdVincH, IdVincD, DocVinc,
            // Terminacao; the padded text checks trimming.
            int credito = Banco.Inserir(sql, 501, "B", "C", 11, 12, " recibo.pdf ", "pdf ");
            int debito = Banco.Inserir(sql, 501, "C", "B", 21, 22, "nota", "xml");
            int outraFatura = Banco.Inserir(sql, 502, "B", "C", 31, 32, "outra", "pdf");

            List<MovFinan> arquivos = new DBMovFinan().buscarArquivos(501);

            Assert.Equal(new[] { credito, debito }, arquivos.Select(m => m.Idaut).OrderBy(i => i));
            MovFinan primeiro = arquivos.Single(m => m.Idaut == credito);
            // IdDebite is the IdVinc of the side whose account type is B: IdVincH 11 here, where
            // TpContaH is B, and IdVincD 22 for the debit, where TpContaD is B.
            Assert.Equal(11, primeiro.IdDebite);
            Assert.Equal("recibo.pdf", primeiro.Documento);
            Assert.Equal("pdf", primeiro.Terminacao);
            Assert.Equal(22, arquivos.Single(m => m.Idaut == debito).IdDebite);
        }

        [Fact]
        public void BuscaOsArquivosDosDebites()
        {
            string sql = "INSERT INTO Textos (IdServico, IdCliente, IdProcesso, Terminacao) VALUES (?, 0, 0, 'pdf')";
            int primeiro = Banco.Inserir(sql, 601);
            int segundo = Banco.Inserir(sql, 602);
            Banco.Inserir(sql, 603);

            // Service 603 is left out; each file's Documento is its Textos Idaut as text.
            List<MovFinan> arquivos = new DBMovFinan().buscarArquivosDebites(new List<int> { 601, 602 });

            Assert.Equal(new[] { primeiro.ToString(), segundo.ToString() }, arquivos.Select(m => m.Documento).OrderBy(d => d));
        }
    }
}
