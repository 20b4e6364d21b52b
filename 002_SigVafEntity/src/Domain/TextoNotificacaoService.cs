/*
 * Reads, checks, saves and deletes TextoNotificacao records. Each read method eager-loads the
 * related TipoNotificacao, because every method disposes its context before returning.
 * GetByIdTipoNotificacao also pulls the type's RJ and SP notifications down to their analysis
 * records, giving one text with its whole notification tree. Save follows the snapshot, write,
 * then log old and new pattern under the caller-supplied user. In the same SaveChanges it can also
 * insert or update the attached TipoNotificacao.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Data.Entity;
using SigVaf.Entity.DAO;

namespace SigVaf.Entity.Domain
{
    public class TextoNotificacaoService
    {
        public static TextoNotificacao GetById(int id)
        {
            using (var sigvafEntities = new SigVafEntities())
            {

                return sigvafEntities.TextoNotificacao.Include(_ => _.TipoNotificacao)
                    .FirstOrDefault(_ => _.idTextoNotificacao == id);
            }
        }

        public static TextoNotificacao GetByIdTipoNotificacao(int idTipoNotificacao)
        {
            using (var sigvafEntities = new SigVafEntities())
            {
                // Include over Select loads every RJNotificacao with its RJDeclaracao and
                // analysis, and every SPNotificacao with its SPDocumentoFiscal and analysis;
                // FirstOrDefault returns only the first text of the type, or null.
                return sigvafEntities.TextoNotificacao
                    .Include(_ => _.TipoNotificacao)
                    .Include(_ => _.TipoNotificacao.RJNotificacao)
                    .Include(_ => _.TipoNotificacao.RJNotificacao.Select(a => a.RJDeclaracao.RJDeclaracaoAnalise))
                    .Include(_ => _.TipoNotificacao.SPNotificacao)
                    .Include(_ => _.TipoNotificacao.SPNotificacao.Select(a => a.SPDocumentoFiscal.SPDocumentoFiscalAnalise))
                    .FirstOrDefault(_ => _.idTipoNotificacao == idTipoNotificacao);
            }
        }

        public static IList<TextoNotificacao> GetAllByIdTipoNotificacao(int id)
        {
            using (var sigvafEntities = new SigVafEntities())
            {

                return sigvafEntities.TextoNotificacao.Include(_ => _.TipoNotificacao)
                    .Where(_ => _.idTipoNotificacao == id).ToList();

            }
        }

        public static IList<TextoNotificacao> GetAll()
        {
            using (var sigvafEntities = new SigVafEntities())
            {
                return sigvafEntities.TextoNotificacao.Include(_ => _.TipoNotificacao)
                    .ToList();

            }
        }

        /// <summary>
        /// Returns true when any text already uses the given type, so true means the type is taken,
        /// not free.
        /// </summary>
        public static bool IsUnique(int idTipoNotificacao)
        {
            using (var sigvafEntities = new SigVafEntities())
            {
                return sigvafEntities.TextoNotificacao.Any(_ => _.idTipoNotificacao == idTipoNotificacao);
            }
        }

        public static bool IsUnique(int idTextoNotificacao, int idTipoNotificacao)
        {
            using (var sigvafEntities = new SigVafEntities())
            {
                // Same check, but it ignores the text being edited: for text 5 on type 2, it
                // returns true only if some other text is on type 2.
                return sigvafEntities.TextoNotificacao.Where(_ => _.idTextoNotificacao != idTextoNotificacao).Any(_ => _.idTipoNotificacao == idTipoNotificacao);
            }
        }

        public static TextoNotificacao Save(TextoNotificacao texto, string usuarioLog)
        {
            var atual = GetById(texto.idTextoNotificacao);

            using (var sigvafEntities = new SigVafEntities())
            {
                if (texto.idTextoNotificacao == 0)
                {
                    sigvafEntities.TextoNotificacao.Add(texto);
                }
                else
                {
                    // Marking Modified attaches the detached text and writes all its scalar
                    // columns from the passed object.
                    sigvafEntities.Entry(texto).State = System.Data.Entity.EntityState.Modified;
                    if (texto.TipoNotificacao != null)
                    {
                        // A related type with id 0 is inserted together with the text; one with a
                        // positive id has its columns updated too.
                        if (texto.TipoNotificacao.idTipoNotificacao == 0)
                            sigvafEntities.Entry(texto.TipoNotificacao).State = System.Data.Entity.EntityState.Added;
                        if (texto.TipoNotificacao.idTipoNotificacao > 0)
                            sigvafEntities.Entry(texto.TipoNotificacao).State = System.Data.Entity.EntityState.Modified;
                    }
                }

                sigvafEntities.SaveChanges();
            }

            if (atual != null)
            {
                LogService<TextoNotificacao>.Save(usuarioLog, atual);
            }
            LogService<TextoNotificacao>.Save(usuarioLog, texto);
            return texto;
        }

        public static void Delete(List<int> ids)
        {
            using (var sigvafEntities = new SigVafEntities())
            {
                // All removals are queued and committed by one SaveChanges at the end, so the
                // batch succeeds or fails together.
                foreach (var id in ids)
                {
                    var entity = sigvafEntities.TextoNotificacao.FirstOrDefault(_ => _.idTextoNotificacao == id);
                    sigvafEntities.TextoNotificacao.Remove(entity);
                }

                sigvafEntities.SaveChanges();
            }
        }
    }
}
