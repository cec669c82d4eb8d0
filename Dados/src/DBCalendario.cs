/*
 * Reads Calendario rows joined to activities, tasks, users, contacts, cases and clients, and turns
 * each result row into a Metadados.Calendario item for e-mail alerts; it also creates new
 * appointments. Every method goes through one shared ConnectionManager, which opens and closes the
 * connection on each call. BuscaLembretes works together with descartar: a reminder keeps coming
 * back from BuscaLembretes until descartar stamps its EnvioEmail. The three readers map rows the
 * same way: a row with no e-mail address is dropped, and a mapping error goes into Assunto instead
 * of being thrown. IncluirCompromisso inserts an activity and then links a Calendario row to it
 * through the returned identity.
 */
using System;
using System.Collections.Generic;

namespace Dados
{
  using System.Data.OleDb;
  using System.Data;

  /// <summary>
  /// Reads due reminders and appointments for e-mail alerts, and creates appointments.
  /// </summary>
  public class DBCalendario
  {
    /// <summary>
    /// The ConnectionManager is built when the DBCalendario is constructed, and its constructor
    /// reads ConnectionManager.stringConexao at that moment, so the static string must be set
    /// before any DBCalendario is created.
    /// </summary>
    private ConnectionManager objConnManager = new ConnectionManager();
    
    /// <summary>
    /// Returns entries whose ProximoAviso has passed and whose EnvioEmail is NULL or the 1900-01-01
    /// marker. The user must not have alerts inhibited and must have at least one e-mail address.
    /// alertaCompr must not be null, because Trim is called on it.
    /// </summary>
    public List<Metadados.Calendario> BuscaLembretes(string alertaCompr)
    {
      // The NomeAtribuido subquery takes TOP(1) with no ORDER BY, so when several users are
      // assigned, which name appears is not fixed.
      string sqlComando = "SELECT C.Idaut, A.Idaut AS IdAtividade, C.IdUsuario, C.TipoEvento, C.ProximoAviso, CO.Nome AS Destinatario, CO.Email, CO.EmailP, E.Razao_Soc AS Empresa, CL.Nome AS Cliente, L.NrPasta, P.Titulo, D.NrUnificado, " +
        "D.NrProcesso, D.Autor, D.PteContr AS Reu, A.Subject AS AssuntoA, A.Notes AS NotasA, A.StartDate AS DataA, A.StartTime AS HoraA, T.Subject AS AssuntoT, T.Notes AS NotesT, " +
        "(CASE WHEN RTRIM(CC.Email) = '' THEN CC.EmailP ELSE CC.Email END) AS EmailContato, C.Lembrete AS TipoAlerta, UU.Id AS Criador, "+
        "(SELECT Nome FROM Contatos WHERE Idaut = (SELECT IdContato FROM Usuarios WHERE Idaut = (SELECT TOP(1) IdUsuario FROM Calendario WHERE IdEvento = A.Idaut AND Atribuido = 1))) AS NomeAtribuido "+
        "FROM Calendario C " +
        "LEFT OUTER JOIN Atividades A ON (A.Idaut = C.IdEvento AND C.TipoEvento = 'A') " +
        "LEFT OUTER JOIN Tarefas T ON (T.Idaut = C.IdEvento AND C.TipoEvento = 'T') " +
        "LEFT OUTER JOIN Usuarios U ON U.Idaut = C.IdUsuario " +
        "LEFT OUTER JOIN Contatos CO ON CO.Idaut = U.IdContato " +
        "LEFT OUTER JOIN DesdProc D ON (D.Idaut = A.IdTabela AND A.TpTabela = 'D') OR (D.Idaut = T.IdTabela AND T.TpTabela = 'D') " +
        "LEFT OUTER JOIN Processos P ON P.Idaut = D.IdProcesso OR (P.Idaut = A.IdTabela AND A.TpTabela = 'P') OR (P.Idaut = T.IdTabela AND T.TpTabela = 'P') " +
        "LEFT OUTER JOIN LitisCons L ON L.IdProcesso = P.Idaut AND L.Principal = 1 " +
        "LEFT OUTER JOIN Contatos CL ON (CL.IdPessoa = L.IdCliente) OR (CL.IdPessoa = A.IdTabela AND A.TpTabela = 'C') OR (CL.IdPessoa = T.IdTabela AND T.TpTabela = 'C') " +
        "LEFT OUTER JOIN Pessoas PE ON PE.Idaut = L.IdCliente " +
        "LEFT OUTER JOIN Empresas E ON E.Idaut = PE.IdEmpresa " +
        "LEFT OUTER JOIN Contatos CC ON CC.Idaut = A.ContactId " +
        "LEFT OUTER JOIN Usuarios UU ON UU.Idaut = A.CreatedBy " +
        "WHERE (U.InibeAlertas IS NULL OR U.InibeAlertas = 0) AND (C.Lembrete > 1) AND (CO.Email <> '' OR CO.EmailP <> '') AND C.ProximoAviso <= GETDATE() AND (C.EnvioEmail IS NULL OR C.EnvioEmail = '1900-01-01') ";
        
      // When the value is "1", only entries assigned to the user are returned.
      if(alertaCompr.Trim().Equals("1"))
        sqlComando += "AND C.Atribuido = 1 ";

      // Rows of the same activity sit next to each other. Task rows, whose A.Idaut is NULL, come
      // first under SQL Server's ascending order.
      sqlComando += "ORDER BY A.Idaut";


      // No parameter list is passed, because the query has no ? marks. alertaCompr is tested in C#
      // and only decides which literal text is appended to the SQL.
      DataTable objTabela = objConnManager.retornarTabela(sqlComando, null, "Calendario");
      List<Metadados.Calendario> rs = new List<Metadados.Calendario>();
      foreach (DataRow dr in objTabela.Rows)
      {
        Metadados.Calendario item = new Metadados.Calendario();
        // Idaut is set outside the try, so an item that hits a mapping error still carries its
        // Calendario id.
        item.Idaut = Conversores.Inteiro(dr["Idaut"].ToString());
        // An error while mapping a row still adds the item, with the exception text in Assunto, so
        // one bad row does not stop the rest.
        try
        {
          // NomeAtribuido is NULL for tasks and for activities with no assigned user, and ToString
          // turns that NULL into an empty string.
          item.NomeAtribuido = dr["NomeAtribuido"].ToString();
          item.IdAtividade = Conversores.Inteiro(dr["IdAtividade"].ToString());
          item.IdUsuario = Conversores.Inteiro(dr["IdUsuario"].ToString());
          item.TipoAlerta = Conversores.Inteiro(dr["TipoAlerta"].ToString());
          // A ProximoAviso that cannot be parsed becomes 1900-01-01, because Conversores.Data
          // never throws.
          item.ProximoAviso = Conversores.Data(dr["ProximoAviso"].ToString());
          // dtHr is assigned in both branches below before DataHora reads it.
          DateTime dtHr;
          // For activities, the date is combined with the HoraA minutes, so 2024-05-10 with
          // "14:30" gives 14:30 that day. Tasks use ProximoAviso as their time.
          if (dr["TipoEvento"].Equals("A"))
          {
            // When DataA is NULL or unparseable, this gives 1900-01-01, and the HoraA minutes are
            // then added to that date.
            dtHr = Conversores.Data(dr["DataA"].ToString());
            // When HoraA does not read as hh:mm, Minuto returns 0, so DataHora falls at midnight
            // of DataA.
            dtHr = dtHr.AddMinutes(Conversores.Minuto(dr["HoraA"].ToString()));
            item.Assunto = dr["AssuntoA"].ToString();
            item.Notas = dr["NotasA"].ToString();
          }
          else
          {
            // For tasks, the reminder moment doubles as the event time, because the query selects
            // no start time for Tarefas.
            dtHr = item.ProximoAviso;
            item.Assunto = dr["AssuntoT"].ToString();
            item.Notas = dr["NotesT"].ToString();
          }
          item.DataHora = dtHr;
          item.Empresa = dr["Empresa"].ToString();
          item.Cliente = dr["Cliente"].ToString();
          item.NrPasta = dr["NrPasta"].ToString();
          item.Titulo = dr["Titulo"].ToString();
          item.NrUnificado = dr["NrUnificado"].ToString();
          item.NrProcesso = dr["NrProcesso"].ToString();
          item.Autor = dr["Autor"].ToString();
          item.Reu = dr["Reu"].ToString();
          item.Criador = dr["Criador"].ToString();
          // EmailContato comes from the query's CASE, which gives EmailP only when the contact's
          // Email is blank. A NULL Email makes the CASE yield NULL, and ToString turns that into
          // an empty string.
          item.EmailContato = dr["EmailContato"].ToString();


          // Destinatario is set before the address check, but an item dropped by continue never
          // leaves the loop.
          item.Destinatario = dr["Destinatario"].ToString();
          // Email is preferred over EmailP. Rows with neither address are skipped by continue and
          // never added.
          if (!dr["Email"].ToString().Trim().Equals(""))
            item.Email = dr["Email"].ToString().TrimStart().TrimEnd();
          else if (!dr["EmailP"].ToString().Trim().Equals(""))
            item.Email = dr["EmailP"].ToString().TrimStart().TrimEnd();
          else
            continue;
        }
        catch (Exception ex)
        {
          // Assunto is overwritten, while the fields set before the failure keep their values. An
          // item in error may have no Email, because the address lines may not have run.
          item.Assunto = "ERRO: " + ex.ToString();
        }
        // Items that took the catch path are added too, so callers must check for the "ERRO: "
        // prefix in Assunto.
        rs.Add(item);
      }

      // When the query matches no rows, the list comes back empty rather than null.
      return rs;
    }

    /// <summary>
    /// Stamps EnvioEmail with the current time, which removes the entry from later BuscaLembretes
    /// results. Returns true only when a row was updated.
    /// </summary>
    public bool descartar(int idaut)
    {
      // GETDATE is evaluated on the database server, so the stamp uses the server clock and not
      // the client's clock.
      string sqlComando = "UPDATE Calendario SET EnvioEmail = GETDATE()"+
      "WHERE Idaut = ?";
      List<OleDbParameter> parametros = new List<OleDbParameter>();
      parametros.Add(new OleDbParameter("@pIdaut", idaut));
      // executarComando returns -1 when opening or executing fails, so a failure also gives false,
      // just like a missing Idaut that updates zero rows.
      return (objConnManager.executarComando(sqlComando, parametros) > 0);
    }

    /// <summary>
    /// Pending activities for users who accept alerts and have an e-mail address. Mode 2 covers
    /// today through six days ahead, and any other value covers today only.
    /// </summary>
    public List<Metadados.Calendario> BuscaCompromissos(int modo)
    {
      // The CASE maps A.Modo 0 to 3 to labels, and any other value, NULL included, becomes 'Atv.
      // Externa'. The task join also requires C.EnvioEmail IS NULL, so for a row that has already
      // been stamped the task columns come back NULL.
      string sqlComando = "SELECT C.Idaut, CO.Idaut AS IdUsuario, C.TipoEvento, CO2.Nome AS Criador, CO.Nome AS Destinatario, CO.Email, CO.EmailP, CL.Nome AS Cliente, L.NrPasta, P.Titulo, D.NrUnificado, " +
        "D.NrProcesso, D.Autor, D.PteContr AS Reu, A.Subject AS AssuntoA, A.Notes AS NotasA, A.StartDate AS DataA, A.StartTime AS HoraA, T.Subject AS AssuntoT, T.Notes AS NotesT, " +
        "(CASE WHEN A.Modo = 0 THEN 'Normal' WHEN A.Modo = 1 THEN 'Particular' WHEN A.Modo = 2 THEN 'Providência' WHEN A.Modo = 3 THEN 'Prazo' ELSE 'Atv. Externa' END) AS Modo, TC.Descricao AS Tipo " +
        "FROM Calendario C " +
        "LEFT OUTER JOIN Atividades A ON (A.Idaut = C.IdEvento AND C.TipoEvento = 'A') " +
        "LEFT OUTER JOIN Tarefas T ON (T.Idaut = C.IdEvento AND C.TipoEvento = 'T') and C.EnvioEmail IS NULL " +
        "LEFT OUTER JOIN Usuarios U ON U.Idaut = C.IdUsuario " +
        "LEFT OUTER JOIN Contatos CO ON CO.Idaut = U.IdContato " +
        "LEFT OUTER JOIN Usuarios U2 ON U2.Idaut = A.CreatedBy " +
        "LEFT OUTER JOIN Contatos CO2 ON CO2.Idaut = U2.IdContato " +
        "LEFT OUTER JOIN DesdProc D ON (D.Idaut = A.IdTabela AND A.TpTabela = 'D') OR (D.Idaut = T.IdTabela AND T.TpTabela = 'D') " +
        "LEFT OUTER JOIN Processos P ON P.Idaut = D.IdProcesso OR (P.Idaut = A.IdTabela AND A.TpTabela = 'P') OR (P.Idaut = T.IdTabela AND T.TpTabela = 'P') " +
        "LEFT OUTER JOIN LitisCons L ON L.IdProcesso = P.Idaut AND L.Principal = 1 " +
        "LEFT OUTER JOIN Contatos CL ON (CL.IdPessoa = L.IdCliente) OR (CL.IdPessoa = A.IdTabela AND A.TpTabela = 'C') OR (CL.IdPessoa = T.IdTabela AND T.TpTabela = 'C') " +
        "LEFT OUTER JOIN TabelasC TC ON TC.Idaut = A.IdTipoCompr "+
        "WHERE (U.InibeAlertas IS NULL OR U.InibeAlertas = 0) AND (A.Status = 0 OR A.Status IS NULL) AND (CO.Email <> '' OR CO.EmailP <> '') ";

      // DATEADD(dd, 0, DATEDIFF(dd, 0, GETDATE())) truncates the current time to midnight. For a
      // Monday, the range runs from Monday 00:00 to Sunday 00:00, so a StartDate stored as a plain
      // date on Sunday still matches.
      if (modo == 2) // Semana
        sqlComando += "AND (A.StartDate >= DATEADD(dd, 0, DATEDIFF(dd, 0, GETDATE())) AND A.StartDate <= DATEADD(dd, 6, DATEDIFF(dd, 0, GETDATE()))) ";
      else // Hoje
        sqlComando += "AND DAY(A.StartDate) = DAY(GETDATE()) AND MONTH(A.StartDate) = MONTH(GETDATE()) AND YEAR(A.StartDate) = YEAR(GETDATE()) ";

      // Sorting by recipient and then start time keeps each user's appointments together and in
      // order.
      sqlComando += "ORDER BY CO.Idaut, A.StartTime";

      // This call also opens and closes the connection on its own, independent of any other method
      // in the class.
      DataTable objTabela = objConnManager.retornarTabela(sqlComando, null, "Calendario");
      List<Metadados.Calendario> rs = new List<Metadados.Calendario>();
      foreach (DataRow dr in objTabela.Rows)
      {
        Metadados.Calendario item = new Metadados.Calendario();
        item.Idaut = Conversores.Inteiro(dr["Idaut"].ToString());
        // IdUsuario is filled from CO.Idaut, the recipient's contact id, not from C.IdUsuario as
        // in BuscaLembretes.
        item.IdUsuario = Conversores.Inteiro(dr["IdUsuario"].ToString());
        try
        {
          // The same test as in BuscaLembretes: only the exact string "A" selects the activity
          // columns.
          if (dr["TipoEvento"].Equals("A"))
          {
            item.Assunto = dr["AssuntoA"].ToString();
            item.Notas = dr["NotasA"].ToString();
          }
          else
          {
            item.Assunto = dr["AssuntoT"].ToString();
            item.Notas = dr["NotesT"].ToString();
          }
          // DataHora carries only the date, and the time is kept as raw text in Hora.
          item.DataHora = Conversores.Data(dr["DataA"].ToString());
          // HoraA is kept as its ToString text with no parsing, so its format depends on the
          // column's type.
          item.Hora = dr["HoraA"].ToString();
          item.Cliente = dr["Cliente"].ToString();
          item.NrPasta = dr["NrPasta"].ToString();
          item.Titulo = dr["Titulo"].ToString();
          item.NrUnificado = dr["NrUnificado"].ToString();
          item.NrProcesso = dr["NrProcesso"].ToString();
          item.Autor = dr["Autor"].ToString();
          item.Reu = dr["Reu"].ToString();
          item.Criador = dr["Criador"].ToString();
          // Destinatario is the recipient contact's name, while Criador comes from the contact of
          // the activity's creator through U2 and CO2.
          item.Destinatario = dr["Destinatario"].ToString();
          // A row with no address skips Modo, Tipo and the Add call entirely.
          if (!dr["Email"].ToString().Trim().Equals(""))
            item.Email = dr["Email"].ToString().TrimStart().TrimEnd();
          else if (!dr["EmailP"].ToString().Trim().Equals(""))
            item.Email = dr["EmailP"].ToString().TrimStart().TrimEnd();
          else
            continue;
          // Modo holds the label built by the SQL CASE, not the numeric value.
          item.Modo = dr["Modo"].ToString();
          // Tipo is the TabelasC description. It is empty when A.IdTipoCompr matches no row,
          // because of the LEFT OUTER JOIN.
          item.Tipo = dr["Tipo"].ToString();
        }
        catch (Exception ex)
        {
          // As in BuscaLembretes, the failure is recorded in Assunto and the loop goes on.
          item.Assunto = "ERRO: " + ex.ToString();
        }
        // Items that had an error are still added here, but rows without any address were skipped
        // by continue.
        rs.Add(item);
      }

      // The list keeps the SQL order: grouped by CO.Idaut, then by A.StartTime.
      return rs;
    }
    
    /// <summary>
    /// Pending activities with a team, whose subject matches texto and whose CreatedOn day is one
    /// less than today's day within the current month and year. texto is a LIKE pattern, so any
    /// wildcards must come from the caller.
    /// </summary>
    public List<Metadados.Calendario> CompPossivelAudiencia(string texto)
    {
      // This query has no InibeAlertas or e-mail filter in SQL, unlike BuscaCompromissos. Rows
      // without an address are dropped only later, in the mapping loop. P.IdEquipe > 0 also drops
      // rows whose case has no team or a NULL team.
      string sqlComando = "SELECT C.Idaut, CO.Idaut AS IdUsuario, P.IdEquipe, C.TipoEvento, CO2.Nome AS Criador, CO.Nome AS Destinatario, CO.Email, CO.EmailP, CL.Nome AS Cliente, L.NrPasta, P.Titulo, D.NrUnificado, " +
        "D.NrProcesso, D.Autor, D.PteContr AS Reu, A.Subject AS AssuntoA, A.Notes AS NotasA, A.StartDate AS DataA, A.StartTime AS HoraA, T.Subject AS AssuntoT, T.Notes AS NotesT, " +
        "(CASE WHEN A.Modo = 0 THEN 'Normal' WHEN A.Modo = 1 THEN 'Particular' WHEN A.Modo = 2 THEN 'Providência' WHEN A.Modo = 3 THEN 'Prazo' ELSE 'Atv. Externa' END) AS Modo, TC.Descricao AS Tipo " +
        "FROM Calendario C " +
        "LEFT OUTER JOIN Atividades A ON (A.Idaut = C.IdEvento AND C.TipoEvento = 'A') " +
        "LEFT OUTER JOIN Tarefas T ON (T.Idaut = C.IdEvento AND C.TipoEvento = 'T') and C.EnvioEmail IS NULL " +
        "LEFT OUTER JOIN Usuarios U ON U.Idaut = C.IdUsuario " +
        "LEFT OUTER JOIN Contatos CO ON CO.Idaut = U.IdContato " +
        "LEFT OUTER JOIN Usuarios U2 ON U2.Idaut = A.CreatedBy " +
        "LEFT OUTER JOIN Contatos CO2 ON CO2.Idaut = U2.IdContato " +
        "LEFT OUTER JOIN DesdProc D ON (D.Idaut = A.IdTabela AND A.TpTabela = 'D') OR (D.Idaut = T.IdTabela AND T.TpTabela = 'D') " +
        "LEFT OUTER JOIN Processos P ON P.Idaut = D.IdProcesso OR (P.Idaut = A.IdTabela AND A.TpTabela = 'P') OR (P.Idaut = T.IdTabela AND T.TpTabela = 'P') " +
        "LEFT OUTER JOIN LitisCons L ON L.IdProcesso = P.Idaut AND L.Principal = 1 " +
        "LEFT OUTER JOIN Contatos CL ON (CL.IdPessoa = L.IdCliente) OR (CL.IdPessoa = A.IdTabela AND A.TpTabela = 'C') OR (CL.IdPessoa = T.IdTabela AND T.TpTabela = 'C') " +
        "LEFT OUTER JOIN TabelasC TC ON TC.Idaut = A.IdTipoCompr " +
        "WHERE (A.Status = 0 OR A.Status IS NULL) AND " +
        "DAY(A.CreatedOn) = DAY(GETDATE()) - 1 AND MONTH(A.CreatedOn) = MONTH(GETDATE()) AND YEAR(A.CreatedOn) = YEAR(GETDATE()) AND P.IdEquipe > 0 AND "+
        "A.Subject LIKE ? ";

      // Sorting by IdEquipe keeps each team's matches together.
      sqlComando += "ORDER BY P.IdEquipe";

      // The list holds one parameter, matching the single ? in the LIKE clause.
      List<OleDbParameter> param = new List<OleDbParameter>();
      // Only the ? marker is bound, by position; the name @pTexto plays no part.
      param.Add(new OleDbParameter("@pTexto", texto));

      // texto reaches the server as a bound value, so quotes in it cannot alter the SQL text.
      DataTable objTabela = objConnManager.retornarTabela(sqlComando, param, "Calendario");
      List<Metadados.Calendario> rs = new List<Metadados.Calendario>();
      foreach (DataRow dr in objTabela.Rows)
      {
        Metadados.Calendario item = new Metadados.Calendario();
        // Idaut and IdUsuario are set before the try, as in BuscaCompromissos, so error items
        // still identify their row and recipient.
        item.Idaut = Conversores.Inteiro(dr["Idaut"].ToString());
        item.IdUsuario = Conversores.Inteiro(dr["IdUsuario"].ToString());
        try
        {
          if (dr["TipoEvento"].Equals("A"))
          {
            item.Assunto = dr["AssuntoA"].ToString();
            item.Notas = dr["NotasA"].ToString();
          }
          else
          {
            item.Assunto = dr["AssuntoT"].ToString();
            item.Notas = dr["NotesT"].ToString();
          }
          // DataHora gets only the date part of DataA, and Hora below keeps the raw time text.
          item.DataHora = Conversores.Data(dr["DataA"].ToString());
          item.Hora = dr["HoraA"].ToString();
          item.Cliente = dr["Cliente"].ToString();
          item.NrPasta = dr["NrPasta"].ToString();
          item.Titulo = dr["Titulo"].ToString();
          item.NrUnificado = dr["NrUnificado"].ToString();
          item.NrProcesso = dr["NrProcesso"].ToString();
          item.Autor = dr["Autor"].ToString();
          item.Reu = dr["Reu"].ToString();
          item.Criador = dr["Criador"].ToString();
          item.Destinatario = dr["Destinatario"].ToString();
          // The address choice works as in the other readers: Email, then EmailP, otherwise the
          // row is skipped.
          if (!dr["Email"].ToString().Trim().Equals(""))
            item.Email = dr["Email"].ToString().TrimStart().TrimEnd();
          else if (!dr["EmailP"].ToString().Trim().Equals(""))
            item.Email = dr["EmailP"].ToString().TrimStart().TrimEnd();
          else
            continue;
          item.Modo = dr["Modo"].ToString();
          item.Tipo = dr["Tipo"].ToString();
          // Thanks to the WHERE filter, this value is positive for every row the query returns,
          // unless the text fails to convert and Inteiro returns 0.
          item.IdEquipe = Conversores.Inteiro(dr["IdEquipe"].ToString());
        }
        catch (Exception ex)
        {
          // An error here leaves IdEquipe, Modo and Tipo unset if they had not yet been reached.
          item.Assunto = "ERRO: " + ex.ToString();
        }
        rs.Add(item);
      }

      // Because of the ORDER BY, each team's matches arrive together.
      return rs;
    }

    /// <summary>
    /// Inserts the activity first, then its Calendario row, which points to the new activity's id.
    /// </summary>
    public void IncluirCompromisso(Metadados.Calendario objCalendario)
    {
      // The try exists only to rethrow. Any failure, including one on the second insert, reaches
      // the caller after the activity may already have been written.
      try
      {
        // SELECT @@Identity returns the new Idaut as a one-row result, which is why this runs
        // through retornarTabela rather than executarComando.
        string sqlCmdInsert = "INSERT INTO Atividades(Modo,CreatedOn,CreatedBy,Subject,Contact,ContactId,BackColor,FontColor, " +
        "FontStyle,FontSize,Priority,Notes,Reminder,ReminderTime,ReminderDate,Status, IdPessoa, IdDesdProc, IdProcesso," +
        "IdTipoCompr,EntryId,FlagTransf,StartDate,ShowTimeAs,EndDate, Location,AlarmLeadIndex,AllDay,StartTime,EndTime," +
        "TpOrigem,IdOrigem) VALUES(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?) SELECT @@Identity";

        // There are 32 parameters for the 32 ? marks. Adding or moving a column means moving its
        // parameter to the same position.
        List<OleDbParameter> parametros = new List<OleDbParameter>();
        // Modo is bound straight from objCalendario.Modo, so the caller must supply a value the
        // Atividades column accepts.
        parametros.Add(new OleDbParameter("@pModo", objCalendario.Modo));
        parametros.Add(new OleDbParameter("@pCreatedOn", objCalendario.CreatedOn));
        parametros.Add(new OleDbParameter("@pCreatedBy", objCalendario.CreatedBy));
        parametros.Add(new OleDbParameter("@pSubject", objCalendario.Assunto));
        parametros.Add(new OleDbParameter("@pContact", objCalendario.Contact));
        parametros.Add(new OleDbParameter("@pContactId", objCalendario.ContactId));
        parametros.Add(new OleDbParameter("@pBackColor", objCalendario.BackColor));
        parametros.Add(new OleDbParameter("@pFontColor", objCalendario.FontColor));
        parametros.Add(new OleDbParameter("@pFontStyle", objCalendario.FontStyle));
        parametros.Add(new OleDbParameter("@pFontSize", objCalendario.FontSize));
        parametros.Add(new OleDbParameter("@pPriority", objCalendario.Priority));
        parametros.Add(new OleDbParameter("@pNotes", objCalendario.Notas));
        parametros.Add(new OleDbParameter("@pReminder", objCalendario.Reminder));
        parametros.Add(new OleDbParameter("@pReminderTime", objCalendario.ReminderTime));
        parametros.Add(new OleDbParameter("@pReminderDate", objCalendario.ReminderDate));
        parametros.Add(new OleDbParameter("@pStatus", objCalendario.Status));
        parametros.Add(new OleDbParameter("@pIdPessoa", objCalendario.IdPessoa));
        parametros.Add(new OleDbParameter("@pIdDesdProc", objCalendario.IdDesdProc));
        parametros.Add(new OleDbParameter("@pIdProcesso", objCalendario.IdProcesso));
        parametros.Add(new OleDbParameter("@pIdTipoCompr", objCalendario.IdTipoCompr));
        parametros.Add(new OleDbParameter("@pEntryId", objCalendario.EntryId));
        parametros.Add(new OleDbParameter("@pFlagTransf", objCalendario.FlagTransf));
        parametros.Add(new OleDbParameter("@pStartDate", objCalendario.StartDate));
        parametros.Add(new OleDbParameter("@pShowTimeAs", objCalendario.ShowTimeAs));
        parametros.Add(new OleDbParameter("@pEndDate", objCalendario.EndDate));
        parametros.Add(new OleDbParameter("@pLocation", objCalendario.Location));
        parametros.Add(new OleDbParameter("@pAlarmLeadIndex", objCalendario.AlarmLeadIndex));
        parametros.Add(new OleDbParameter("@pAllDay", objCalendario.AllDay));
        parametros.Add(new OleDbParameter("@pStartTime", objCalendario.StartTime));
        parametros.Add(new OleDbParameter("@pEndTime", objCalendario.EndTime));
        parametros.Add(new OleDbParameter("@pTpOrigem", objCalendario.TpOrigem));
        parametros.Add(new OleDbParameter("@pIdOrigem", objCalendario.IdOrigem));

        // retornarTabela returns the result of the trailing SELECT @@Identity as a one-row,
        // one-column table.
        DataTable objTabela = objConnManager.retornarTabela(sqlCmdInsert, parametros, "Atividades");
        // If the batch returns no row, Rows[0] throws, and the catch below passes that on.
        DataRow dr = objTabela.Rows[0];
        // The identity arrives as a numeric value and is converted through its text. A NULL
        // identity gives an empty string, and Convert.ToInt32 then throws a FormatException.
        Int32 idAtividade = Convert.ToInt32(dr[0].ToString());

        // The Calendario row is written only when a positive id came back, and the two inserts run
        // on separate opens of the connection.
        if (idAtividade > 0)
        {
          // IdEvento takes the new activity id and TipoEvento comes from the caller. The trailing
          // SELECT @@Identity yields the new Calendario id, which is not read.
          string sqlCmdInsertC = "INSERT INTO Calendario(IdUsuario,TipoEvento,IdEvento,Atribuido,Lembrete,DireitosUsu,Concluido) VALUES(?,?,?,?,?,?,?) SELECT @@Identity";

          // These seven parameters line up with the seven columns in the order listed.
          List<OleDbParameter> parametrosC = new List<OleDbParameter>();
          parametrosC.Add(new OleDbParameter("@pIdUsuario", objCalendario.IdUsuario));
          parametrosC.Add(new OleDbParameter("@pTipoEvento", objCalendario.TipoEvento));
          // This is the only value that ties the Calendario row to the activity just inserted.
          parametrosC.Add(new OleDbParameter("@pIdEvento", idAtividade));
          parametrosC.Add(new OleDbParameter("@pAtribuido", objCalendario.Atribuido));
          parametrosC.Add(new OleDbParameter("@pLembrete", objCalendario.Lembrete));
          parametrosC.Add(new OleDbParameter("@pDireitosUsu", objCalendario.DireitosUsu));
          parametrosC.Add(new OleDbParameter("@pConcluido", objCalendario.Concluido));

          // The returned table is discarded. If this insert throws, the Atividades row from the
          // first insert is not removed.
          objConnManager.retornarTabela(sqlCmdInsertC, parametrosC, "Calendario");
        }
      }
      catch (Exception)
      {
        // A bare throw keeps the original stack trace.
        throw;
      }

    }
  }
}
