/*
 * Checks that DBParametro.LerParametros combines the service settings in AlnevoSrv with the office
 * settings in Parametros into one Parametro.
 */
using System;
using System.Collections.Generic;
using Dados;
using Metadados;
using Xunit;

namespace Testes
{
    public class DBParametroTestes
    {
        [Fact]
        public void LeOsParametrosDoServico()
        {
            ConnectionManager.stringConexao = Banco.Conexao;
            // Both tables are emptied first so each holds exactly the one row inserted below.
            new ConnectionManager().executarComando("DELETE FROM AlnevoSrv", new List<OleDbParameter>());
            new ConnectionManager().executarComando("DELETE FROM Parametros", new List<OleDbParameter>());
            // The values in the SQL map to GeraAudiencia 1, ProvedorCaptcha 2, UsuarioCaptcha and
            // ConsAndAutom 1, all checked below; SenhaCaptcha and UpperCaseBusca aren't.
            Banco.Inserir("INSERT INTO AlnevoSrv (DataIniAndam, GeraAudiencia, UpperCaseBusca, ProvedorCaptcha, UsuarioCaptcha, SenhaCaptcha, ConsAndAutom) VALUES (?, 1, 0, 2, 'captcha', 'segredo', 1)",
                new DateTime(2026, 1, 15));
            // IdCliente comes back as CodCliente, and DirDocumentos trimmed of its spaces.
            Banco.Inserir("INSERT INTO Parametros (IdCliente, DirDocumentos) VALUES (7, ' /srv/documentos ')");

            Parametro parametro = new DBParametro().LerParametros();

            Assert.Equal(7, parametro.CodCliente);
            Assert.Equal(new DateTime(2026, 1, 15), parametro.DataIniAndam);
            Assert.Equal(1, parametro.GeraAudiencia);
            Assert.Equal(2, parametro.ProvedorCaptcha);
            Assert.Equal("captcha", parametro.UsuarioCaptcha);
            Assert.Equal(1, parametro.ConsAndAutom);
            Assert.Equal("/srv/documentos", parametro.DirDocumentos);
        }
    }
}
