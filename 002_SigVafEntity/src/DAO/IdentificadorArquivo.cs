/*
 * Names one kind of record within an Arquivo, by descricao and indicador, and owns the Layout rows
 * that describe its fields.
 */
namespace SigVaf.Entity.DAO
{
    using System.Collections.Generic;
    
    public partial class IdentificadorArquivo
    {
        public IdentificadorArquivo()
        {
            // Starts the Layout set empty for new instances.
            this.Layout = new HashSet<Layout>();
        }
    
        public int idIdentificadorArquivo { get; set; }
        public int idArquivo { get; set; }
        public string descricao { get; set; }
        public string indicador { get; set; }
    
        public virtual Arquivo Arquivo { get; set; }
        public virtual ICollection<Layout> Layout { get; set; }
    }
}
