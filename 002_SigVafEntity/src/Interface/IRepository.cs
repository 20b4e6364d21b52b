using System.Collections.Generic;

namespace SigVaf.Entity.Interface
{
    /// <summary>
    /// Interface to expose the common set of CRUD operations on a repository of type T.
    /// </summary>
    public interface IRepository<T> where T : class
    {
        /// <summary>
        /// Returns the entity given the entity's ID.
        /// </summary>
        T GetById(int id);

        /// <summary>
        /// Returns all entities of the repository's type.
        /// </summary>
        IList<T> GetAll();

        /// <summary>
        /// Saves the given model.
        /// </summary>
        T Save(T model);
        
    }

}
