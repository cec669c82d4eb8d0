/*
 * Pairs a process number with alert text under an IdLogImp id. The constructor starts the id at 0
 * and both strings empty, never null.
 */
using Metadados;

namespace Metadados
{
    public class ItemLogImp
    {
        public int IdLogImp { get; set; }
        public string NrProcesso { get; set; }
        public string Alerta { get; set; }

        public ItemLogImp()
        {
            this.IdLogImp = 0;
            this.NrProcesso = string.Empty;
            this.Alerta = string.Empty;
            
        }
    }
}
