/*
 * Persists and queries Regras rules, each method with its own context. Save reads the stored rule,
 * adds or updates it, commits, then logs old and new state, passing the caller's usuarioLog to
 * LogService. Delete removes one rule by id and returns the SaveChanges count without logging
 * anything. GetAllByIdCFOP returns the rules of one CFOP with their CNAE and CFOP navigations
 * loaded.
 */
using SigVaf.Entity.DAO;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;

namespace SigVaf.Entity.Domain
{
    public class RegrasService
    {
        public static Regras Save(Regras regra, string usuarioLog)
        {
            // The snapshot is null for a new rule, so only the saved rule gets logged in that
            // case.
            var regraOld = GetById(regra.idRegra);

            using (var db = new SigVafEntities())
            {
                // Id 0 is added as new; any other id updates the existing rule.
                if (regra.idRegra == 0)
                    db.Regras.Add(regra);
                else
                    db.Entry(regra).State = EntityState.Modified;
                var result = db.SaveChanges();
            }

            if (regraOld != null)
            {
                LogService<Regras>.Save(usuarioLog, regraOld);
            }
            LogService<Regras>.Save(usuarioLog, regra);

            return regra;
        }

        public static int Delete(int idRegra)
        {
            using (var db = new SigVafEntities())
            {
                // Delete expects an existing id. With no match, FirstOrDefault yields null, and
                // that null is handed to Remove.
                var regra = db.Regras.FirstOrDefault(_ => _.idRegra == idRegra);
                db.Regras.Remove(regra);
                var result = db.SaveChanges();
                

                // This is the number of state entries SaveChanges wrote, so a successful delete
                // returns at least 1.
                return result;
            }
        }

        public static Regras GetById(int id)
        {
            using (var db = new SigVafEntities())
            {
                return db.Regras.FirstOrDefault(_ => _.idRegra == id);
            }
        }

        public static IList<Regras> GetAllByIdCFOP(int idCFOP)
        {
            using (var db = new SigVafEntities())
            {
                return db.Regras.Include(_ => _.CNAE).Include(_ => _.CFOP).Where(_ => _.idCFOP == idCFOP).ToList();
            }
        }
    }
}
