/*
 * Saves StatusDeclaracao rows and reads one back by id. Save loads the stored copy via GetById in
 * a separate, disposed context, writes the given object, then logs the old copy, if any, and the
 * new one under the fixed label "statusUser".
 */
using System.Linq;
using SigVaf.Entity.DAO;

namespace SigVaf.Entity.Domain
{
    public class StatusDeclaracaoService
    {
        public static StatusDeclaracao Save(StatusDeclaracao status)
        {
            // Loaded before saving so the previous values can still be logged; being detached, it
            // cannot clash with the instance attached below.
            var statusAntigo = GetById(status.idStatusDeclaracao);

            using (var sigVafEntities = new SigVafEntities())
            {
                // Id 0 is added as new; any other id updates the existing row.
                if (status.idStatusDeclaracao == 0)
                    sigVafEntities.StatusDeclaracao.Add(status);
                else
                    sigVafEntities.Entry(status).State = System.Data.Entity.EntityState.Modified;
                sigVafEntities.SaveChanges();
            }

            if (statusAntigo != null)
            {
                LogService<StatusDeclaracao>.Save("statusUser", statusAntigo);
            }

            LogService<StatusDeclaracao>.Save("statusUser", status);
            return status;
        }

        public static StatusDeclaracao GetById(int id)
        {
            using (var sigVafEntities = new SigVafEntities())
            {
                return sigVafEntities.StatusDeclaracao.FirstOrDefault(_ => _.idStatusDeclaracao == id);
            }
        }
    }
}
