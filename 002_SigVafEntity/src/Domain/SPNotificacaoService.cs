/*
 * Reads, saves, deletes and updates the status of notifications linked to fiscal documents. Each
 * call opens and disposes its own SigVafEntities context. Reads load related entities up front
 * because the context is gone by the time callers use the result. Save and UpdateStatus write
 * audit entries through LogService after their context closes, and Save logs the stored row as it
 * was before the change, then the new state.
 */
using System.Collections.Generic;
using System.Linq;
using SigVaf.Entity.DAO;
using System.Data.Entity;

namespace SigVaf.Entity.Domain
{
    public class SPNotificacaoService
    {
        public static SPNotificacao GetById(int idNotificacao)
        {
            using (var ent = new SigVafEntities())
            {
                return ent.SPNotificacao.Include(_ => _.SPDocumentoFiscal)
                          .Include(_ => _.StatusNotificacao)
                          .Include(_ => _.TipoNotificacao)
                          .FirstOrDefault(_ => _.idNotificacao == idNotificacao);
            }
        }

        /// <summary>
        /// Returns every notification of one fiscal document, earliest dataRetorno first, with
        /// type, type text, status and user loaded; an id with no notifications gives an empty
        /// list.
        /// </summary>
        public static IList<SPNotificacao> GetAllByDocumentoFiscalId(int idDocumentoFiscal)
        {
            using (var ent = new SigVafEntities())
            {
                return ent.SPNotificacao.Include(_ => _.SPDocumentoFiscal)
                          .Include(_ => _.TipoNotificacao)
                          .Include(_ => _.TipoNotificacao.TextoNotificacao)
                          .Include(_ => _.StatusNotificacao)
                          .Include(_ => _.Usuario)
                          .Where(_ => _.idDocumentoFiscal == idDocumentoFiscal)
                          .OrderBy(_ => _.dataRetorno)
                          .ToList();
            }
        }

        public static SPNotificacao Save(SPNotificacao notificacao, string usuarioLog)
        {
            // Read in a separate context before the write, so rn holds the row as stored before
            // this save; for id 0 it is normally null and only the new state gets logged.
            var rn = GetById(notificacao.idNotificacao);

            using (var ent = new SigVafEntities())
            {
                // Id 0 adds the whole graph as new; any other id updates the stored row.
                if (notificacao.idNotificacao == 0)
                    ent.SPNotificacao.Add(notificacao);
                else
                    ent.Entry(notificacao).State = EntityState.Modified;
                ent.SaveChanges();
            }

            if (rn != null)
            {
                LogService<SPNotificacao>.Save(usuarioLog, rn);
            }

            LogService<SPNotificacao>.Save(usuarioLog, notificacao);         

            return notificacao;
        }

        public static int Delete(int idNotificacao)
        {
            using (var ent = new SigVafEntities())
            {
                var obj = ent.SPNotificacao.FirstOrDefault(_ => _.idNotificacao == idNotificacao);
                ent.SPNotificacao.Remove(obj);
                return ent.SaveChanges();
            }
        }

        /// <summary>
        /// Sets the notification's status id to 1 and returns the number of rows written, or 0 when
        /// no notification has that id, in which case nothing is logged.
        /// </summary>
        public static int UpdateStatus(int idNotificacao)
        {
            int retval = 0;

            SPNotificacao obj = new SPNotificacao();

            using (var ent = new SigVafEntities())
            {
                // Usuario is included so its login can still be read for the log entry after the
                // context is disposed.
                obj = ent.SPNotificacao.Include(_ => _.Usuario)
                              .FirstOrDefault(_ => _.idNotificacao == idNotificacao);

                if (obj != null)
                {
                    obj.idStatusNotificacao = 1;

                    retval = ent.SaveChanges();
                }
            }

            if(obj != null)
            {
                LogService<SPNotificacao>.Save(obj.Usuario.login, obj);
            }

            return retval;

        }
    }
}
