/*
 * Static data access for CFOP rows, each method using its own short-lived SigVafEntities context.
 * Save reads the stored row, adds the entity or marks it modified depending on whether its id is
 * 0, saves, then logs the old and new state through LogService. The IsUnique overloads report
 * whether a code is already held, the second leaving one row out by id. The remaining readers
 * return CFOPs filtered by id or by their RelacionamentoCFOP links.
 */
using System.Collections.Generic;
using System.Linq;
using SigVaf.Entity.DAO;
using System.Data.Entity;

namespace SigVaf.Entity.Domain
{
    public class CFOPService
    {
        public static CFOP GetById(int id)
        {
            using (SigVafEntities context = new SigVafEntities())
            {
                return context.CFOP.FirstOrDefault(_ => _.idCFOP == id);
            }
        }

        public static CFOP GetByCFOP(int cod)
        {
            using (SigVafEntities context = new SigVafEntities())
            {
                return context.CFOP.FirstOrDefault(_ => _.codigoFiscalOperacao == cod);
            }
        }

        public static bool IsUnique(int cfop)
        {
            using (SigVafEntities context = new SigVafEntities())
            {
                // True when any CFOP already carries this code, so a true result means the code is
                // in use.
                return context.CFOP.Any(_ => _.codigoFiscalOperacao == cfop);
            }
        }

        public static bool IsUnique(int cfop, int idCFOP)
        {
            using (SigVafEntities context = new SigVafEntities())
            {
                // Same test, but the row with the given idCFOP is left out, so an edited CFOP
                // keeping its own code does not count against itself. For example, code 5102 held
                // only by id 7 gives false for (5102, 7) and true for (5102, 8).
                return context.CFOP.Where(_ => _.idCFOP != idCFOP).Any(_ => _.codigoFiscalOperacao == cfop);
            }
        }

        public static CFOP Save(CFOP cfop, string usuarioLog)
        {
            // Read in its own context before saving, so it carries the stored values that are
            // logged ahead of the new ones.
            CFOP old = GetById(cfop.idCFOP);
            using (SigVafEntities context = new SigVafEntities())
            {
                if (cfop.idCFOP == 0)
                {
                    context.CFOP.Add(cfop);
                }
                else
                {
                    context.Entry(cfop).State = System.Data.Entity.EntityState.Modified;
                }
                
                context.SaveChanges();
            }
            if (old != null)
            {
                LogService<CFOP>.Save(usuarioLog, old);
            }
            LogService<CFOP>.Save(usuarioLog, cfop);
            return cfop;
        }

        public static int Delete(List<int> ids)
        {
            using (SigVafEntities context = new SigVafEntities())
            {
                // Each id is loaded and removed in the same context. All removals go to the
                // database in one SaveChanges call, whose row count is returned.
                foreach (var id in ids)
                {
                    CFOP item = context.CFOP.FirstOrDefault(_ => _.idCFOP == id);
                    context.CFOP.Remove(item);
                }
                return context.SaveChanges();
            }
        }

        public static IList<CFOP> GetAll()
        {
            using (SigVafEntities context = new SigVafEntities())
            {
                // Eager-loads every listed navigation, including both RelacionamentoCFOP
                // collections, since none of them can be loaded once the context is disposed.
                return context.CFOP.Include(_ => _.RJEntradaSaida).Include(_ => _.SPDetalhesCFOP).Include(_ => _.Formulas).Include(_ => _.Regras).Include(_ => _.RelacionamentoCFOP).Include(_ => _.RelacionamentoCFOP1).ToList();
            }
        }

        public static IList<CFOP> GetAllByIdCFOPOrigem(int idCFOPOrigem)
        {
            using (SigVafEntities context = new SigVafEntities())
            {
                // Walks the relation rows whose origin is the given id and returns the CFOP
                // reached through each row's CFOP1 navigation, one entry per matching row.
                return context.RelacionamentoCFOP.Where(_ => _.idCFOPOrigem == idCFOPOrigem).Select(_ => _.CFOP1).ToList();
            }
        }

        public static IList<CFOP> GetAllForRules(int idCFOP)
        {
            using (SigVafEntities context = new SigVafEntities())
            {
                // A positive id yields a list holding just that CFOP, or an empty list if it does
                // not exist. Zero or a negative id yields every CFOP with no RelacionamentoCFOP
                // entries.
                if (idCFOP > 0)
                {
                    return context.CFOP.Where(_ =>
                    _.idCFOP == idCFOP
                    ).ToList();
                }
                else
                {
                    return context.CFOP.Where(_ =>
                    !_.RelacionamentoCFOP.Any()
                    ).ToList();
                }
            }
        }

        public static IList<CFOP> GetAllForFormulas()
        {
            using (SigVafEntities context = new SigVafEntities())
            {
                // Plain list with no related data loaded.
                return context.CFOP.ToList();
            }
        }
    }
}
