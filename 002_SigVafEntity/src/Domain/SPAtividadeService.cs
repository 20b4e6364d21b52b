/*
 * Stores SPAtividade records and lists fiscal documents by the user an activity was sent to. Save
 * reads the stored version, adds when idAtividade is 0 or marks the record modified otherwise,
 * commits, and logs old then new state under usuarioLog. GetDeclaracoesByFiscal filters documents
 * through their Contribuinte's activities and eager-loads the taxpayer, its activities with status
 * and user, and the declaration status.
 */
using SigVaf.Entity.DAO;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;

namespace SigVaf.Entity.Domain
{
    public class SPAtividadeService
    {
        public static SPAtividade GetById(int id)
        {
            using (var db = new SigVafEntities())
            {
                return db.SPAtividade.FirstOrDefault(_ => _.idAtividade == id);
            }
        }

        public static SPAtividade Save(SPAtividade atividade, string usuarioLog)
        {
            // The stored version is read in its own context before the write, so it holds the
            // values being replaced.
            var atividadeOld = GetById(atividade.idAtividade);
            using (var db = new SigVafEntities())
            {
                if (atividade.idAtividade == 0)
                {
                    db.SPAtividade.Add(atividade);
                }
                else
                {
                    db.Entry(atividade).State = System.Data.Entity.EntityState.Modified;
                }

                var result = db.SaveChanges();

            }

            // A new activity has no stored version, so only the saved entity is logged.
            if (atividadeOld != null)
            {
                LogService<SPAtividade>.Save(usuarioLog, atividadeOld);
            }
            LogService<SPAtividade>.Save(usuarioLog, atividade);

            return atividade;
        }

        /// <summary>
        /// Every fiscal document whose taxpayer has an activity sent to the inspector idFiscal is
        /// returned.
        /// </summary>
        public static IList<SPDocumentoFiscal> GetDeclaracoesByFiscal(int idFiscal)
        {
            using (var db = new SigVafEntities())
            {
                // The Include calls load every activity of the taxpayer, not just those whose
                // idUsuarioDestino equals idFiscal, so callers also see activities addressed to
                // other users.
                return db.SPDocumentoFiscal.Include(_ => _.Contribuinte).Include(_ => _.Contribuinte.SPAtividade).Include(_ => _.Contribuinte.SPAtividade.Select(s => s.StatusAtividade)).Include(_ => _.Contribuinte.SPAtividade.Select(u => u.Usuario)).Include(_ => _.StatusDeclaracao).Where(_ => _.Contribuinte.SPAtividade.Any(a => a.idUsuarioDestino == idFiscal)).ToList();
            }
        }

    }
}
