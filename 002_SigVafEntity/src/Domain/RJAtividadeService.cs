/*
 * Reads, saves and queries RJAtividade data, opening one context per call. Save first reads the
 * current row through GetById. It then inserts when idAtividade is 0 and overwrites the row
 * otherwise, logging the prior version when one existed and then the saved one.
 * GetDeclaracoesByFiscal loads declarations together with their taxpayer, the taxpayer's
 * activities, and the status and user of each activity.
 */
using SigVaf.Entity.DAO;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace SigVaf.Entity.Domain
{
    public class RJAtividadeService
    {
        public static RJAtividade GetById(int id)
        {
            using (SigVafEntities ctx = new SigVafEntities())
            {
                var retorno = ctx.RJAtividade.FirstOrDefault(_ => _.idAtividade == id);
                return retorno;
            }
        }

        public static RJAtividade Save(RJAtividade atividade, string usuarioLog)
        {
            // The lookup uses a separate context, so the loaded copy keeps the values from before
            // this save.
            var oldVersion = GetById(atividade.idAtividade);
            using (SigVafEntities ctx = new SigVafEntities())
            {
                if (atividade.idAtividade == 0)
                {
                    ctx.RJAtividade.Add(atividade);

                }
                else
                {
                    ctx.Entry(atividade).State = EntityState.Modified;
                }

                ctx.SaveChanges();
            }

            if (oldVersion != null)
            {
                LogService<RJAtividade>.Save(usuarioLog, oldVersion);
            }
            
            LogService<RJAtividade>.Save(usuarioLog, atividade);

            return atividade;
            
        }
        /// <summary>
        /// Returns every declaration whose taxpayer has an activity sent to the inspector idFiscal.
        /// </summary>
        public static IList<RJDeclaracao> GetDeclaracoesByFiscal(int idFiscal)
        {
            using (SigVafEntities ctx = new SigVafEntities())
            {
                // The filter selects declarations, but Include still loads every activity of each
                // taxpayer, not only the ones sent to idFiscal.
                var retorno = ctx.RJDeclaracao
                                .Include(_ => _.Contribuinte)
                                .Include(_ => _.Contribuinte.RJAtividade)
                                .Include(_ => _.Contribuinte.RJAtividade.Select(s => s.StatusAtividade))
                                .Include(_ => _.Contribuinte.RJAtividade.Select(u => u.Usuario))
                                .Include(_ => _.StatusDeclaracao)
                                .Where(_ => _.Contribuinte.RJAtividade.Any(a => a.idUsuarioDestino == idFiscal))
                                .ToList();
                return retorno;
            }
        }
    }
}
