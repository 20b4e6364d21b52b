/*
 * Same save-and-log pattern for StatusNotificacao: Save snapshots the stored row with GetById,
 * inserts or updates the passed object in a fresh context, then hands LogService the old row, when
 * found, and the saved one under "statusUser".
 */
using System.Linq;
using SigVaf.Entity.DAO;

namespace SigVaf.Entity.Domain
{
    public class StatusNotificacaoService
    {
        public static StatusNotificacao Save(StatusNotificacao status)
        {
            var statusAntigo = GetById(status.idStatusNotificacao);

            using (var sigVafEntities = new SigVafEntities())
            {
                // Id 0 is added as new; any other id updates the existing row.
                if (status.idStatusNotificacao == 0)
                    sigVafEntities.StatusNotificacao.Add(status);
                else
                    sigVafEntities.Entry(status).State = System.Data.Entity.EntityState.Modified;
                sigVafEntities.SaveChanges();
            }

            // Null when no row had the id, as for a new record with id 0, so only the saved state
            // is logged.
            if (statusAntigo != null)
            {
                LogService<StatusNotificacao>.Save("statusUser", statusAntigo);
            }

            LogService<StatusNotificacao>.Save("statusUser", status);
            return status;
        }

        public static StatusNotificacao GetById(int id)
        {
            using (var sigVafEntities = new SigVafEntities())
            {
                return sigVafEntities.StatusNotificacao.FirstOrDefault(_ => _.idStatusNotificacao == id);
            }
        }
    }
}
