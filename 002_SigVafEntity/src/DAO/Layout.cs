/*
 * One field entry of a file layout, linked to its IdentificadorArquivo, with campo, tamanho,
 * inicial and final.
 */
namespace SigVaf.Entity.DAO
{
    public partial class Layout
    {
        public int idLayout { get; set; }
        public int idIdentificadorArquivo { get; set; }
        /// <summary>
        /// tamanho, inicial and final are strings, so they must be parsed before any position
        /// arithmetic.
        /// </summary>
        public string tamanho { get; set; }
        public string inicial { get; set; }
        public string final { get; set; }
        public string campo { get; set; }
    
        public virtual IdentificadorArquivo IdentificadorArquivo { get; set; }
    }
}
