/*
 * Static create, update, delete and read operations over Arquivo rows, each call opening and
 * disposing its own SigVafEntities context. Save reads the stored row before writing so that both
 * the prior and the new state reach LogService. Delete refuses any batch that IdentificadorArquivo
 * still references. The readers eager-load Estado and IdentificadorArquivo data because the
 * context is gone once they return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SigVaf.Entity.DAO;
using System.Data.Entity;

namespace SigVaf.Entity.Domain
{
    public class ArquivoService
    {
        public static Arquivo Save(Arquivo arq, string usuarioLog)
        {
            // Read in a separate context before the write, so it keeps the stored values. For a
            // new entity (id 0) it comes back null unless some row has id 0, and then only the new
            // state is logged.
            Arquivo antigo = GetById(arq.idArquivo);
            using (SigVafEntities context = new SigVafEntities())
            {
                if (arq.idArquivo == 0)
                {
                    context.Arquivo.Add(arq);
                }
                else
                {
                    context.Entry(arq).State = EntityState.Modified;
                }
                
                context.SaveChanges();
            }

            if (antigo != null)
            {
                LogService<Arquivo>.Save(usuarioLog, antigo);
            }

            LogService<Arquivo>.Save(usuarioLog, arq);
            return arq;
        }

        public static int Delete(List<int> ids)
        {
            using (SigVafEntities context = new SigVafEntities())
            {
                // A single referencing IdentificadorArquivo for any id aborts the whole batch with
                // -1 before anything is removed. For example, ids [3, 5] with a reference to 5
                // deletes neither row. Otherwise the result is the row count from SaveChanges.
                if (context.IdentificadorArquivo.Any(_ => ids.Contains(_.idArquivo)))
                    return -1;
                
                foreach (var id in ids)
                {
                    Arquivo item = context.Arquivo.FirstOrDefault(_ => _.idArquivo == id);
                    context.Arquivo.Remove(item);
                }
                return context.SaveChanges();
            }
        }

        public static IList<Arquivo> GetAll()
        {
            using (SigVafEntities context = new SigVafEntities())
            {
                // ToList runs the query while the context is still open. The Include calls load
                // related data that could not be fetched after disposal.
                return context.Arquivo.Include(_ => _.Estado).Include(_ => _.IdentificadorArquivo).ToList();
            }
        }

        public static IList<Arquivo> GetAllByIdEstado(string idEstado)
        {
            using (SigVafEntities context = new SigVafEntities())
            {
                return context
                    .Arquivo
                    .Include(_ => _.Estado)
                    .Include(_ => _.IdentificadorArquivo)
                    .Include(_ => _.IdentificadorArquivo.Select(l => l.Layout))
                    .Where(_ => _.idEstado.Equals(idEstado))
                    .ToList();
            }
        }

        public static Arquivo GetById(int id)
        {
            using (SigVafEntities context = new SigVafEntities())
            {
                return context.Arquivo.FirstOrDefault(_ => _.idArquivo == id);
            }
        }
    }
}
