/*
 * Reads, saves, deletes and updates the status of RJNotificacao rows, opening a separate
 * SigVafEntities context for each call. Lookups eagerly load the related declaration, type and
 * status. The grid query projects the same relations into flat GridNotificacoesModel rows. Save
 * and UpdateStatus pass the resulting entity to LogService after their context is closed, and Save
 * also logs the stored copy it read beforehand.
 */
using SigVaf.Entity.DAO;
using SigVaf.Entity.Model;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace SigVaf.Entity.Domain
{
    [Serializable]
    public class RJNotificacaoService
    {
        public static RJNotificacao GetById(Int32 idNotificacao)
        {
            using (var context = new SigVafEntities())
            {
                return context.RJNotificacao
                    .Include(_ => _.RJDeclaracao)
                    .Include(_ => _.StatusNotificacao)
                    .Include(_ => _.TipoNotificacao)
                    .FirstOrDefault(_ => _.idNotificacao == idNotificacao);
            }
        }

        /// <summary>
        /// Besides the declaration and status, this loads the type with its TextoNotificacao and
        /// the Usuario. It then orders one declaration's notifications by dataRetorno, oldest
        /// first.
        /// </summary>
        public static IList<RJNotificacao> GetAllByDeclaracaoId(Int64 idDeclaracao)
        {
            using (var context = new SigVafEntities())
            {
                return context.RJNotificacao.Include(_ => _.RJDeclaracao)
                                            .Include(_ => _.TipoNotificacao)
                                            .Include(_ => _.TipoNotificacao.TextoNotificacao)
                                            .Include(_ => _.StatusNotificacao)
                                            .Include(_ => _.Usuario)
                                            .Where(_ => _.idDeclaracao == idDeclaracao)
                                            .OrderBy(_ => _.dataRetorno).ToList();
            }
        }

        public static IList<GridNotificacoesModel> GetAllNotificacao()
        {
            var notificacaoGridList = new List<GridNotificacoesModel>();

            using (var context = new SigVafEntities())
            {
                 // The projection is translated into a single query over every notification and
                 // its declaration, type, status and user. Only the flat model rows are returned,
                 // not tracked entities.
                 notificacaoGridList = context.RJNotificacao.Select(_ => new GridNotificacoesModel
                 {
                     idNotificacao = _.idNotificacao,
                     idDeclaracao = _.idDeclaracao,
                     identificadorDeclaracao = _.RJDeclaracao.identificador,
                     mesReferencia = _.RJDeclaracao.mesRef,
                     anoReferencia = _.RJDeclaracao.anoRef,
                     retificadora = _.RJDeclaracao.indRetificadora,
                     idTipoNotificacao = _.idTipoNotificacao,
                     descricaoTipoNotificacao = _.TipoNotificacao.descricao,
                     idStatusNotificacao = _.idStatusNotificacao,
                     descricaoStatusNotificacao = _.StatusNotificacao.descricao,
                     nomeArquivo = _.nomeArquivo,
                     dataRetorno = _.dataRetorno,
                     login = _.Usuario.login
                 }).ToList();
                return notificacaoGridList;
            }
        }

        public static RJNotificacao Save(RJNotificacao notificacao, string usuarioLog)
        {
            // Read before the write so the pre-change values can be logged; it is null for a new
            // notification or an unknown id.
            var notificacaoBase = GetById(notificacao.idNotificacao);

            using (var context = new SigVafEntities())
            {
                // Id 0 is added as new; any other id updates the stored copy.
                if (notificacao.idNotificacao == 0)
                    context.RJNotificacao.Add(notificacao);
                else
                    context.Entry(notificacao).State = EntityState.Modified;

                context.SaveChanges();
            }

            if (notificacaoBase != null)
                LogService<RJNotificacao>.Save(usuarioLog, notificacaoBase);

            // The new state is logged last, so it becomes the newest log entry that the next save
            // is compared against.
            LogService<RJNotificacao>.Save(usuarioLog, notificacao);

            return notificacao;
        }

        /// <summary>
        /// Returns the number of rows removed, so 0 means no notification had that id.
        /// </summary>
        public static Int32 Delete(Int32 idNotificacao)
        {
            using (var context = new SigVafEntities())
            {
                // A missing id yields null here, and nothing is removed.
                var notificacao = context.RJNotificacao.FirstOrDefault(_ => _.idNotificacao == idNotificacao);

                if (notificacao != null)
                    context.RJNotificacao.Remove(notificacao);

                return context.SaveChanges();
            }
        }
        /// <summary>
        /// Sets one notification's status id to 1 and returns the number of rows saved, or 0 when
        /// the id is not found.
        /// </summary>
        public static Int32 UpdateStatus(Int32 idNotificacao)
        {
            Int32 retGravacao = 0;

            RJNotificacao notificacao = new RJNotificacao();

            using (var context = new SigVafEntities())
            {
               // Usuario is loaded here because the log entry below is written under that user's
               // login, not under one passed in by the caller.
               notificacao = context.RJNotificacao.Include(_ => _.Usuario).FirstOrDefault(_ => _.idNotificacao == idNotificacao);
                if (notificacao != null)
                {
                    notificacao.idStatusNotificacao = 1;
                    retGravacao = context.SaveChanges();
                }
            }

            if (notificacao != null)
                LogService<RJNotificacao>.Save(notificacao.Usuario.login, notificacao);

            return retGravacao;
        }

    }
}
