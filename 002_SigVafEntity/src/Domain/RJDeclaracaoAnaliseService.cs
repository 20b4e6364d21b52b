/*
 * Stores and reads RJDeclaracaoAnalise entries, opening one context per call. Save logs the row as
 * it stood before the change, read through GetById, and then the saved one. The read methods
 * eagerly include the declaration, the RJEntradaSaida record and the user, so those navigations
 * can be read after the context is disposed. The list queries return the entries of one
 * declaration, optionally narrowed to one RJEntradaSaida, with the oldest data first.
 */
using SigVaf.Entity.DAO;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace SigVaf.Entity.Domain
{
    public class RJDeclaracaoAnaliseService
    {
        /// <summary>
        /// Id 0 inserts and any other id updates; the old-version lookup only affects what gets
        /// logged.
        /// </summary>
        public static RJDeclaracaoAnalise Save(RJDeclaracaoAnalise analise, string usuarioLog)
        {
            // This read uses its own context before the save, so it keeps the stored values.
            var oldVersion = GetById(analise.idDeclaracaoAnalise);
            using (SigVafEntities ctx = new SigVafEntities())
            {
                if (analise.idDeclaracaoAnalise == 0)
                    ctx.RJDeclaracaoAnalise.Add(analise);
                else
                    ctx.Entry(analise).State = EntityState.Modified;

                ctx.SaveChanges();
            }

            if (oldVersion != null)
            {
                LogService<RJDeclaracaoAnalise>.Save(usuarioLog, oldVersion);
            }
            
            LogService<RJDeclaracaoAnalise>.Save(usuarioLog, analise);

            return analise;
        }

        public static RJDeclaracaoAnalise GetById(int idDeclaracaoAnalise)
        {
            using (SigVafEntities ctx = new SigVafEntities())
            {
                // FirstOrDefault yields null when no row has this id, and Save relies on that null
                // to skip logging an old version.
                var retorno = ctx.RJDeclaracaoAnalise
                    .Include(_ => _.RJDeclaracao)
                    .Include(_ => _.RJEntradaSaida)
                    .Include(_ => _.Usuario)
                    .FirstOrDefault(_ => _.idDeclaracaoAnalise == idDeclaracaoAnalise);

                return retorno;
            }
        }

        public static IList<RJDeclaracaoAnalise> GetAllByDeclaracaoId(long idDeclaracao)
        {
            using (SigVafEntities ctx = new SigVafEntities())
            {
                // Sorted ascending by data, so the earliest analysis comes first; an unknown
                // idDeclaracao gives an empty list.
                var retorno = ctx.RJDeclaracaoAnalise
                    .Include(_ => _.RJDeclaracao)
                    .Include(_ => _.RJEntradaSaida)
                    .Include(_ => _.Usuario)
                    .Where(_ => _.idDeclaracao == idDeclaracao)
                    .OrderBy(_ => _.data)
                    .ToList();

                return retorno;
            }
        }

        public static IList<RJDeclaracaoAnalise> GetAllByDeclaracaoIdEntradaSaidaId(long idDeclaracao, int idEntradaSaida)
        {
            using (SigVafEntities ctx = new SigVafEntities())
            {
                // Both conditions must hold, because the two Where calls combine as an AND.
                var retorno = ctx.RJDeclaracaoAnalise
                    .Include(_ => _.RJDeclaracao)
                    .Include(_ => _.RJEntradaSaida)
                    .Include(_ => _.Usuario)
                    .Where(_ => _.idDeclaracao == idDeclaracao)
                    .Where(_ => _.idEntradaSaida == idEntradaSaida)
                    .OrderBy(_ => _.data)
                    .ToList();

                return retorno;
            }
        }

        /// <summary>
        /// Returns the rows affected; a missing id leaves obj null, and nothing is removed.
        /// </summary>
        public static int Delete(int idDeclaracaoAnalise)
        {
            using (SigVafEntities ctx = new SigVafEntities())
            {
                var obj = ctx.RJDeclaracaoAnalise.FirstOrDefault(_ => _.idDeclaracaoAnalise == idDeclaracaoAnalise);

                if (obj != null)
                    ctx.RJDeclaracaoAnalise.Remove(obj);

                return ctx.SaveChanges();
            }
        }



    }
}
