/*
 * Static helpers that read and save Perfil rows, each call opening its own SigVafEntities context
 * inside a using block, so returned entities are no longer tracked once the call ends. Save reads
 * the stored row first in a separate context, then adds or updates and commits. After the commit
 * it logs the previous snapshot, when there is one, and then the new state, both under the fixed
 * key "perfilUser".
 */
using SigVaf.Entity.DAO;
using System.Collections.Generic;
using System.Linq;

namespace SigVaf.Entity.Domain
{
    public class PerfilService
    {
        public static Perfil GetById(int id)
        {
            using (var db = new SigVafEntities())
            {
                return db.Perfil.FirstOrDefault(_ => _.idPerfil == id);
            }
        }

        public static IList<Perfil> GetAll()
        {
            using (var db = new SigVafEntities())
            {
                return db.Perfil.ToList();
            }
        }

        public static IList<Perfil> GetAllByUsuario (int id)
        {
            using (var db = new SigVafEntities())
            {
                // Keeps only profiles linked to at least one Usuario with this idUsuario, so an
                // unknown id gives an empty list.
                return db.Perfil.Where(_ => _.Usuario.Any(x => x.idUsuario == id)).ToList();
            }
        }

        public static Perfil Save(Perfil perfil)
        {
            // The snapshot is taken before the write context opens. It is null when no row has
            // this id.
            var perfilOld = GetById(perfil.idPerfil);

            using (var db = new SigVafEntities())
            {
                // Id 0 is added as new; any other id updates the existing row.
                if (perfil.idPerfil == 0)
                    db.Perfil.Add(perfil);
                else
                    db.Entry(perfil).State = System.Data.Entity.EntityState.Modified;
                var result = db.SaveChanges();
            }

            // The old state is logged before the new one, so the log holds both before and after.
            // An insert logs only the new entity.
            if (perfilOld != null)
            {
                LogService<Perfil>.Save("perfilUser", perfilOld);
            }
            LogService<Perfil>.Save("perfilUser", perfil);

            return perfil;
        }
    }
}
