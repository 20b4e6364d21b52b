using System.Linq;
using SigVaf.Entity.DAO;

namespace SigVaf.Entity.Domain
{
    public class StatusAtividadeService
    {
        /// <summary>
        /// Id 0 inserts, any other id updates. The earlier row with the same id is fetched first so
        /// both states can be logged under the fixed user name "statusUser".
        /// </summary>
        public static StatusAtividade Save(StatusAtividade status)
        {
            var re = GetById(status.idStatusAtividade);

            using (var ent = new SigVafEntities())
            {
                if (status.idStatusAtividade == 0)
                    ent.StatusAtividade.Add(status);
                else
                    ent.Entry(status).State = System.Data.Entity.EntityState.Modified;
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
