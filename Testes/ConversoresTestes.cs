/*
 * Pins Conversores' text conversions and the fallback each gives on bad input: an empty string, 0,
 * or the date 1 January 1900.
 */
using System;
using Dados;
using Xunit;

namespace Testes
{
    public class ConversoresTestes
    {
        [Fact]
        public void HorasMinutosESegundos()
        {
            // 125 minutes is 2 h 5 min; 40000 gives an empty string, and Minuto turns 09:30 back
            // into 9*60+30 = 570.
            Assert.Equal("2:05", Conversores.Hora("125"));
            Assert.Equal("", Conversores.Hora("40000"));
            Assert.Equal(570, Conversores.Minuto("09:30"));
            Assert.Equal(0, Conversores.Minuto("9h"));
            Assert.Equal("01:02:05", Conversores.SegundoMinuto(3725));
            // Hours don't wrap at 24: 90000 s is 25 h.
            Assert.Equal("25:00:00", Conversores.SegundoMinuto(90000));
        }

        [Fact]
        public void Datas()
        {
            DateTime nenhuma = new DateTime(1900, 1, 1);
            DateTime data = new DateTime(2024, 5, 10, 14, 30, 0);
            Assert.Equal("5/3/2024", Conversores.MontaData(new DateTime(2024, 3, 5)));
            // Round-trips through the current culture's date format, so it holds in any locale.
            Assert.Equal(data, Conversores.Data(data.ToString()));
            Assert.Equal(nenhuma, Conversores.Data("amanhã"));
            Assert.Equal(new DateTime(2024, 3, 5), Conversores.DataBr("05/03/2024"));
            // DataBr wants two-digit day and month; 5/3/2024 falls back to 1900-01-01.
            Assert.Equal(nenhuma, Conversores.DataBr("5/3/2024"));
        }

        [Fact]
        public void Numeros()
        {
            Assert.Equal(42, Conversores.Inteiro("42"));
            Assert.Equal(0, Conversores.Inteiro("4,2x"));
            Assert.Equal(2.5, Conversores.Double((2.5).ToString()));
            Assert.Equal(0, Conversores.Double("dois"));
        }

        [Fact]
        public void NumerosCNJ()
        {
            // The 20 digits split 7-2-4-1-2-4; with 19 the result is empty.
            Assert.Equal("0001234-56.2023.8.26.0100", Conversores.NrCNJ("00012345620238260100"));
            Assert.Equal("", Conversores.NrCNJ("0001234562023826010"));
            Assert.Equal("00012345620238260100", Conversores.RetiraSeparadores("0001234-56.2023.8.26.0100"));
            Assert.Equal("123456", Conversores.RetiraSeparadores(" 12/34|5\\6_ "));
        }
    }
}
