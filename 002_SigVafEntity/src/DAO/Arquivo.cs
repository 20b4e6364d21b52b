/*
 * Entity for a file record that belongs to one Estado and holds a set of IdentificadorArquivo
 * entries.
 */
namespace SigVaf.Entity.DAO
{
    using System.Collections.Generic;
    
    public partial class Arquivo
    {
        public Arquivo()
        {
            // Starts the collection empty so callers can add entries without a null check.
            this.IdentificadorArquivo = new HashSet<IdentificadorArquivo>();
        }
    
        public int idArquivo { get; set; }
        public string idEstado { get; set; }
        public string descricao { get; set; }
    
        public virtual Estado Estado { get; set; }
        public virtual ICollection<IdentificadorArquivo> IdentificadorArquivo { get; set; }
    }
}
