/*
 * Holds an Idaut id with the Tipo and Descricao strings, which start at 0 and empty.
 */
namespace Metadados
{
    public class TabelasC
    {
        public int Idaut { get; set; }
        public string Tipo { get; set; }
        public string Descricao { get; set; }

        public TabelasC()
        {
            this.Idaut = 0;
            this.Tipo = string.Empty;
            this.Descricao = string.Empty;
        }
    }
}
