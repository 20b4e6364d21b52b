/*
 * Reads and writes Contador records through one short-lived SigVafEntities context per call, so
 * each query eagerly loads the navigation data callers need before the context is disposed. Save
 * reads the stored copy first, persists the entity and its addresses, then logs both the old and
 * new states through LogService. The other methods look up Contadores and their linked
 * Contribuintes, and check whether a cpfCnpj is already taken.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using SigVaf.Entity.DAO;

namespace SigVaf.Entity.Domain
{
    public class ContadorService
    {
        #region Métodos Públicos

        public static Contador Save(Contador contador, string usuarioLog)
        {
            // This is loaded in its own context before saving so the log can record the prior
            // state. For a new record (id 0) it normally finds nothing, so only the saved state is
            // logged.
            var cOld = GetById(contador.idContador);

            using (var context = new SigVafEntities())
            {

                if (contador.idContador == 0)
                {
                    context.Contador.Add(contador);
                }
                else
                {
                    // Setting the state to Modified attaches the detached entity and marks all of
                    // its scalar properties for update, without reloading it first.
                    context.Entry(contador).State = System.Data.Entity.EntityState.Modified;

                    // Addresses with key 0 are added, the others marked modified.
                    contador.Endereco.ToList().ForEach(x =>
                        {
                            context.Entry(x).State = x.idEndereco == 0 ? System.Data.Entity.EntityState.Added : System.Data.Entity.EntityState.Modified;
                        });
                }

                context.SaveChanges();
            }

            if (cOld != null)
            {
                LogService<Contador>.Save(usuarioLog, cOld);
            }
            LogService<Contador>.Save(usuarioLog, contador);

            return contador;
        }

        public static IList<Contador> GetAll()
        {
            using (var context = new SigVafEntities())
            {
                return context.Contador.Include(_ => _.Status).Include(_ => _.Endereco).Include(_ => _.RJDeclaracao).ToList();
            }
        }

        public static Contador GetById(int id)
        {
            using (var context = new SigVafEntities())
            {

                return context.Contador.Include(_ => _.Status)
                    .Include(_ => _.Endereco)
                    .FirstOrDefault(_ => _.idContador == id);

            }
        }

        public static Contador GetByRazaoSocial(string razaoSocial)
        {
            using (var context = new SigVafEntities())
            {
                // The stored name is upper-cased, but the argument is compared as given, so only
                // an upper-case argument can match.
                return context.Contador
                    .Include(_ => _.Endereco)
                    .Include(_ => _.Endereco.Select(x => x.Estado))
                    .FirstOrDefault(_ => _.razaoSocial.ToUpper().Equals(razaoSocial));

            }
        }

        public static IList<Contribuinte> GetContribuintesByContadorId(int idContador)
        {
            using (var context = new SigVafEntities())
            {
                return context.Contribuinte.Where(_ => _.Contador.Any(x => x.idContador == idContador)).ToList();
            }
        }

        public static bool IsUnique(long cpfCnpj)
        {
            using (var context = new SigVafEntities())
            {
                // Returns true when some Contador already holds this cpfCnpj.
                return context.Contador.Any(_ => _.cpfCnpj == cpfCnpj);
            }
        }

        public static bool IsUnique(long cpfCnpj, int idContador)
        {
            using (var context = new SigVafEntities())
            {
                // The record being edited is excluded, so re-saving a Contador with its own
                // unchanged cpfCnpj yields false.
                return context.Contador.Where(_ => _.idContador != idContador).Any(_ => _.cpfCnpj == cpfCnpj);
            }
        }

        #endregion Métodos Públicos
    }
}
