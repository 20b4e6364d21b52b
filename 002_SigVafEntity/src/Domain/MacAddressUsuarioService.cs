/*
 * Registers and removes MAC addresses of a user and keeps the user's validaMac flag in step with
 * them: adding any address turns the flag on, and deleting the user's last address turns it off.
 */
using SigVaf.Entity.DAO;
using System.Linq;

namespace SigVaf.Entity.Domain
{
    public class MacAddressUsuarioService
    {
        public static MacAddressUsuario Save(MacAddressUsuario model)
        {
            using (SigVafEntities ctx = new SigVafEntities())
            {
                var usuario = ctx.Usuario.FirstOrDefault(_ => _.idUsuario == model.idUsuario);

                if (!usuario.validaMac)
                {
                    usuario.validaMac = true;
                }

                ctx.MacAddressUsuario.Add(model);
                ctx.SaveChanges();
            }

            return model;
        }

        public static int Delete(int idMac)
        {
            using (SigVafEntities ctx = new SigVafEntities())
            {
                var obj = ctx.MacAddressUsuario.FirstOrDefault(_ => _.idMac == idMac);

                var usuario = obj.Usuario;
                // The count still includes obj, which is not removed yet, so 1 means this is the
                // user's last address.
                if (usuario.MacAddressUsuario.Count == 1)
                {
                    usuario.validaMac = false;
                }

                ctx.MacAddressUsuario.Remove(obj);

                // Returns the number of rows written, which includes the user update when
                // validaMac changed.
                return ctx.SaveChanges();
            }
        }
    }
}
