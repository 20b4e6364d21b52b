/*
 * Reads every state row through a short-lived context and returns them as a list sorted by state
 * name.
 */
using SigVaf.Entity.DAO;
using System.Collections.Generic;
using System.Linq;

namespace SigVaf.Entity.Domain
{
    public class EstadosService
    {
        public static IList<Estado> GetAll()
        {
            using (var db = new SigVafEntities())
            {
                return db.Estado.OrderBy(_ => _.nomeEstado).ToList();
            }
        }
    }
}
