/*
 * Reads, saves, lists and deletes document analysis notes through Entity Framework, opening a
 * short-lived context per call. Save reads the stored row before writing it, then passes the old
 * snapshot (if any) and the saved object to the audit log. The list queries eager-load related
 * entities and sort by date.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using SigVaf.Entity.DAO;

namespace SigVaf.Entity.Domain
{
    public class SPDocumentoFiscalAnaliseService
    {
        public static SPDocumentoFiscalAnalise GetById(int id)
        {
            using (var entities = new SigVafEntities())
                return entities.SPDocumentoFiscalAnalise.FirstOrDefault(_ => _.idDocFiscalAnalise == id);
        }

        public static SPDocumentoFiscalAnalise Save(SPDocumentoFiscalAnalise analise, string usuarioLog)
        {
            // Loaded in its own context before the save, so it holds the values as stored before
            // this update.
            var analiseAntiga = GetById((analise.idDocFiscalAnalise));
            
            using (var contexto = new SigVafEntities())
            {
                // Id 0 inserts a row; any other id updates the existing note.
                if (analise.idDocFiscalAnalise == 0)
                    contexto.SPDocumentoFiscalAnalise.Add(analise);
                else
                    contexto.Entry(analise).State = EntityState.Modified;
                contexto.SaveChanges();
            }

            // With no stored row to match, only the new state is logged.
            if (analiseAntiga != null)
            {
                LogService<SPDocumentoFiscalAnalise>.Save(usuarioLog, analiseAntiga);
            }

            LogService<SPDocumentoFiscalAnalise>.Save(usuarioLog, analise);

            return analise;
        }

        public static IList<SPDocumentoFiscalAnalise> GetAllByDocFiscalId(int idDocFiscal)
        {
            // The Include calls load related entities now, because the context is disposed before
            // callers read them and lazy loading would fail.
            using (var entities = new SigVafEntities())
                return entities.SPDocumentoFiscalAnalise
                    .Include(_ => _.SPDocumentoFiscal)
                    .Include(_ => _.SPDetalhesCFOP)
                    .Include(_ => _.Usuario)
                    .Where(_ => _.idDocumentoFiscal == idDocFiscal)
                    .OrderBy(_ => _.data).ToList();
        }

        public static IList<SPDocumentoFiscalAnalise> GetAllByDocFiscalIdDetalheCFOPId(int idDocFiscal, int idDetalheCFOP)
        {
            using (var entities = new SigVafEntities())
                return entities.SPDocumentoFiscalAnalise
                    .Include(_ => _.SPDocumentoFiscal)
                    .Include(_ => _.SPDetalhesCFOP)
                    .Include(_ => _.Usuario)
                    .Where(_ => _.idDocumentoFiscal == idDocFiscal)
                    .Where(_ => _.idDetalhesCFOP == idDetalheCFOP)
                    .OrderBy(_ => _.data).ToList();
        }

        public static int Delete(int idDocFiscalAnalise)
        {
            using (var contexto = new SigVafEntities())
            {
                var analise = contexto.SPDocumentoFiscalAnalise.FirstOrDefault(_ => _.idDocFiscalAnalise == idDocFiscalAnalise);

                contexto.SPDocumentoFiscalAnalise.Remove(analise);

                // Returns the number of rows SaveChanges affected.
                return contexto.SaveChanges();
            }
        }
    }
}
