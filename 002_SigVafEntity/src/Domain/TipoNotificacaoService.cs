/*
 * Manages TipoNotificacao records: reads them with their texts and RJ notifications, saves them
 * with before/after logging, and deletes them by id list. Save assigns ids itself for new records
 * instead of leaving them at 0, and GetAll returns types ordered by id.
 */
using System.Collections.Generic;
using System.Linq;
using SigVaf.Entity.DAO;
using System.Data.Entity;

namespace SigVaf.Entity.Domain
{
    public class TipoNotificacaoService
    {
        public static TipoNotificacao GetById(int id)
        {
            using (var sigVafEntities = new SigVafEntities())
            {
                // Texts and RJ notifications are included because the context is disposed on
                // return and cannot load them afterwards.
                return sigVafEntities.TipoNotificacao
                    .Include(_ => _.TextoNotificacao)
                    .Include(_ => _.RJNotificacao)
                    .FirstOrDefault(_ => _.idTipoNotificacao == id);
            }
        }

        public static List<TipoNotificacao> GetAll()
        {
            using (var sigVafEntities = new SigVafEntities())
            {
                return sigVafEntities.TipoNotificacao
                    .Include(_ => _.TextoNotificacao)
                    .Include(_ => _.RJNotificacao)
                    .OrderBy(_ => _.idTipoNotificacao).ToList();
            }
        }

        public static TipoNotificacao Save(TipoNotificacao tipoNotificacao, string usuarioLog)
        {
            // Fetched before the id is assigned, so for a new type it looks up id 0.
            var atual = GetById(tipoNotificacao.idTipoNotificacao);

            using (var sigVafEntities = new SigVafEntities())
            {
                if (tipoNotificacao.idTipoNotificacao == 0)
                {
                    // New ids come from the current maximum plus one, starting at 1 for an empty
                    // table: with ids 1, 2 and 7 stored, the new type gets 8.
                    int idMaximo = 0;
                    // Max over an empty table yields no value, hence the Any check first.
                    if (sigVafEntities.TipoNotificacao.Any())
                        idMaximo = sigVafEntities.TipoNotificacao.Max(_ => _.idTipoNotificacao);
                    tipoNotificacao.idTipoNotificacao = idMaximo + 1;
                    sigVafEntities.TipoNotificacao.Add(tipoNotificacao);
                }
                else
                {
                    sigVafEntities.Entry(tipoNotificacao).State = System.Data.Entity.EntityState.Modified;
                }
                
                sigVafEntities.SaveChanges();
            }

            if (atual != null)
            {
                LogService<TipoNotificacao>.Save(usuarioLog, atual);
            }
            LogService<TipoNotificacao>.Save(usuarioLog, tipoNotificacao);
            return tipoNotificacao;
        }

        public static void Delete(List<int> ids)
        {
            using (var sigVafEntities = new SigVafEntities())
            {
                // Every removal is committed together by the single SaveChanges below.
                foreach (var id in ids)
                {
                    var entity = sigVafEntities.TipoNotificacao.FirstOrDefault(_ => _.idTipoNotificacao == id);
                    sigVafEntities.TipoNotificacao.Remove(entity);
                }
                
                sigVafEntities.SaveChanges();
            }
        }
    }
}
