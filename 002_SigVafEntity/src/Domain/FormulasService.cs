/*
 * Stores, reads and deletes formula rows, and each call opens and disposes its own context. Save
 * reads the stored row before writing. It then logs the prior copy, if one existed, and the saved
 * one through the log service, so an update yields two log entries and an insert yields one.
 */
using SigVaf.Entity.DAO;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace SigVaf.Entity.Domain
{
    public class FormulasService
    {
        public static Formulas Save(Formulas formula, string usuarioLog)
        {
            // The prior copy is read in a separate context before saving, so it keeps the values
            // from before the update.
            var formulaAnterior = GetById(formula.idFormula);

            using (var db = new SigVafEntities())
            {
                // Id 0 is added as new; any other id updates the existing row.
                if (formula.idFormula == 0)
                    db.Formulas.Add(formula);
                else
                    db.Entry(formula).State = EntityState.Modified;
                db.SaveChanges();
            }

            if (formulaAnterior != null)
            {
                LogService<Formulas>.Save(usuarioLog, formulaAnterior);
            }

            LogService<Formulas>.Save(usuarioLog, formula);

            return formula;
        }

        public static Formulas GetById(int id)
        {
            using (var db = new SigVafEntities())
            {
                return db.Formulas.FirstOrDefault(_ => _.idFormula == id);
            }
        }

        public static int DeleteAll(List<int> ids)
        {
            using (var db = new SigVafEntities())
            {
                // Matching rows are removed in one pass and SaveChanges returns the count of
                // entries written; ids with no row are simply not matched.
                var itensBaixa = db.Formulas.Where(_ => ids.Contains(_.idFormula));
                foreach (var itemBaixa in itensBaixa)
                {
                    db.Formulas.Remove(itemBaixa);
                }
                return db.SaveChanges();
            }
        }

        public static IList<Formulas> GetAll(string uf)
        {
            using (var db = new SigVafEntities())
            {
                return db.Formulas
                    .Include(_ => _.CFOP)
                    .Where(_ => _.idEstado.Equals(uf)).ToList();
            }
        }

        /// <summary>
        /// Keeps only the state's formulas that have no CFOP linked.
        /// </summary>
        public static IList<Formulas> GetAllWithoutCFOP(string uf)
        {
            using (var db = new SigVafEntities())
            {
                return db.Formulas
                    .Where(_ => _.idCFOP == null)
                    .Where(_ => _.idEstado.Equals(uf)).ToList();
            }
        }
    }
}
