/*
 * Reads and saves ValorDefinitivoPorContribuinte records, each call in its own disposed context;
 * Save logs the stored version from before the change and the saved version after it through
 * LogService.
 */
using System.Collections.Generic;
using System.Linq;
using SigVaf.Entity.DAO;
using System.Data.Entity;

namespace SigVaf.Entity.Domain
{
    public class ValorDefinitivoPorContribuinteService
    {               
        public static ValorDefinitivoPorContribuinte GetById(int id)
        {
            using (SigVafEntities c = new SigVafEntities())
            {
                return c.ValorDefinitivoPorContribuinte.FirstOrDefault(_ => _.Id == id);
            }
        }
        public static List<ValorDefinitivoPorContribuinte> GetAllByContribuinteId(int idContribuinte)
        {
            using (SigVafEntities c = new SigVafEntities())
            {
                // Orders by AnoRef descending, so the most recent reference year comes first; no
                // match gives an empty list.
                return c.ValorDefinitivoPorContribuinte.Where(_ => _.IdContribuinte == idContribuinte).OrderByDescending(_ => _.AnoRef).ToList();
            }
        }
        public static ValorDefinitivoPorContribuinte Save(ValorDefinitivoPorContribuinte vadef, string usuarioLog)
        {
            // Fetched in a separate context before saving, so it holds the stored values; with Id
            // 0 it is normally null and only the new record is logged.
            ValorDefinitivoPorContribuinte Old = GetById(vadef.Id);

            using (SigVafEntities c = new SigVafEntities())
            {
                if (vadef.Id == 0)
                {
                    c.ValorDefinitivoPorContribuinte.Add(vadef);
                }
                else
                {
                    c.Entry(vadef).State = EntityState.Modified;
                }
                c.SaveChanges();
            }
            if (Old != null)
            {
                LogService<ValorDefinitivoPorContribuinte>.Save(usuarioLog, Old);
            }
            LogService<ValorDefinitivoPorContribuinte>.Save(usuarioLog, vadef);
            return vadef;
        }
    }
}
