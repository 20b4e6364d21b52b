/*
 * Looks up an RJDeclan02 by exact municipality name; with no OrderBy, which of several matches
 * comes back is not fixed, and no match gives null.
 */
using System.Linq;
using SigVaf.Entity.DAO;

namespace SigVaf.Entity.Domain
{
    public class RJDeclan02Service
    {
        public static RJDeclan02 GetByMunicipio(string nomeMunicipio)
        {
            using (SigVafEntities ctx = new SigVafEntities())
            {
                var retorno = ctx.RJDeclan02.FirstOrDefault(_ => _.nomeMunicipio.Equals(nomeMunicipio));
                return retorno;
            }
        }
    }
}
