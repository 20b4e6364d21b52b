/*
 * Maintains file identifier records and their lookups, and each method uses its own context that
 * is disposed before it returns. Save follows the same flow as the formula service: it reads the
 * stored copy first, inserts the record when the id is 0 or marks it modified otherwise, and then
 * logs the prior and new copies. Delete refuses the whole batch when any layout still references
 * one of the ids. The read methods eagerly include related file, state and layout data, so that
 * data is loaded before the context closes.
 */
using SigVaf.Entity.DAO;
using SigVaf.Entity.Model;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace SigVaf.Entity.Domain
{
    public class IndicadorArquivoService
    {
        public static IdentificadorArquivo Save(IdentificadorArquivo indicador, string usuarioLog)
        {
            var indicadorAnterior = GetById(indicador.idIdentificadorArquivo);

            using (var db = new SigVafEntities())
            {
                if (indicador.idIdentificadorArquivo == 0)
                {
                    db.IdentificadorArquivo.Add(indicador);
                }
                else
                {
                    db.Entry(indicador).State = EntityState.Modified;
                }

                db.SaveChanges();
            }

            if (indicadorAnterior != null)
            {
                LogService<IdentificadorArquivo>.Save(usuarioLog, indicadorAnterior);
            }

            LogService<IdentificadorArquivo>.Save(usuarioLog, indicador);

            return indicador;
        }

        public static int Delete(List<int> ids)
        {
            using (var db = new SigVafEntities())
            {
                // Returns -1 without removing anything if any layout points at one of these ids,
                // so callers can tell a blocked delete from a count of zero.
                if (db.Layout.Any(_ => ids.Contains(_.idIdentificadorArquivo)))
                {
                    return -1;
                }

                foreach (int id in ids)
                {
                    // Each id is looked up separately, and the single SaveChanges below writes all
                    // removals together and returns the number of entries written.
                    var campoGrupoEstado = db.IdentificadorArquivo.FirstOrDefault(_ => _.idIdentificadorArquivo == id);
                    db.IdentificadorArquivo.Remove(campoGrupoEstado);
                }
                return db.SaveChanges();
            }
        }

        public static IdentificadorArquivo GetById(int id)
        {
            using (var db = new SigVafEntities())
            {
                return db.IdentificadorArquivo
                    .Include(_ => _.Arquivo)
                    .FirstOrDefault(_ => _.idIdentificadorArquivo == id);
            }
        }

        public static IList<IdentificadorArquivo> GetAll()
        {
            using (var db = new SigVafEntities())
            {
                return db.IdentificadorArquivo
                    .Include(_ => _.Layout)
                    .Include(_ => _.Arquivo)
                    .Include(_ => _.Arquivo.Estado)
                    .OrderBy(_ => _.indicador)
                    .ToList();
            }
        }

        /// <summary>
        /// Filters by the state id of the linked file and orders the result by indicator.
        /// </summary>
        public static IList<IdentificadorArquivo> GetAllByIdEstado(string idEstado)
        {
            using (var db = new SigVafEntities())
            {
                return db.IdentificadorArquivo
                    .Include(_ => _.Layout)
                    .Include(_ => _.Arquivo)
                    .Include(_ => _.Arquivo.Estado)
                    .Where(_ => _.Arquivo.idEstado.Equals(idEstado))
                    .OrderBy(_ => _.indicador)
                    .ToList();
            }
        }

        /// <summary>
        /// Unlike the state-based listing, this includes only layouts and not the file.
        /// </summary>
        public static IList<IdentificadorArquivo> GetAllByIdArquivo(int idArquivo)
        {
            using (var db = new SigVafEntities())
            {
                return db.IdentificadorArquivo
                    .Include(_ => _.Layout)
                    .Where(_ => _.idArquivo == idArquivo)
                    .OrderBy(_ => _.indicador)
                    .ToList();
            }
        }

        public static IList<ComboBoxModel> GetIndicadoresByIdArquivo(int idArquivo)
        {
            var list = new List<ComboBoxModel>();

            using (var db = new SigVafEntities())
            {
                // Builds combo box items whose value is the identifier id and whose text joins
                // indicator and description; for example, indicator 10 with description Sales
                // gives "10 - Sales".
                foreach (var item in db.IdentificadorArquivo.Where(_ => _.idArquivo == idArquivo))
                {
                    list.Add(new ComboBoxModel
                    {
                        value = item.idIdentificadorArquivo,
                        text = item.indicador + " - " + item.descricao
                    });
                }
            }

            return list;
        }
    }
}
