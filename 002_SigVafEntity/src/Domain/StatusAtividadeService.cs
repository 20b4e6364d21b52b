using System.Linq;
using SigVaf.Entity.DAO;

namespace SigVaf.Entity.Domain
{
    public class StatusAtividadeService
    {
        /// <summary>
        /// Always inserts. The earlier row with the same id is fetched first so both states can be
        /// logged under the fixed user name "statusUser".
        /// </summary>
        public static StatusAtividade Save(StatusAtividade status)
        {
            var re = GetById(status.idStatusAtividade);

            using (var ent = new SigVafEntities())
            {
                ent.StatusAtividade.Add(status);
                ent.SaveChanges();
            }

            if (re != null)
            {
                LogService<StatusAtividade>.Save("statusUser", re);
            }

            LogService<StatusAtividade>.Save("statusUser", status);

            return status;
        }

        /// <summary>
        /// Returns null when there is no match; the result is detached because the context is
        /// disposed.
        /// </summary>
        public static StatusAtividade GetById(int id)
        {
            using(var ent = new SigVafEntities())
            {
                return (from m in ent.StatusAtividade
                        where m.idStatusAtividade == id
                        select m).FirstOrDefault();
            }
        }
    }
}
