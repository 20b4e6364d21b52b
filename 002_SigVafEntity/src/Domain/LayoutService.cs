/*
 * Reads, saves and deletes Layout rows, with each method opening and disposing its own
 * SigVafEntities context. The results outlive that context, so reads eagerly load
 * IdentificadorArquivo and, in most queries, its Arquivo. Save fetches the stored copy through
 * GetById before writing. It then hands both the old and the new state to LogService, which keeps
 * each one only if it differs from that row's latest log entry.
 */
using SigVaf.Entity.DAO;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace SigVaf.Entity.Domain
{
    public class LayoutService
    {
        /// <summary>
        /// An idLayout of 0 is inserted; any other id marks the detached object as Modified, so all
        /// of its columns overwrite the stored row.
        /// </summary>
        public static Layout Save(Layout layout, string usuarioLog)
        {
            // Read in its own context before the write, so it still holds the stored values. It is
            // null for a new layout or an unknown id, and then only the new state is logged.
            var layoutBase = GetById(layout.idLayout);

            using (var context = new SigVafEntities())
            {
                if (layout.idLayout == 0)
                {
                    context.Layout.Add(layout);
                }
                else
                {
                    context.Entry(layout).State = System.Data.Entity.EntityState.Modified;
                }

                context.SaveChanges();
            }

            if (layoutBase != null)
                LogService<Layout>.Save(usuarioLog, layoutBase);

            // Logged after the old state, so the newest log entry for this row holds the values
            // just saved.
            LogService<Layout>.Save(usuarioLog, layout);

            return layout;
        }

        public static Layout GetById(int id)
        {
            using (var context = new SigVafEntities())
            {
                return context.Layout.Include(_ => _.IdentificadorArquivo)
                                     .Include(_ => _.IdentificadorArquivo.Arquivo)
                                     .FirstOrDefault(_ => _.idLayout == id);
            }
        }

        /// <summary>
        /// All removals go out in one SaveChanges call, and its affected-row count is returned; an
        /// empty list returns 0.
        /// </summary>
        public static int Delete(List<int> ids)
        {
            using (var context = new SigVafEntities())
            {
                foreach (var id in ids)
                {
                    var layout = context.Layout.FirstOrDefault(_ => _.idLayout == id);
                    context.Layout.Remove(layout);
                }      
                
                return context.SaveChanges();
            }
        }

        /// <summary>
        /// Longer inicial values sort first, then descending within each length, so 123, 12 and 9
        /// come out in that order.
        /// </summary>
        public static IList<Layout> GetLayoutByIdIndicador(int idIndicador)
        {
            using (var context = new SigVafEntities())
            {
                return context.Layout
                              .Include(_ => _.IdentificadorArquivo)
                              .Where(_ => _.idIdentificadorArquivo == idIndicador)
                              .OrderByDescending(_ => _.inicial.Length)
                              .ThenByDescending(_ => _.inicial)
                              .ToList();
            }
        }

        public static IList<Layout> GetAll()
        {
            using (var context = new SigVafEntities())
            {
                return context.Layout
                              .Include(_ => _.IdentificadorArquivo)
                              .Include(_ => _.IdentificadorArquivo.Arquivo)
                              .OrderByDescending(_ => _.IdentificadorArquivo.idArquivo)
                              .ThenByDescending(_ => _.IdentificadorArquivo.indicador)
                              .ThenByDescending(_ => _.inicial.Length)
                              .ThenByDescending(_ => _.inicial)
                              .ToList();
            }
        }

        /// <summary>
        /// Uses the same ordering as GetAll, but keeps only layouts whose Arquivo has an idEstado
        /// equal to uf.
        /// </summary>
        public static IList<Layout> GetAllByUF(string uf)
        {
            using (var context = new SigVafEntities())
            {
                return context.Layout
                              .Include(_ => _.IdentificadorArquivo)
                              .Include(_ => _.IdentificadorArquivo.Arquivo)
                              .Where(_ => _.IdentificadorArquivo.Arquivo.idEstado.Equals(uf))
                              .OrderByDescending(_ => _.IdentificadorArquivo.idArquivo)
                              .ThenByDescending(_ => _.IdentificadorArquivo.indicador)
                              .ThenByDescending(_ => _.inicial.Length)
                              .ThenByDescending(_ => _.inicial).ToList();
            }
        }
    }
    
}
