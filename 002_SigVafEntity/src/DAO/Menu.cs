/*
 * A menu entry with name, link, side, role and order. Its navigation properties Menu1 and Menu2
 * both point at this same class, so entries can link to one another.
 */
namespace SigVaf.Entity.DAO
{
    using System;
    using System.Collections.Generic;
    
    public partial class Menu
    {
        public Menu()
        {
            // Only Menu1 is set up. Menu2 stays null until it is assigned or loaded.
            this.Menu1 = new HashSet<Menu>();
        }
    
        public int menuId { get; set; }
        /// <summary>
        /// Nullable, so an entry may have no menuPaiId value.
        /// </summary>
        public Nullable<int> menuPaiId { get; set; }
        public string menuNome { get; set; }
        public string menuLink { get; set; }
        public string menuSide { get; set; }
        public string menuRole { get; set; }
        /// <summary>
        /// Non-nullable, so a new entry has order 0 until it is set.
        /// </summary>
        public int menuOrder { get; set; }
    
        public virtual ICollection<Menu> Menu1 { get; set; }
        public virtual Menu Menu2 { get; set; }
    }
}
