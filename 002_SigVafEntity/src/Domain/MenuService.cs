/*
 * Saves and reads Menu rows and updates their role, opening a new context in each call. Save logs
 * the stored version from before the change, then the saved one, through LogService. The role
 * methods walk the menu tree recursively and give each menu they visit the same menuRole.
 * AddRolesByMenu moves from each menu to its Menu2 until Menu2 is null, while RemoveRolesByMenu
 * descends into every entry of Menu1.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using SigVaf.Entity.DAO;

namespace SigVaf.Entity.Domain
{
    public class MenuService
    {
        public static Menu Save(Menu menu, string usuarioLog)
        {
            // This read uses its own context before the save, so it keeps the values as they were;
            // an id of 0 normally finds nothing, and then only the new version is logged.
            var oldVersion = GetById(menu.menuId);
            using (SigVafEntities ctx = new SigVafEntities())
            {
                if (menu.menuId == 0)
                {
                    ctx.Menu.Add(menu);
                }
                else
                {
                    // Attaching the object as Modified writes every column from the passed object,
                    // not just the changed ones.
                    ctx.Entry(menu).State = EntityState.Modified;
                }
                ctx.SaveChanges();
            }

            if (oldVersion != null)
            {
                LogService<Menu>.Save(usuarioLog, oldVersion);
            }

            LogService<Menu>.Save(usuarioLog, menu);

            return menu;
        }

        public static List<Menu> GetAll()
        {
            using (SigVafEntities ctx = new SigVafEntities())
            {
                // Both navigations are loaded eagerly so they can still be read after the context
                // is disposed.
                var menus = ctx.Menu.Include(_ => _.Menu1).Include(_ => _.Menu2).ToList();
                return menus;
            }
        }

        public static Menu GetById(int menuId)
        {
            using (SigVafEntities ctx = new SigVafEntities())
            {
                var menu = ctx.Menu.Include(_ => _.Menu1).Include(_ => _.Menu2).FirstOrDefault(_ => _.menuId == menuId);
                return menu;
            }
        }

        public static void AddRolesByMenu(Menu menu, String role)
        {
            using (SigVafEntities ctx = new SigVafEntities())
            {
                var menuBd = ctx.Menu.FirstOrDefault(_ => _.menuId == menu.menuId);
                menuBd.menuRole = role;
                ctx.SaveChanges();

                if (menuBd.Menu2 != null)
                {
                    // Each recursive call opens its own context and reloads the menu by id.
                    AddRolesByMenu(menuBd.Menu2, role);
                }
            }
        }

        public static void RemoveRolesByMenu(Menu menu, String role)
        {
            using (SigVafEntities ctx = new SigVafEntities())
            {
                var menuBd = ctx.Menu.FirstOrDefault(_ => _.menuId == menu.menuId);
                menuBd.menuRole = role;
                ctx.SaveChanges();

                if (menuBd.Menu1.Any())
                {
                    foreach (var m in menuBd.Menu1)
                    {
                        RemoveRolesByMenu(m, role);
                    }
                }
            }
        }
    }
}
