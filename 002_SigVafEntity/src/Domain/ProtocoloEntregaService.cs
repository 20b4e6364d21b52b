/*
 * Inserts or updates a ProtocoloEntrega, choosing by whether its id is 0, then logs the saved
 * instance; GetById returns null when no row matches.
 */
using System.Data.Entity;
using SigVaf.Entity.DAO;
using System.Linq;

namespace SigVaf.Entity.Domain
{
    public class ProtocoloEntregaService
    {
        public static ProtocoloEntrega Save(ProtocoloEntrega pe, string usuarioLog)
        {
            using (SigVafEntities ctx = new SigVafEntities())
            {
                if (pe.idProtocoloEntrega == 0)
                {
                    ctx.ProtocoloEntrega.Add(pe);
                }
                else
                {
                    // Marking the detached object Modified overwrites every column with its
                    // values.
                    ctx.Entry(pe).State = EntityState.Modified;
                }

                ctx.SaveChanges();
            }
            // Only the new version is logged, after the context is closed.
            LogService<ProtocoloEntrega>.Save(usuarioLog, pe);
            return pe;
        }

        public static ProtocoloEntrega GetById(int id)
        {
            using (SigVafEntities ctx = new SigVafEntities())
            {
                var retorno = ctx.ProtocoloEntrega.FirstOrDefault(_ => _.idProtocoloEntrega == id);
                return retorno;
            }
        }
    }
}
