using System.Linq;
using SigVaf.Entity.DAO;

namespace SigVaf.Entity.Domain
{
    /// <summary>
    /// Consulta de endereco
    /// </summary>
    public class EnderecoService
    {
        /// <summary>
        /// Carrega endereço do contribuinte
        /// </summary>
        public static Endereco GetByContribuinteId(int idContribuinte)
        {
            // A taxpayer with several addresses gets an arbitrary one; returns null when none
            // exists.
            using (var banco = new SigVafEntities())
                return banco.Endereco.FirstOrDefault(_ => _.idContribuinte == idContribuinte);
        }
    }
}
