/*
 * Holds the Idaut and IdDebite ids with the Documento and Terminacao strings. The constructor sets
 * the ids to 0 and the strings to empty.
 */
namespace Metadados
{
    public class MovFinan
    {
        public int Idaut { get; set; }
        public int IdDebite { get; set; }
        public string Documento { get; set; }
        public string Terminacao { get; set; }

        public MovFinan()
        {
            this.Idaut = 0;
            this.IdDebite = 0;
            this.Documento = string.Empty;
            this.Terminacao = string.Empty;
        }
    }
}
