/*
 * Adds Municipio rows and lists them sorted by nomeMunicipio, either all of them or only those
 * whose idEstado equals the given state code, each call in its own context.
 */
using SigVaf.Entity.DAO;
using System.Collections.Generic;
using System.Linq;

namespace SigVaf.Entity.Domain
{
    public class MunicipiosService
    {
        /// <summary>
        /// Inserts through Add whatever the id, and returns the same instance after saving.
        /// </summary>
        public static Municipio Save(Municipio municipio)
        {
            using (var context = new SigVafEntities())
            {
                context.Municipio.Add(municipio);
                context.SaveChanges();
            }
            return municipio;
        }

        public static List<Municipio> GetAll()
        {
            using (var context = new SigVafEntities())
            {
                return context.Municipio.OrderBy(_ => _.nomeMunicipio).ToList();
            }
        }

        public static List<Municipio> GetAllByEstado(string uf)
        {
            using (var context = new SigVafEntities())
            {
                return context.Municipio.Where(_ => _.idEstado.Equals(uf))
                                        .OrderBy(_ => _.nomeMunicipio).ToList();
            }
        }
    }
}
