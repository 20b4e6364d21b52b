/*
 * Inserts an RJDeclan01 without checking its id, then logs the saved instance through LogService
 * and returns it.
 */
using SigVaf.Entity.DAO;

namespace SigVaf.Entity.Domain
{
    public class RJDeclan01Service
    {
        public static RJDeclan01 Save(RJDeclan01 declan, string usuarioLog)
        {
            using (SigVafEntities ctx = new SigVafEntities())
            {
                ctx.RJDeclan01.Add(declan);
                ctx.SaveChanges();
            }

            LogService<RJDeclan01>.Save(usuarioLog, declan);

            return declan;

        }
    }
}
