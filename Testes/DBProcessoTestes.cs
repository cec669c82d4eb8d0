/*
 * Tests DBProcesso's searches and its update of imported data on DesdProc rows built by two
 * helpers that DBAndamentoTestes and DBCalendarioTestes share. Processo adds a Processos row for a
 * team with its principal client in LitisCons; Desdobramento adds a DesdProc row for it with a
 * fixed CNJ number and returns the row's Idaut, which the searches report as Processo.Idaut.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dados;
using Metadados;
using Xunit;

namespace Testes
{
    public class DBProcessoTestes
    {
        public DBProcessoTestes()
        {
            ConnectionManager.stringConexao = Banco.Conexao;
        }

        internal static int Processo(int equipe, int cliente)
        {
            int processo = Banco.Inserir("INSERT INTO Processos (IdEquipe, Titulo) VALUES (?, ?)", equipe, "Ação " + equipe);
            Banco.Inserir("INSERT INTO LitisCons (IdProcesso, IdCliente, Principal, NrPasta) VALUES (?, ?, 1, ?)", processo, cliente, "P-" + cliente);
            return processo;
        }

        internal static int Desdobramento(int processo, DateTime inclusao, int realizaImp = 1, int encerrado = 0, object instancia = null)
        {
            // A null instancia stores 1, while DBNull.Value passes through and stores NULL.
            return Banco.Inserir("INSERT INTO DesdProc (IdProcesso, NrUnificado, NrProcesso, PInstancia, DataIncl, RealizaImp, Encerrado, PJe) VALUES (?, ?, ?, ?, ?, ?, ?, 1)",
                processo, "00012345620238260100", "123/2023", instancia ?? 1, inclusao, realizaImp, encerrado);
        }

        private static List<int> Ids(List<Processo> lista)
        {
            return lista.Select(p => p.Idaut).ToList();
        }

        [Fact]
        public void BuscaOsIncluidosUltimamenteEOsDeOutroComando()
        {
            DateTime agora = DateTime.Now;
            // Ages chosen to fall on either side of each window: 10 minutes, 5 hours, 10 days and
            // 40 days before now.
            int minutos = Desdobramento(0, agora.AddMinutes(-10));
            int horas = Desdobramento(0, agora.AddHours(-5));
            int dias = Desdobramento(0, agora.AddDays(-10));
            int antigo = Desdobramento(0, agora.AddDays(-40));
            int encerrado = Desdobramento(0, agora.AddMinutes(-10), encerrado: 1);
            int semImportacao = Desdobramento(0, agora.AddMinutes(-10), realizaImp: 0);
            DBProcesso db = new DBProcesso();

            List<int> buh = Ids(db.buscar("BUH", ""));
            List<int> bud = Ids(db.buscar("BUD", ""));
            List<int> bum = Ids(db.buscar("BUM", ""));
            List<int> outro = Ids(db.buscar("TODOS", ""));

            Assert.Contains(minutos, buh);
            Assert.DoesNotContain(horas, buh);
            Assert.Contains(horas, bud);
            Assert.DoesNotContain(dias, bud);
            Assert.Contains(dias, bum);
            Assert.DoesNotContain(antigo, bum);
            Assert.Contains(antigo, outro);
            // Every command above leaves out closed rows and rows with RealizaImp 0.
            foreach (List<int> lista in new[] { buh, bud, bum, outro })
            {
                Assert.DoesNotContain(encerrado, lista);
                Assert.DoesNotContain(semImportacao, lista);
            }
        }

        [Fact]
        public void BuscaPorEquipeClienteERegistro()
        {
            DateTime antes = DateTime.Now.AddDays(-100);
            int daEquipe = Desdobramento(Processo(71, 81), antes);
            int doCliente = Desdobramento(Processo(72, 82), antes);
            int semImportacao = Desdobramento(Processo(73, 83), antes, realizaImp: 0, instancia: DBNull.Value);
            int encerrado = Desdobramento(Processo(73, 83), antes, encerrado: 1);
            DBProcesso db = new DBProcesso();

            // BCE filters by team and BUE by client, both taken from the text argument.
            List<int> equipe = Ids(db.buscar("BCE", "71"));
            List<int> cliente = Ids(db.buscar("BUE", "82"));

            Assert.Contains(daEquipe, equipe);
            Assert.DoesNotContain(doCliente, equipe);
            Assert.Contains(doCliente, cliente);
            Assert.DoesNotContain(daEquipe, cliente);
            // BGE finds nothing for a closed row's Idaut.
            Assert.Empty(db.buscar("BGE", encerrado.ToString()));

            // MPE returns the row even though RealizaImp is 0; IdPessoa is its principal client,
            // Tribunal the last four digits of the CNJ number, and a NULL PInstancia reads as
            // instance 2.
            Processo registro = Assert.Single(db.buscar("MPE", semImportacao.ToString()));
            Assert.Equal(83, registro.IdPessoa);
            Assert.Equal("0100", registro.Tribunal);
            Assert.Equal(2, registro.Instancia);
        }

        [Fact]
        public void AtualizaOsDadosImportados()
        {
            int registro = Desdobramento(0, DateTime.Now);
            Processo processo = new Processo();
            processo.Idaut = registro;
            processo.Instancia = 1;
            processo.Autor = new string('A', 120);
            processo.Reu = " Banco S.A. ";
            processo.Juiz = "Dra. Helena";
            processo.Observacoes = "Sem custas";
            processo.Advogados = "Dr. Paulo";
            processo.Assunto = "Cobrança";
            processo.UltConsulta = new DateTime(2026, 11, 20, 8, 15, 0);

            new DBProcesso().atualizaProcessos(processo);

            DataRow linha = Banco.Ler("SELECT * FROM DesdProc WHERE Idaut = ?", registro).Rows[0];
            // The author is cut to 100 characters and the defendant trimmed; lawyers and subject
            // are appended to the notes under their own headings, each after a blank line.
            Assert.Equal(new string('A', 100), linha["Autor"]);
            Assert.Equal("Banco S.A.", linha["PteContr"]);
            Assert.Equal("Dra. Helena", linha["Julgador"]);
            Assert.Equal("Sem custas\n\n Advogados: Dr. Paulo\n\n Assunto: Cobrança", linha["Observ"]);
            Assert.Equal(processo.UltConsulta, linha["UltImportacao"]);
        }
    }
}
