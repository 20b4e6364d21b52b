/*
 * Reads and writes Usuario records through Entity Framework, with each method opening its own
 * SigVafEntities context and disposing it before returning, so anything a caller needs from
 * related entities is pulled in with Include. Save takes a stored snapshot first, writes the
 * change, then hands both versions to Log, which records them through LogService.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using SigVaf.Entity.DAO;
using System;
using System.Data.Entity;

namespace SigVaf.Entity.Domain
{
    public class UsuarioService
    {
        /// <summary>
        /// Returns the user whose login and senha both equal the arguments exactly, with profile,
        /// status, people, addresses and MAC addresses loaded, or null when none matches.
        /// </summary>
        public static Usuario Authenticate(string login, string password)
        {
            using (SigVafEntities c = new SigVafEntities())
            {
                return c.Usuario.Include(_ => _.Perfil)
                                    .Include(_ => _.Status)
                                    .Include(_ => _.Pessoa)
                                    .Include(_ => _.Pessoa.Select(e => e.Endereco))
                                    .Include(_ => _.MacAddressUsuario)
                                    .FirstOrDefault(u => u.login == login && u.senha == password);
            }
        }
        public static Usuario GetSingle(int id)
        {
            using (SigVafEntities c = new SigVafEntities())
            {
                return c.Usuario.Include(_ => _.MacAddressUsuario).FirstOrDefault(_ => _.idUsuario == id);
            }
        }
        /// <summary>
        /// Loads the full graph, including both notification sets; Save uses it as the stored
        /// snapshot for logging.
        /// </summary>
        public static Usuario GetUsuario(int id)
        {
            using (SigVafEntities c = new SigVafEntities())
            {
                return c.Usuario.Include(_ => _.Perfil)
                    .Include(_ => _.Status)
                    .Include(_ => _.Pessoa)
                    .Include(_ => _.Pessoa.Select(e => e.Endereco))
                    .Include(_ => _.RJNotificacao)
                    .Include(_ => _.RJNotificacao.Select(_d => _d.RJDeclaracao))
                    .Include(_ => _.RJNotificacao.Select(_t => _t.TipoNotificacao))
                    .Include(_ => _.RJNotificacao.Select(_s => _s.StatusNotificacao))
                    .Include(_ => _.SPNotificacao)
                    .Include(_ => _.SPNotificacao.Select(_da => _da.SPDocumentoFiscal))
                    .Include(_ => _.SPNotificacao.Select(_ts => _ts.TipoNotificacao))
                    .Include(_ => _.SPNotificacao.Select(_s => _s.StatusNotificacao))
                    .Include(_ => _.MacAddressUsuario)
                    .FirstOrDefault(u => u.idUsuario == id);
            }
        }
        public static IList<Usuario> GetAll()
        {
            using (SigVafEntities c = new SigVafEntities())
            {
                return c.Usuario.Include(_ => _.Perfil)
                    .Include(_ => _.Status)
                    .Include(_ => _.Pessoa)
                    .Include(_ => _.Estado)
                    .Include(_ => _.MacAddressUsuario)
                    .Include(_ => _.Pessoa.Select(e => e.Endereco)).ToList();
            }
        }
        public static IList<Usuario> GetAllByPerfil(Enums.Perfil perfil)
        {
            using (SigVafEntities c = new SigVafEntities())
            {
                // Filters on idStatus 1 and on the profile's integer value from the enum, and
                // loads only Pessoa.
                return c.Usuario.Include(_ => _.Pessoa).Where(_ => _.idStatus == 1).Where(_ => _.idPerfil == (int)perfil).ToList();
            }
        }
        /// <summary>
        /// Inserts when idUsuario is 0, otherwise updates; the returned instance is the one passed
        /// in, carrying any key SaveChanges generated.
        /// </summary>
        public static Usuario Save(Usuario usuario, string usuarioLog)
        {
            // Read in its own context before the update, so it holds the stored values; for a new
            // user no row normally has id 0, so this is null.
            Usuario current = GetUsuario(usuario.idUsuario);
            using (SigVafEntities c = new SigVafEntities())
            {
                if (usuario.idUsuario == 0)
                {
                    c.Usuario.Add(usuario);
                }
                else
                {
                    // Marking the root Modified attaches its people and addresses too, so each
                    // gets its own state below: id 0 becomes Added, a positive id Modified.
                    c.Entry(usuario).State = EntityState.Modified;
                    
                    foreach (Pessoa p in usuario.Pessoa)
                    {
                        if (p.idPessoa == 0)
                            c.Entry(p).State = EntityState.Added;
                        if (p.idPessoa > 0)
                            c.Entry(p).State = EntityState.Modified;

                        foreach (Endereco end in p.Endereco)
                        {
                            if (end.idEndereco == 0)
                                c.Entry(end).State = EntityState.Added;
                            if (end.idEndereco > 0)
                                c.Entry(end).State = EntityState.Modified;
                        }
                    }
                }

                // All inserts and updates go out in one SaveChanges call; if it throws, Log is
                // never reached.
                c.SaveChanges();
            }
            Log(current, usuario, usuarioLog);
            return usuario;
        }
        /// <summary>
        /// Sets idStatus to 2 on each listed user within one context and saves them together, so
        /// they drop out of GetAllByPerfil.
        /// </summary>
        public static void Inativar(List<int> ids)
        {
            using (SigVafEntities c = new SigVafEntities())
            {
                foreach(int id in ids)
                {
                    Usuario u = c.Usuario.FirstOrDefault(_ => _.idUsuario == id);
                    u.idStatus = 2;
                }
                c.SaveChanges();
            }
        }
        /// <summary>
        /// Returns true when the login is already taken: with idUsuario 0 every user counts,
        /// otherwise that user's own row is skipped, so editing user 5 without changing its login
        /// gives false.
        /// </summary>
        public static bool IsUnique(string login, int idUsuario = 0)
        {
            using (SigVafEntities c = new SigVafEntities())
            {
                return idUsuario == 0 ? c.Usuario.Any(_ => _.login.Equals(login)) : c.Usuario.Where(_ => _.idUsuario != idUsuario).Any(_ => _.login.Equals(login));
            }
        }
        /// <summary>
        /// Logs the old graph, when present, then the new one; for each, only the first Pessoa and
        /// its addresses are written, although Save updates every person.
        /// </summary>
        private static void Log(Usuario old, Usuario current, string user)
        {
            if (old != null)
            {
                LogService<Usuario>.Save(user, old);
                if (old.Pessoa.Any())
                {
                    Pessoa p = old.Pessoa.FirstOrDefault();
                    LogService<Pessoa>.Save(user, p);
                    foreach (Endereco e in p.Endereco)
                    {
                        LogService<Endereco>.Save(user, e);
                    }
                }
            }

            LogService<Usuario>.Save(user, current);
            if (current.Pessoa.Any())
            {
                Pessoa p = current.Pessoa.FirstOrDefault();
                LogService<Pessoa>.Save(user, p);
                foreach (Endereco e in p.Endereco)
                {
                    LogService<Endereco>.Save(user, e);
                }
            }
        }
    }
}
