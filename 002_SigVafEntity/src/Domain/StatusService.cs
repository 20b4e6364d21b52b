/*
 * Persists Status rows, logging each change, and reads them by id or all at once. Each method
 * opens and disposes its own SigVafEntities context, so returned objects are detached. Save relies
 * on that: it snapshots the old row through GetById before writing, then logs the old row and then
 * the new one.
 */
using System.Collections.Generic;
using System.Linq;
using SigVaf.Entity.DAO;

namespace SigVaf.Entity.Domain
{
    public class StatusService
    {
        public static Status Save(Status status)
        {
            var StatusAntigo = GetById(status.idStatus);

            using (var sigVafEntities = new SigVafEntities())
            {
                // Id 0 is added as new; any other id updates the existing row.
                if (status.idStatus == 0)
                    sigVafEntities.Status.Add(status);
                else
                    sigVafEntities.Entry(status).State = System.Data.Entity.EntityState.Modified;
                sigVafEntities.SaveChanges();
            }

            if (StatusAntigo != null)
            {
                LogService<Status>.Save("statusUser", StatusAntigo);
            }

            LogService<Status>.Save("statusUser", status);

            return status;
        }

        public static Status GetById(int id)
        {
            using (var sigVafEntities = new SigVafEntities())
            {
                return sigVafEntities.Status.FirstOrDefault(_ => _.idStatus == id);
            }
        }

        public static IList<Status> GetAll()
        {
            using (var sigVafEntities = new SigVafEntities())
            {
                // ToList runs the query before the context is disposed; returning the bare query
                // would fail once enumerated outside the using block.
                return sigVafEntities.Status.ToList();
            }
        }
    }
}
