/*
 * Tests DBCalendario's reminder and appointment queries on rows written straight into Atividades,
 * Tarefas and Calendario. Atividade builds the event with its start split into a date and an HH:mm
 * time, Agenda links a user's calendar entry to that event through TipoEvento and IdEvento, and
 * Item finds a result by its Calendario Idaut, null meaning the query left it out. The constructor
 * sets the connection string before each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dados;
using Metadados;
using Xunit;

namespace Testes
{
    public class DBCalendarioTestes
    {
        public DBCalendarioTestes()
        {
            ConnectionManager.stringConexao = Banco.Conexao;
        }

        private static int Atividade(string assunto, DateTime inicio, int criador, DateTime criadaEm, int idTabela = 0)
        {
            // Status 0, Modo 3 and TpTabela 'D' are fixed; idTabela ties the activity to a
            // DesdProc row, which CompPossivelAudiencia follows.
            return Banco.Inserir("INSERT INTO Atividades (Subject, Notes, StartDate, StartTime, CreatedBy, CreatedOn, Status, Modo, TpTabela, IdTabela) VALUES (?, ?, ?, ?, ?, ?, 0, 3, 'D', ?)",
                assunto, "Notas de " + assunto, inicio.Date, inicio.ToString("HH:mm"), criador, criadaEm, idTabela);
        }

        private static int Agenda(int usuario, string tipo, int evento, int atribuido, int lembrete, DateTime proximoAviso, object envio = null)
        {
            // A null envio stores NULL in EnvioEmail, the state of a reminder not yet sent.
            return Banco.Inserir("INSERT INTO Calendario (IdUsuario, TipoEvento, IdEvento, Atribuido, Lembrete, ProximoAviso, EnvioEmail) VALUES (?, ?, ?, ?, ?, ?, ?)",
                usuario, tipo, evento, atribuido, lembrete, proximoAviso, envio ?? DBNull.Value);
        }

        private static Calendario Item(List<Calendario> lista, int idaut)
        {
            // SingleOrDefault throws if one Idaut appears twice, so a duplicate in a result also
            // fails the test.
            return lista.SingleOrDefault(c => c.Idaut == idaut);
        }

        [Fact]
        public void BuscaLembretesVencidosEFiltraAtribuidos()
        {
            int ana = Banco.Usuario("ana", "Ana", " ana@escritorio ", "ana@casa");
            int bia = Banco.Usuario("bia", "Bia", "", "bia@casa");
            DateTime vencido = DateTime.Now.AddHours(-1);
            int atividade = Atividade("Prazo de recurso", new DateTime(2026, 5, 10, 14, 30, 0), ana, DateTime.Now);
            int tarefa = Banco.Inserir("INSERT INTO Tarefas (Subject, Notes) VALUES (?, ?)", "Copiar autos", "No cartório");
            // Only daAna and daBia should come back: Lembrete 2, ProximoAviso past and EnvioEmail
            // NULL or 1900-01-01. semAlerta has Lembrete 1, futuro isn't due yet and enviado was
            // already sent.
            int daAna = Agenda(ana, "A", atividade, 1, 2, vencido);
            int daBia = Agenda(bia, "T", tarefa, 0, 2, vencido, new DateTime(1900, 1, 1));
            int semAlerta = Agenda(ana, "A", atividade, 1, 1, vencido);
            int futuro = Agenda(ana, "A", atividade, 1, 2, DateTime.Now.AddDays(1));
            int enviado = Agenda(ana, "A", atividade, 1, 2, vencido, DateTime.Now);
            DBCalendario db = new DBCalendario();

            List<Calendario> todos = db.BuscaLembretes("0");
            List<Calendario> atribuidos = db.BuscaLembretes("1");

            Calendario lembrete = Item(todos, daAna);
            // Email comes back trimmed; Criador is the creator's login while NomeAtribuido is the
            // contact's name.
            Assert.Equal("ana@escritorio", lembrete.Email);
            Assert.Equal("Prazo de recurso", lembrete.Assunto);
            Assert.Equal(new DateTime(2026, 5, 10, 14, 30, 0), lembrete.DataHora);
            Assert.Equal("ana", lembrete.Criador);
            Assert.Equal("Ana", lembrete.NomeAtribuido);
            Calendario daTarefa = Item(todos, daBia);
            // Bia's Email is empty, so EmailP is used; Notas comes from the Tarefas row, since
            // TipoEvento T points there.
            Assert.Equal("bia@casa", daTarefa.Email);
            Assert.Equal("No cartório", daTarefa.Notas);
            Assert.Null(Item(todos, semAlerta));
            Assert.Null(Item(todos, futuro));
            Assert.Null(Item(todos, enviado));
            // Argument 1 keeps only entries with Atribuido 1, so bia's, with 0, drops out.
            Assert.NotNull(Item(atribuidos, daAna));
            Assert.Null(Item(atribuidos, daBia));
        }

        [Fact]
        public void DescartaOLembreteEnviado()
        {
            int caio = Banco.Usuario("caio", "Caio", "caio@escritorio", "");
            int lembrete = Agenda(caio, "A", Atividade("Audiência", DateTime.Now, caio, DateTime.Now), 1, 2, DateTime.Now.AddMinutes(-5));
            DBCalendario db = new DBCalendario();

            // True for an existing reminder, which then leaves the due list, and false for an
            // Idaut of -1.
            Assert.True(db.descartar(lembrete));
            Assert.Null(Item(db.BuscaLembretes("0"), lembrete));
            Assert.False(db.descartar(-1));
        }

        [Fact]
        public void BuscaCompromissosDeHojeEDaSemana()
        {
            int carla = Banco.Usuario("carla", "Carla", "carla@escritorio", "");
            int davi = Banco.Usuario("davi", "Davi", "davi@escritorio", "");
            DateTime hoje = DateTime.Today.AddHours(9);
            int deHoje = Agenda(carla, "A", Atividade("Reunião com cliente", hoje, davi, DateTime.Now), 1, 0, hoje);
            int daSemana = Agenda(carla, "A", Atividade("Perícia", hoje.AddDays(3), carla, DateTime.Now), 1, 0, hoje);
            int distante = Agenda(carla, "A", Atividade("Sustentação oral", hoje.AddDays(10), carla, DateTime.Now), 1, 0, hoje);
            int passado = Agenda(carla, "A", Atividade("Protocolo", hoje.AddDays(-1), carla, DateTime.Now), 1, 0, hoje);
            DBCalendario db = new DBCalendario();

            // 1 gives today's appointments and 2 a span starting today: the +3 day one is in it,
            // the +10 day one and yesterday's are not.
            List<Calendario> dia = db.BuscaCompromissos(1);
            List<Calendario> semana = db.BuscaCompromissos(2);

            Calendario compromisso = Item(dia, deHoje);
            // Criador and Destinatario are contact names here, not logins, and Modo 3 is shown as
            // Prazo.
            Assert.Equal("Davi", compromisso.Criador);
            Assert.Equal("Carla", compromisso.Destinatario);
            Assert.Equal("09:00", compromisso.Hora);
            Assert.Equal("Prazo", compromisso.Modo);
            Assert.Null(Item(dia, daSemana));
            Assert.NotNull(Item(semana, deHoje));
            Assert.NotNull(Item(semana, daSemana));
            Assert.Null(Item(semana, distante));
            Assert.Null(Item(semana, passado));
        }

        [Fact]
        public void BuscaPossiveisAudienciasCriadasOntem()
        {
            int edu = Banco.Usuario("edu", "Edu", "edu@escritorio", "");
            // The activities link to this DesdProc row, whose process belongs to team 91, the
            // IdEquipe expected back.
            int registro = DBProcessoTestes.Desdobramento(DBProcessoTestes.Processo(91, 92), DateTime.Now);
            DateTime ontem = DateTime.Now.AddDays(-1);
            int audiencia = Agenda(edu, "A", Atividade("Audiência de instrução", DateTime.Now, edu, ontem, registro), 1, 0, ontem);
            int reuniao = Agenda(edu, "A", Atividade("Reunião interna", DateTime.Now, edu, ontem, registro), 1, 0, ontem);

            // Only the subject containing Audiência matches the pattern; the meeting has the same
            // creation day and the same link.
            List<Calendario> possiveis = new DBCalendario().CompPossivelAudiencia("%Audiência%");

            // The rule compares days of the current month, so it can't match on the 1st.
            if (DateTime.Today.Day == 1)
                Assert.Null(Item(possiveis, audiencia));
            else
                Assert.Equal(91, Item(possiveis, audiencia).IdEquipe);
            Assert.Null(Item(possiveis, reuniao));
        }

        [Fact]
        public void IncluiCompromissoComSuaAgenda()
        {
            int fabi = Banco.Usuario("fabi", "Fabi", "fabi@escritorio", "");
            Calendario compromisso = new Calendario();
            compromisso.IdUsuario = fabi;
            compromisso.CreatedBy = fabi;
            compromisso.CreatedOn = DateTime.Now;
            compromisso.TipoEvento = "A";
            compromisso.Assunto = "Despacho com o juiz";
            compromisso.StartDate = DateTime.Today;
            compromisso.EndDate = DateTime.Today;
            compromisso.StartTime = "16:00";
            DBCalendario db = new DBCalendario();

            // IncluirCompromisso is expected to write both the activity and the user's calendar
            // entry, since today's appointments then list it with its 16:00 time and the user's
            // e-mail.
            db.IncluirCompromisso(compromisso);

            Calendario incluido = db.BuscaCompromissos(1).Single(c => c.Assunto == "Despacho com o juiz");
            Assert.Equal("16:00", incluido.Hora);
            Assert.Equal("fabi@escritorio", incluido.Email);
        }
    }
}
