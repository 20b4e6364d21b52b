/*
 * Always inserts the master record as a new row, whatever its id, then writes an audit entry for
 * it under usuarioLog.
 */
using SigVaf.Entity.DAO;

namespace SigVaf.Entity.Domain
{
    public class SPRegistroMestreService
    {
        public static SPRegistroMestre Save(SPRegistroMestre rm, string usuarioLog)
        {
            using (var ent = new SigVafEntities())
            {
                ent.SPRegistroMestre.Add(rm);
                ent.SaveChanges();
            }

            LogService<SPRegistroMestre>.Save(usuarioLog, rm);

            return rm;
        }
    }
}
